USE smart;

-- Which rule headers a sample uses (Sample_RuleSampleLine).
CREATE TABLE sam_Sample_RuleSampleLine (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL,
  RuleHeaderNo INT NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1
) AUTO_INCREMENT = 100000;
