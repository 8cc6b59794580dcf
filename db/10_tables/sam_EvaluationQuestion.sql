USE smart;

-- Evaluation questions (EvaluationQuestionSetup); OptionGroupNo 0 = no answer options.
CREATE TABLE sam_EvaluationQuestion (
  QuestionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuestionName VARCHAR(500) NOT NULL,
  SampleGroupNo INT NOT NULL DEFAULT 0,
  NATypeNo INT NOT NULL DEFAULT 0,
  OptionGroupNo INT NOT NULL DEFAULT 0,
  Deleted TINYINT(1) NOT NULL DEFAULT 0
) AUTO_INCREMENT = 100000;
