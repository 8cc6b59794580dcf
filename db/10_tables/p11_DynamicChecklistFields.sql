USE smart;

CREATE TABLE p11_DynamicChecklistFields (
  DynamicChecklistFieldNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DynamicChecklistFormNo INT NOT NULL,
  ChecklistFieldNo INT NOT NULL,
  ChecklistLevel INT NOT NULL,
  ChecklistLabel VARCHAR(255) NULL,
  Preselected VARCHAR(10) NULL,
  IsRequired VARCHAR(10) NULL,
  IsDefault VARCHAR(10) NULL,
  IsEditable VARCHAR(10) NULL,
  KEY (DynamicChecklistFormNo, ChecklistFieldNo, ChecklistLevel)
) AUTO_INCREMENT = 100000;
