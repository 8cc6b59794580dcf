USE smart;

CREATE TABLE p13_Projection (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL,
  ReportMonth DATE NOT NULL,
  DayNo INT NOT NULL,
  SampleDate DATE NOT NULL,
  SampleSize INT NOT NULL DEFAULT 0,
  UNIQUE KEY (SampleNo, SampleDate)
);
