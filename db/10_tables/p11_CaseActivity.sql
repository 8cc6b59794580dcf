USE smart;

-- The history of a p11 case: one row per change (re-open, rebuttal, priority, delete ...).
CREATE TABLE p11_CaseActivity (
  ActivityNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueInstanceNo INT NOT NULL,
  ActivityType VARCHAR(50) NOT NULL,
  NewValue VARCHAR(255) NULL,
  Comments VARCHAR(2000) NULL,
  ReasonCodeNo INT NULL,
  RolledBack TINYINT(1) NOT NULL DEFAULT 0,
  UserNo INT NULL,
  ActivityDate DATETIME NULL,
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
