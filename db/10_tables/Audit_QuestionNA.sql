USE smart;

-- Evaluation questions marked "not applicable" on an audited call.
CREATE TABLE Audit_QuestionNA (
  UniqueCallNo INT NOT NULL,
  GroupNo INT NOT NULL,
  QuestionNo INT NOT NULL,
  PRIMARY KEY (UniqueCallNo, GroupNo, QuestionNo)
);
