USE smart;
DELIMITER //

-- Buddy groups (teams). Options: 22 the teams of an office (OfficeNo 0 = all) for a list, '-- All --'
-- (0) first; 8 the teams a user belongs to.
CREATE PROCEDURE sam6_BuddyGroup(IN `Option` VARCHAR(10), IN SampleNo INT, IN TeamNo INT, IN LoginID VARCHAR(50),
  IN OfficeNo INT, IN UserNo INT)
BEGIN
  IF `Option` = '22' THEN
    SELECT 0 AS LookupNo, '-- All --' AS LookupTitle, 0 AS s
    UNION ALL
    SELECT t.TeamNo, t.TeamName, 1 FROM sam_BuddyGroup t
     WHERE t.Status = 1 AND (IFNULL(OfficeNo, 0) = 0 OR t.OfficeNo = OfficeNo)
     ORDER BY s, LookupTitle;
  ELSEIF `Option` = '8' THEN
    SELECT t.TeamNo, t.TeamName AS Team, o.LookupTitle AS Office, s.UserName AS Supervisor,
           IF(t.Status = 1, 'Active', 'Inactive') AS Status
      FROM sam_BuddyGroupMember m
      JOIN sam_BuddyGroup t ON t.TeamNo = m.TeamNo
      LEFT JOIN sam_System_CodeList o ON o.LookUpCategory = 'Office' AND o.LookUpNo = t.OfficeNo
      LEFT JOIN sam_User s ON s.UserNo = t.SupervisorNo
     WHERE m.UserNo = UserNo
     ORDER BY t.TeamName;
  END IF;
END //

DELIMITER ;
