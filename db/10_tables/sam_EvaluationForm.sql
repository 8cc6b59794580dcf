USE smart;

-- Evaluation forms (EvaluationFormSetup); a session is scored on one.
CREATE TABLE sam_EvaluationForm (
  FormNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FormName VARCHAR(200) NOT NULL,
  InternalAudit TINYINT(1) NOT NULL DEFAULT 0,
  Deleted TINYINT(1) NOT NULL DEFAULT 0
) AUTO_INCREMENT = 100000;
