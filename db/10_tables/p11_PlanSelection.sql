USE smart;

-- A checklist applied to a p11 case for one plan (or the case as a whole): the case's checklists,
-- with the plan type and the selection's product, business, funding and work types.
CREATE TABLE p11_PlanSelection (
  UniquePlanSelectionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueInstanceNo INT NOT NULL,
  ChecklistNo INT NOT NULL,
  PlanName VARCHAR(255) NULL,
  PlanType VARCHAR(255) NULL,
  ChecklistLevelNo INT NOT NULL DEFAULT 0,
  ProductTypeNo INT NOT NULL DEFAULT 0,
  BusinessTypeNo INT NOT NULL DEFAULT 0,
  FundingTypeNo INT NOT NULL DEFAULT 0,
  WorkTypeNo INT NOT NULL DEFAULT 0,
  Existing VARCHAR(20) NULL,
  Schedule VARCHAR(50) NULL,
  Oploc VARCHAR(50) NULL,
  GEC VARCHAR(50) NULL,
  DocNo VARCHAR(50) NULL,
  PsuedoSSN VARCHAR(20) NULL,
  IsReOpened TINYINT(1) NOT NULL DEFAULT 0,
  CreatedBy INT NULL,
  CreatedDate DATETIME NULL,
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
