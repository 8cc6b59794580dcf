USE smart;

-- Questions of an evaluation form (FormNo), grouped (GroupNo); Weight is the points a question
-- is worth.
CREATE TABLE sam_EvaluationQuestion (
  QuestionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FormNo INT NOT NULL,
  GroupNo INT NOT NULL DEFAULT 0,
  QuestionName VARCHAR(1000) NOT NULL,
  Weight FLOAT NOT NULL DEFAULT 0,
  SortOrder INT NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  KEY (FormNo)
) AUTO_INCREMENT = 100000;
