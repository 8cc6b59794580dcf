USE smart;

-- The master rule lines a rule header is made of (ruleline_master).
CREATE TABLE sam_Sample_RuleLine_Master (
  RuleLineNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  RuleHeaderNo INT NOT NULL,
  RuleLineTitle VARCHAR(150) NOT NULL,
  RuleLine VARCHAR(1000) NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1
) AUTO_INCREMENT = 100000;
