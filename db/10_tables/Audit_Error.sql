USE smart;

-- Errors recorded on an audited call: per evaluation question (GroupNo, QuestionNo) either an
-- error attribute (category, driver, root causes, SOP and step) or an error code.
CREATE TABLE Audit_Error (
  UniqueErrorNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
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
  DeductPoint FLOAT NULL,
  Comments VARCHAR(2000) NULL,
  UserNo INT NULL,
  DateEntered DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (UniqueCallNo)
) AUTO_INCREMENT = 100000;
