USE smart;

CREATE TABLE p11_DynamicChecklistOptions (
  DynamicChecklistOptionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DynamicChecklistFieldNo INT NOT NULL,
  ChecklistOptionNo INT NOT NULL,
  IsDefault VARCHAR(10) NULL,
  KEY (DynamicChecklistFieldNo)
) AUTO_INCREMENT = 100000;
