USE smart;

-- Call records: one per unique call number, taken by an advocate.
CREATE TABLE sam_CallRecord (
  CallRecordNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueCallNo VARCHAR(50) NOT NULL,
  SampleNo INT NULL,
  AdvocateNo INT NULL,
  CallDate DATETIME NULL,
  CallerName VARCHAR(150) NULL,
  AccountNo VARCHAR(50) NULL,
  CallReason VARCHAR(255) NULL,
  Notes VARCHAR(1000) NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  UNIQUE KEY (UniqueCallNo)
) AUTO_INCREMENT = 100000;
