USE smart;

-- One evaluation (sequence) of a session: started by sam6_CreateEvaluationSequence, completed on save.
CREATE TABLE sam_Evaluation (
  EvaluationNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SessionNo INT NOT NULL,
  FormNo INT NOT NULL,
  CallerNo INT NULL,
  LOBNo INT NULL,
  SessionStart VARCHAR(50) NULL,
  CallTransactionID VARCHAR(100) NULL,
  Completed TINYINT(1) NOT NULL DEFAULT 0,
  CreatedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (SessionNo)
) AUTO_INCREMENT = 100000;
