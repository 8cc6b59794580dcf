USE smart;

CREATE TABLE sam_DriverRCAttributeSampleGroup (
  UniqueAttributeNo INT NOT NULL,
  SampleGroupNo INT NOT NULL,
  PRIMARY KEY (UniqueAttributeNo, SampleGroupNo)
);
