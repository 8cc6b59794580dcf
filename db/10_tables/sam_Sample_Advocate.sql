USE smart;

-- The advocates whose sessions an auditor schedules for a sample (advocateschedule.aspx).
CREATE TABLE sam_Sample_Advocate (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL,
  AdvocateNo INT NOT NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1
) AUTO_INCREMENT = 100000;
