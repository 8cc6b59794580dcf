USE smart;

-- The users (advocates) who keep a sample's rules (sample_ruleadvocate, DynamicCEMRules' sample list).
CREATE TABLE sam_Sample_RuleAdvocate (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL,
  UserNo INT NOT NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1
) AUTO_INCREMENT = 100000;
