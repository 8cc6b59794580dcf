USE smart;

-- Audited calls (one row per call audit) the reports of issue 15 count: the sample, who was
-- audited and by whom, the report month, the audit stage (1 New .. 8 Closed, 10 Skipped), the
-- score and errors, and the flags the inventory and PG reports filter on.
CREATE TABLE sam_CallAudit (
  UniqueCallNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UCK VARCHAR(50) NULL,
  SampleNo INT NOT NULL,
  LineOfBusinessNo INT NOT NULL DEFAULT 0,
  ProductNo INT NOT NULL DEFAULT 0,
  AdvocateNo INT NULL,
  AuditorNo INT NULL,
  SupervisorNo INT NULL,
  QATeamNo INT NULL,
  BuddyGroupNo INT NULL,
  ReportMonth DATE NOT NULL,
  CallDate DATE NULL,
  ClosedDate DATE NULL,
  StageNo INT NOT NULL DEFAULT 1,
  OverallScore DECIMAL(6,2) NULL,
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
  KEY (ReportMonth), KEY (SampleNo)
) AUTO_INCREMENT = 100000;
