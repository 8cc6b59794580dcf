USE smart;
DELIMITER //

-- The activity of a case (UniqueInstanceNo), newest first, with who made each change.
CREATE PROCEDURE p11_Read_Activity(IN UniqueInstanceNo VARCHAR(20))
BEGIN
  SELECT a.ActivityNo, a.ActivityDate, a.ActivityType, a.NewValue, a.Comments, IFNULL(u.UserName, '') AS UserName, a.RolledBack
    FROM p11_CaseActivity a LEFT JOIN sam_User u ON u.UserNo = a.UserNo
   WHERE a.UniqueInstanceNo = IFNULL(NULLIF(UniqueInstanceNo, ''), 0)
   ORDER BY a.ActivityDate DESC, a.ActivityNo DESC;
END //

DELIMITER ;
