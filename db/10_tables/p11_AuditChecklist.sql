USE smart;

-- A checklist section selected for a plan selection of a p11 case (the sections the auditor works):
-- Audited (0 when the auditor marks it not audited, ManuallyOverridden then 1), Finalized once acknowledged.
CREATE TABLE p11_AuditChecklist (
  UniqueAuditChecklistNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueInstanceNo INT NOT NULL,
  UniquePlanSelectionNo INT NOT NULL,
  SectionNo INT NOT NULL,
  Finalized TINYINT(1) NOT NULL DEFAULT 0,
  Audited TINYINT(1) NOT NULL DEFAULT 1,
  ManuallyOverridden TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT NULL,
  CreatedDate DATETIME NULL,
  KEY (UniquePlanSelectionNo),
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
