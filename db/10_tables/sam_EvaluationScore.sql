USE smart;

-- The scored lines of an evaluation: one row per error code (or one "0000" row) of a form line (No).
CREATE TABLE sam_EvaluationScore (
  UniqueErrorNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SessionNo INT NOT NULL,
  EvaluationNo INT NOT NULL,
  `No` INT NOT NULL,
  UniqueNo INT NULL,
  QuestionNo INT NULL,
  FormNo INT NULL,
  OptionNo INT NULL,
  `Transaction` VARCHAR(2) NULL,
  DeductPoint INT NOT NULL DEFAULT 0,
  ErrorCode VARCHAR(20) NULL,
  Comments TEXT NULL,
  BusinessOwnerNo INT NULL,
  ErrorCategoryNo INT NULL,
  SOPNo INT NULL,
  SOPStep VARCHAR(200) NULL,
  CallerNo INT NULL,
  UserNo INT NULL,
  KEY (EvaluationNo)
) AUTO_INCREMENT = 100000;
