USE smart;

CREATE TABLE p11_ChecklistGroup (
  ChecklistGroupNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleGroupNo INT NOT NULL,
  ChecklistGroupTitle VARCHAR(255) NOT NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (SampleGroupNo)
);
