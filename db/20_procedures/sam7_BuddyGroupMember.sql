USE smart;
DELIMITER //

-- The active members of a buddy group.
CREATE PROCEDURE sam7_BuddyGroupMember(IN TeamNo INT)
BEGIN
  SELECT u.UserNo, u.UserName, u.NTID
    FROM sam_BuddyGroupMember m JOIN sam_User u ON u.UserNo = m.UserNo
   WHERE m.TeamNo = TeamNo AND m.CurrentStatus = 1 ORDER BY u.UserName;
END //

DELIMITER ;
