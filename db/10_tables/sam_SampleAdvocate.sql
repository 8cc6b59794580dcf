USE smart;

-- Advocates assigned to a sample (AdvocateSampleSetup, RTSampleSetup); Deleted marks removed members.
CREATE TABLE sam_SampleAdvocate (
  AssignmentNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL,
  AdvocateNo INT NOT NULL,
  AuditorNo INT NOT NULL DEFAULT 0,
  AddedBy INT NULL,
  AddedDate DATETIME NULL,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  DeletedDate DATETIME NULL,
  KEY (SampleNo)
) AUTO_INCREMENT = 100000;
