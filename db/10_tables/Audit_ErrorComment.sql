USE smart;

-- Comments users leave on an audit error (Audit_CallError.ErrorNo) (answers, rebuttals, removal requests).
CREATE TABLE Audit_ErrorComment (
  CommentNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueErrorNo INT NOT NULL,
  UserNo INT NULL,
  Comments VARCHAR(2000) NULL,
  DateEntered DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (UniqueErrorNo)
);
