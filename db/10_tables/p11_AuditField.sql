USE smart;

-- A checklist field audited in a selected section (p11_AuditChecklist) of a p11 case, with its error
-- (ErrorYN; AuditorResponseNo 1 error, 3 error removed, 10 not an error), the plans it touches
-- (PlanNameNoList: p11_PlanName numbers "n,m,"; PlanNameList their names) and the BO team it goes to.
CREATE TABLE p11_AuditField (
  UniqueAuditFieldNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueAuditChecklistNo INT NOT NULL,
  UniqueInstanceNo INT NOT NULL,
  FieldNo INT NOT NULL,
  Audited TINYINT(1) NOT NULL DEFAULT 0,
  ManuallyOverridden TINYINT(1) NOT NULL DEFAULT 0,
  Acknowledged TINYINT(1) NOT NULL DEFAULT 0,
  ErrorYN TINYINT(1) NOT NULL DEFAULT 0,
  Comments VARCHAR(4000) NULL,
  AuditorResponseNo INT NOT NULL DEFAULT 1,
  PlanNameList VARCHAR(1000) NULL,
  PlanNameNoList VARCHAR(1000) NULL,
  NetworkNo INT NOT NULL DEFAULT 0,
  BOTeamNo INT NOT NULL DEFAULT 0,
  BONo INT NOT NULL DEFAULT 0,
  OnHold TINYINT(1) NOT NULL DEFAULT 0,
  HoldReasonNo INT NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  KEY (UniqueAuditChecklistNo),
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
