USE smart;

-- A call audit: the call (sample, sample group, advocate, call date) and the auditor's review of
-- it (audit date, report month, score). Deleted 1 keeps a deleted audit on record. Issue 15's
-- reports also read the audit's stage (1 New .. 8 Closed, 10 Skipped), closing date, errors,
-- supervisor and QA team, and the flags and fields the inventory, PG and GSP reports filter on.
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
  UCK VARCHAR(50) NULL,
  LineOfBusinessNo INT NOT NULL DEFAULT 0,
  ProductNo INT NOT NULL DEFAULT 0,
  SupervisorNo INT NULL,
  QATeamNo INT NULL,
  BuddyGroupNo INT NULL,
  ClosedDate DATE NULL,
  StageNo INT NOT NULL DEFAULT 1,
  AccuracyGoal DECIMAL(6,2) NOT NULL DEFAULT 95,
  ErrorCount INT NOT NULL DEFAULT 0,
  Leveraged TINYINT(1) NOT NULL DEFAULT 0,
  ManualEntry TINYINT(1) NOT NULL DEFAULT 0,
  GSPOffice TINYINT(1) NOT NULL DEFAULT 0,
  Vendor VARCHAR(100) NULL,
  GSPAuditStream INT NULL,
  ErrorTitle VARCHAR(200) NULL,
  SOPTitle VARCHAR(200) NULL,
  Comment VARCHAR(500) NULL,
  KEY (ReportMonth),
  KEY (AuditorNo)
) AUTO_INCREMENT = 100000;
