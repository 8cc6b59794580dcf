USE smart;

-- An RT advocate assignment's weekly schedule: a time per weekday.
CREATE TABLE sam_RTSchedule (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AssignmentNo INT NOT NULL,
  WeekdayNo INT NOT NULL,
  TimeNo INT NOT NULL,
  UNIQUE KEY (AssignmentNo, WeekdayNo)
) AUTO_INCREMENT = 100000;
