USE smart;
DELIMITER //

-- Advocates for the call-audit dashboard's manual entry: active users with an employee id whose
-- name, NTID or employee id contains Search (Advocate, EmployeeID the grid's keys).
CREATE PROCEDURE sam3_FindUser_OMD(IN Search VARCHAR(100))
BEGIN
  SELECT u.UserNo, u.UserName AS Advocate, u.EmployeeID, u.NTID
    FROM sam_User u
   WHERE u.CurrentStatus = 1 AND IFNULL(u.EmployeeID, '') <> ''
     AND (u.UserName LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%') OR u.NTID LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%')
          OR u.EmployeeID LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%'))
   ORDER BY u.UserName, u.UserNo;
END //

DELIMITER ;
