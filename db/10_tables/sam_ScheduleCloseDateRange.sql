USE smart;

CREATE TABLE sam_ScheduleCloseDateRange (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(150) NULL,
  FromDate DATE NOT NULL,
  ToDate DATE NOT NULL
);
