USE smart;

CREATE TABLE sam_SampleSupervisor (
  SampleNo INT NOT NULL,
  UserNo INT NOT NULL,
  AddedDate DATETIME NULL,
  PRIMARY KEY (SampleNo, UserNo)
);
