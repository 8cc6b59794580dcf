USE smart;

CREATE TABLE p11_DynamicChecklistForm (
  DynamicChecklistFormNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DynamicChecklistFormTitle VARCHAR(255) NOT NULL,
  SampleGroupNo INT NOT NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  KEY (SampleGroupNo)
) AUTO_INCREMENT = 100000;
