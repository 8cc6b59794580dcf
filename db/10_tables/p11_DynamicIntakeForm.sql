USE smart;

-- The dynamic intake forms of a sample group.
CREATE TABLE p11_DynamicIntakeForm (
  DynamicIntakeFormNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DynamicIntakeFormTitle VARCHAR(255) NOT NULL,
  SampleGroupNo INT NOT NULL,
  Comments VARCHAR(2000) NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  KEY (SampleGroupNo)
) AUTO_INCREMENT = 100000;
