USE smart;

-- The errors charged on a call audit: the error code, its category, driver and root causes
-- (sam_DriverRCAttribute) and the points deducted. Removed 1: the error was taken off the audit
-- for RemovalReasonNo (code list RemovalReason) by RemovedBy. GroupNo/QuestionNo is the
-- evaluation question (sam_EvaluationQuestion), SOPNo/SOPStep the SOP reference, UserNo the auditor
-- who recorded it; NoCustomerImpact and Division are the auditor's flags.
CREATE TABLE Audit_CallError (
  ErrorNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueCallNo INT NOT NULL,
  GroupNo INT NULL,
  QuestionNo INT NULL,
  ErrorCode INT NULL,
  AttributeCategoryNo INT NULL,
  DriverNo INT NULL,
  RC1No INT NULL,
  RC2No INT NULL,
  RC3No INT NULL,
  SOPNo INT NULL,
  SOPStep VARCHAR(100) NULL,
  NoCustomerImpact TINYINT(1) NOT NULL DEFAULT 0,
  Division TINYINT(1) NOT NULL DEFAULT 0,
  DeductPoint DECIMAL(6,2) NOT NULL DEFAULT 0,
  Comments VARCHAR(2000) NULL,
  Removed TINYINT(1) NOT NULL DEFAULT 0,
  RemovalReasonNo INT NULL,
  RemovedBy INT NULL,
  RemovedDate DATETIME NULL,
  UserNo INT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (UniqueCallNo)
) AUTO_INCREMENT = 100000;
