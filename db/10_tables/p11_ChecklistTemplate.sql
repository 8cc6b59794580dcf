USE smart;

CREATE TABLE p11_ChecklistTemplate (
  ChecklistTemplateNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ChecklistNo INT NOT NULL,
  ChecklistTemplateName VARCHAR(255) NOT NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  CreatedBy INT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (ChecklistNo)
);
