USE smart;

-- A sample's own rule lines: conditions on sam_Sample_RuleRecord (Sample_RuleLine, SampleRuleLine,
-- DynamicCEMRules).
CREATE TABLE sam_SampleRuleLine (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL,
  RuleLine VARCHAR(1000) NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1
) AUTO_INCREMENT = 100000;
