USE smart;

-- Samples (the cases audited), in sample groups.
CREATE TABLE sam_Sample (
  SampleNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleTitle VARCHAR(255) NOT NULL,
  SampleGroupNo INT NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1
);
