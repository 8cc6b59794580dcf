USE smart;

-- Evaluation question categories (EvaluationCategorySetup).
CREATE TABLE sam_EvaluationGroup (
  GroupNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GroupName VARCHAR(200) NOT NULL,
  Deleted TINYINT(1) NOT NULL DEFAULT 0
) AUTO_INCREMENT = 100000;
