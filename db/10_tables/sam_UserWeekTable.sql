USE smart;

-- A user's working hours by weekday (1 Monday .. 7 Sunday), in the user's time zone.
CREATE TABLE sam_UserWeekTable (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserNo INT NOT NULL,
  WeekDay INT NOT NULL,
  StartTime TIME NOT NULL,
  StopTime TIME NOT NULL,
  TimeZone VARCHAR(10) NOT NULL DEFAULT 'CST',
  KEY (UserNo)
) AUTO_INCREMENT = 100000;
