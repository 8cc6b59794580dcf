USE smart;

-- Intake forms found not in scope (document type 6): recorded instead of a case.
CREATE TABLE p11_NotInScope (
  NotInScopeNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL DEFAULT 0,
  BONo INT NOT NULL DEFAULT 0,
  BOTeamNo INT NOT NULL DEFAULT 0,
  BusinessTypeNo INT NOT NULL DEFAULT 0,
  AccountNo VARCHAR(50) NULL,
  AccountName VARCHAR(255) NULL,
  TransactionNo VARCHAR(50) NULL,
  ReportMonth VARCHAR(30) NULL,
  PlatformList VARCHAR(1000) NULL,
  CreatorUserNo INT NULL,
  CreatedDate DATETIME NULL
) AUTO_INCREMENT = 100000;
