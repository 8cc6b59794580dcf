USE smart;
DELIMITER //

-- Active users whose name or NTID contains Search.
CREATE PROCEDURE sam3_FindUser(IN Search VARCHAR(100))
BEGIN
  SELECT u.UserNo, u.UserName, u.NTID, u.EmployeeID, u.Email
    FROM sam_User u
   WHERE u.CurrentStatus = 1 AND (u.UserName LIKE CONCAT('%', TRIM(Search), '%') OR u.NTID LIKE CONCAT('%', TRIM(Search), '%'))
   ORDER BY u.UserName;
END //

DELIMITER ;
