USE smart;

-- Sessions that RTSampleSetup's auto-scheduling creates from the weekly schedules.
CREATE TABLE sam_RTSession (
  SessionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL,
  AssignmentNo INT NOT NULL,
  AdvocateNo INT NOT NULL,
  AuditorNo INT NOT NULL,
  SessionDate DATE NOT NULL,
  TimeNo INT NOT NULL,
  UNIQUE KEY (AssignmentNo, SessionDate)
) AUTO_INCREMENT = 100000;
