USE smart;

-- A checklist applied to a p11 case for one plan (or the case as a whole): the case's checklists.
CREATE TABLE p11_PlanSelection (
  UniquePlanSelectionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueInstanceNo INT NOT NULL,
  ChecklistNo INT NOT NULL,
  PlanName VARCHAR(255) NULL,
  CreatedBy INT NULL,
  CreatedDate DATETIME NULL,
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
