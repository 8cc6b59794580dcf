USE smart;

-- Audited calls (claims): one row per call picked for audit. AuditStageNo is the stage the audit
-- is in (20 and 99 closed); Deleted 1 takes the call out of the audit, with SkipReasonNo (code
-- list SkipReason) and DeletedComments; ErrorAttributes 1 marks a call scored with error
-- attributes per question, 0 one scored with error codes.
CREATE TABLE Audit_CallRecord (
  UniqueCallNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CallTransactionID VARCHAR(50) NOT NULL,
  SampleNo INT NULL,
  SampleGroupNo INT NULL,
  ReportMonth DATE NULL,
  AdvocateNo INT NULL,
  SupervisorGroupNo INT NULL,
  AuditorNo INT NULL,
  QASupervisorNo INT NULL,
  AuditStageNo INT NOT NULL DEFAULT 0,
  EvaluationFormNo INT NULL,
  ClaimTypeNo INT NULL,
  CallerNo INT NULL,
  LOBNo INT NULL,
  CallDuration INT NULL,
  CallTimeStamp DATETIME NULL,
  Score FLOAT NULL,
  Comments VARCHAR(2000) NULL,
  ErrorAttributes TINYINT(1) NOT NULL DEFAULT 0,
  Deleted TINYINT NOT NULL DEFAULT 0,
  SkipReasonNo INT NULL,
  DeletedComments VARCHAR(1000) NULL,
  DeletedBy INT NULL,
  DateDeleted DATETIME NULL,
  DateEntered DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  DateClosed DATETIME NULL,
  KEY (CallTransactionID),
  KEY (SampleGroupNo, ReportMonth)
) AUTO_INCREMENT = 100000;
