USE smart;

CREATE TABLE sam_ScheduleCloseDate (
  CloseDate DATE NOT NULL,
  UniqueNo INT NOT NULL,
  PRIMARY KEY (CloseDate, UniqueNo)
);
