USE smart;

-- SME questions (RecordType 'Q') on an intake form and their answers (RecordType 'A', ParentQANo = the question).
CREATE TABLE p11_SMEQuestion (
  UniqueQANo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ParentQANo INT NOT NULL DEFAULT 0,
  UniqueInstanceNo INT NOT NULL DEFAULT 0,
  UniqueAuditChecklistNo INT NOT NULL DEFAULT 0,
  FieldNo INT NOT NULL DEFAULT 0,
  StageNo INT NOT NULL DEFAULT 1,
  TeamNo INT NOT NULL DEFAULT 0,
  SMETeamNo INT NOT NULL DEFAULT 0,
  SAMUserNo INT NOT NULL DEFAULT 0,
  SMENo INT NOT NULL DEFAULT 0,
  RecordType CHAR(1) NOT NULL DEFAULT 'Q',
  Question VARCHAR(4000) NULL,
  CreatedDate DATETIME NULL,
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
