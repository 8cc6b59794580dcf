USE smart;

CREATE TABLE p11_ChecklistTemplateSection (
  ChecklistTemplateNo INT NOT NULL,
  SectionNo INT NOT NULL,
  UserNo INT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (ChecklistTemplateNo, SectionNo)
);
