USE smart;

-- The plans (by name) a case's plan selection covers; an audited field's error names some of them.
CREATE TABLE p11_PlanName (
  UniquePlanNameNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniquePlanSelectionNo INT NOT NULL,
  PlanName VARCHAR(255) NOT NULL,
  KEY (UniquePlanSelectionNo)
) AUTO_INCREMENT = 100000;
