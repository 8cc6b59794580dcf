USE smart;

-- Breaks and time off a user books (nc_MyTimeOff.ascx).
CREATE TABLE sam_PTOTable (
  PTONo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserNo INT NOT NULL,
  PTODate DATE NOT NULL,
  StartTime TIME NOT NULL,
  StopTime TIME NOT NULL,
  Notes VARCHAR(500) NULL,
  KEY (UserNo)
) AUTO_INCREMENT = 100000;
