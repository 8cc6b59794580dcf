USE smart;

-- A question an auditor sends an SME team about a checklist field of a case's selected section
-- (p11_AuditChecklist), the SME's answer and the auditor's confirmation of it.
CREATE TABLE p11_SMEQuestion (
  UniqueQANo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueAuditChecklistNo INT NOT NULL,
  FieldNo INT NOT NULL,
  SAMUserNo INT NULL,
  TeamNo INT NOT NULL DEFAULT 0,
  SMETeamNo INT NOT NULL DEFAULT 0,
  SMENo INT NOT NULL DEFAULT 0,
  StageNo INT NOT NULL DEFAULT 1,
  Question VARCHAR(4000) NULL,
  Answer VARCHAR(4000) NULL,
  AnsweredDate DATETIME NULL,
  Confirmed TINYINT(1) NOT NULL DEFAULT 0,
  ConfirmedDate DATETIME NULL,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedDate DATETIME NULL,
  KEY (UniqueAuditChecklistNo)
) AUTO_INCREMENT = 100000;
