USE smart;

-- The records sample rule lines are tested against (DynamicCEMRules).
CREATE TABLE sam_Sample_RuleRecord (
  RecordNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AccountNo VARCHAR(20) NOT NULL,
  State CHAR(2) NOT NULL,
  Channel VARCHAR(20) NOT NULL,
  Amount DECIMAL(12,2) NOT NULL DEFAULT 0
) AUTO_INCREMENT = 100000;
