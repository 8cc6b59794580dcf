USE smart;

-- Rebuttals (re-evaluation requests) of an error charged on a call audit. Status: 0 open,
-- 1 accepted (the error was removed for RemovalReasonNo), 2 denied. Response: the answer given on
-- the call-audit dashboard (A agree, D disagree, R request removal).
CREATE TABLE Audit_Rebuttal (
  RebuttalNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueCallNo INT NOT NULL,
  ErrorNo INT NULL,
  RequestedBy INT NULL,
  RequestDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  Response CHAR(1) NULL,
  Comments VARCHAR(2000) NULL,
  Status INT NOT NULL DEFAULT 0,
  RemovalReasonNo INT NULL,
  ReviewedBy INT NULL,
  ReviewDate DATETIME NULL,
  KEY (UniqueCallNo)
) AUTO_INCREMENT = 100000;
