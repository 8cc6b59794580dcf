USE smart;
DELIMITER //

-- UserSetup's check before a user is added: how many users already have this employee ID or NT id.
CREATE PROCEDURE sam7_User_CheckEmployeeID(IN EmployeeID VARCHAR(50), IN NTID VARCHAR(50))
BEGIN
  SELECT COUNT(*) AS UserCount FROM sam_User u
   WHERE (IFNULL(TRIM(EmployeeID), '') <> '' AND u.EmployeeID = TRIM(EmployeeID))
      OR (IFNULL(TRIM(NTID), '') <> '' AND u.NTID = TRIM(NTID));
END //

DELIMITER ;
