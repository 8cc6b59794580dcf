USE smart;

-- The errors charged on a call audit: the error code, its category, driver and root causes
-- (sam_DriverRCAttribute) and the points deducted. Removed 1: the error was taken off the audit
-- for RemovalReasonNo (code list RemovalReason) by RemovedBy.
CREATE TABLE Audit_CallError (
  ErrorNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueCallNo INT NOT NULL,
  QuestionNo INT NULL,
  ErrorCode INT NULL,
  AttributeCategoryNo INT NULL,
  DriverNo INT NULL,
  RC1No INT NULL,
  RC2No INT NULL,
  RC3No INT NULL,
  DeductPoint DECIMAL(6,2) NOT NULL DEFAULT 0,
  Comments VARCHAR(2000) NULL,
  Removed TINYINT(1) NOT NULL DEFAULT 0,
  RemovalReasonNo INT NULL,
  RemovedBy INT NULL,
  RemovedDate DATETIME NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (UniqueCallNo)
) AUTO_INCREMENT = 100000;
