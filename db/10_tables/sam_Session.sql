USE smart;

-- Scheduled evaluation sessions: an auditor evaluates an advocate for a sample. Status 0 = purged.
-- SessionStatusNo: 0 new, 1 evaluations under way, 3 submitted; EvaluationFormNo: the form the session uses.
CREATE TABLE sam_Session (
  SessionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SessionDate DATE NOT NULL,
  StartTime TIME NOT NULL,
  StopTime TIME NOT NULL,
  AuditorNo INT NOT NULL,
  AdvocateNo INT NOT NULL,
  SampleNo INT NULL,
  Completed TINYINT(1) NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  SessionStatusNo INT NOT NULL DEFAULT 0,
  EvaluationFormNo INT NULL,
  SessionStarted DATETIME NULL,
  SessionNotes TEXT NULL,
  SubmittedBy INT NULL,
  SubmittedDate DATETIME NULL,
  KEY (SessionDate)
) AUTO_INCREMENT = 100000;
