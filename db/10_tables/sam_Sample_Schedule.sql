USE smart;

-- How a sample is scheduled: its auditor, sessions a week per advocate and their length (advocateschedule.aspx).
CREATE TABLE sam_Sample_Schedule (
  SampleNo INT NOT NULL PRIMARY KEY,
  AuditorNo INT NOT NULL,
  SessionsPerWeek INT NOT NULL DEFAULT 1,
  SessionMinutes INT NOT NULL DEFAULT 30
);
