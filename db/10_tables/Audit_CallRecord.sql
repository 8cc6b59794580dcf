USE smart;

-- A call audit: the call (sample, sample group, advocate, call date) and the auditor's review of
-- it (audit date, report month, score). Deleted 1 keeps a deleted audit on record.
CREATE TABLE Audit_CallRecord (
  UniqueCallNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL DEFAULT 0,
  SampleGroupNo INT NOT NULL DEFAULT 0,
  AdvocateNo INT NULL,
  AuditorNo INT NULL,
  ReportMonth DATE NOT NULL,
  CallDate DATE NULL,
  AuditDate DATETIME NULL,
  Score DECIMAL(6,2) NULL,
  ErrorAttributes VARCHAR(1000) NULL,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  KEY (ReportMonth),
  KEY (AuditorNo)
) AUTO_INCREMENT = 100000;
