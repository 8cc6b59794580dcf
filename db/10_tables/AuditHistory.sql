USE smart;

-- Changes made to audit records through UpdateAudits (AuditTypeNo 1 p11 intake, 2 bia intake,
-- 3 call record): the field, its old and new value, who and why.
CREATE TABLE AuditHistory (
  HistoryNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AuditTypeNo INT NOT NULL,
  UniqueInstanceNo INT NOT NULL,
  ChangedField VARCHAR(128) NOT NULL,
  OldValue TEXT NULL,
  NewValue TEXT NULL,
  Comments VARCHAR(1000) NULL,
  UserNo INT NULL,
  DateChanged DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
