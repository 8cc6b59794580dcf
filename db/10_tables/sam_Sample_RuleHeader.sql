USE smart;

-- A named sample rule (SampleRuleHeader, Sample_RuleHeader).
CREATE TABLE sam_Sample_RuleHeader (
  RuleHeaderNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  RuleHeaderTitle VARCHAR(150) NOT NULL,
  Description VARCHAR(500) NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1
) AUTO_INCREMENT = 100000;
