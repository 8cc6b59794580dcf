USE smart;

CREATE TABLE p11_SourceDocument (
  SourceDocumentNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ChecklistGroupNo INT NOT NULL,
  SourceDocumentTitle VARCHAR(255) NOT NULL,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  KEY (ChecklistGroupNo)
) AUTO_INCREMENT = 100000;
