USE smart;

CREATE TABLE p11_ChecklistSection (
  SectionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ChecklistNo INT NOT NULL,
  Title VARCHAR(255) NOT NULL,
  SourceDocumentNo INT NOT NULL DEFAULT 0,
  QuickTip TEXT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  KEY (ChecklistNo)
);
