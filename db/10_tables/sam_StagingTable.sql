USE smart;

-- An auditor's generated week schedule before it is saved into sam_Session.
CREATE TABLE sam_StagingTable (
  StagingNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AuditorNo INT NOT NULL,
  SampleNo INT NOT NULL,
  AdvocateNo INT NOT NULL,
  SessionDate DATE NOT NULL,
  StartTime TIME NOT NULL,
  StopTime TIME NOT NULL
) AUTO_INCREMENT = 100000;
