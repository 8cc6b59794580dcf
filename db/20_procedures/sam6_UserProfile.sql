USE smart;
DELIMITER //

-- A user's profile card, with the buddy groups (teams) the user currently belongs to. Role is
-- the kind of profile asked for (the auditor card).
CREATE PROCEDURE sam6_UserProfile(IN UserNo VARCHAR(20), IN Role VARCHAR(50))
BEGIN
  SELECT u.UserNo, u.UserName, u.NTID, u.EmployeeID, u.Email, u.CurrentStatus,
         (SELECT GROUP_CONCAT(t.TeamTitle ORDER BY t.TeamTitle SEPARATOR ', ')
            FROM sam_BuddyGroupMember m JOIN sam_BuddyGroup t ON t.TeamNo = m.TeamNo
           WHERE m.UserNo = u.UserNo AND m.CurrentStatus = 1) AS Teams
    FROM sam_User u WHERE u.UserNo = UserNo;
END //

DELIMITER ;
