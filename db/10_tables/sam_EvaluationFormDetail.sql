USE smart;

-- The lines of a form: a category line (QuestionNo 0, Score = the category's points) followed by its questions.
CREATE TABLE sam_EvaluationFormDetail (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FormNo INT NOT NULL,
  GroupNo INT NOT NULL,
  QuestionNo INT NOT NULL DEFAULT 0,
  Score INT NOT NULL DEFAULT 0,
  SortOrderNo INT NOT NULL DEFAULT 0,
  Excluded TINYINT(1) NOT NULL DEFAULT 0,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  KEY (FormNo)
) AUTO_INCREMENT = 100000;
