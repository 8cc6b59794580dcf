USE smart;

-- A call audit: the call (sample, sample group, advocate, call date, call transaction id) and the
-- auditor's review of it (audit date, report month, score). AuditStageNo is the stage the audit
-- is in (20 and 99 closed). Deleted 1 keeps a deleted audit on record, with SkipReasonNo (code
-- list SkipReason) and DeletedComments. ErrorAttributes 1 marks a call scored with error
-- attributes per question, 0 one scored with error codes.
CREATE TABLE Audit_CallRecord (
  UniqueCallNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CallTransactionID VARCHAR(50) NULL,
  SampleNo INT NOT NULL DEFAULT 0,
  SampleGroupNo INT NOT NULL DEFAULT 0,
  AdvocateNo INT NULL,
  SupervisorGroupNo INT NULL,
  AuditorNo INT NULL,
  QASupervisorNo INT NULL,
  ReportMonth DATE NOT NULL,
  CallDate DATE NULL,
  AuditDate DATETIME NULL,
  Score DECIMAL(6,2) NULL,
  AuditStageNo INT NOT NULL DEFAULT 0,
  EvaluationFormNo INT NULL,
  ClaimTypeNo INT NULL,
  CallerNo INT NULL,
  LOBNo INT NULL,
  CallDuration INT NULL,
  CallTimeStamp DATETIME NULL,
  Comments VARCHAR(2000) NULL,
  ErrorAttributes TINYINT(1) NOT NULL DEFAULT 0,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  SkipReasonNo INT NULL,
  DeletedComments VARCHAR(1000) NULL,
  DeletedBy INT NULL,
  DateDeleted DATETIME NULL,
  DateEntered DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  DateClosed DATETIME NULL,
  KEY (ReportMonth),
  KEY (AuditorNo),
  KEY (CallTransactionID)
) AUTO_INCREMENT = 100000;
