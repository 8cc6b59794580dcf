USE smart;

-- Answers to the session checklist (code list CheckList) of an audited call.
CREATE TABLE Audit_SessionCheckList (
  UniqueCallNo INT NOT NULL,
  CheckListNo INT NOT NULL,
  CheckListValue TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (UniqueCallNo, CheckListNo)
);
