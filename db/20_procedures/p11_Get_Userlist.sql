USE smart;
DELIMITER //

-- Existing users for a team (p11_Setup_Team.aspx).
--   MemberSearch (Search, TeamNo): active users whose name or NT id contains the text and who are
--     not in the team yet.
--   AddMember (UserNo, TeamNo, RoleTypeNo): adds the user to the team in that role.
CREATE PROCEDURE p11_Get_Userlist(IN `Option` VARCHAR(20), IN Search VARCHAR(100), IN TeamNo INT, IN RoleTypeNo INT, IN UserNo INT)
BEGIN
  IF `Option` = 'MemberSearch' THEN
    SELECT u.UserNo, u.UserName, u.NTID FROM sam_User u
     WHERE u.CurrentStatus = 1
       AND (u.UserName LIKE CONCAT('%', IFNULL(Search, ''), '%') OR u.NTID LIKE CONCAT('%', IFNULL(Search, ''), '%'))
       AND NOT EXISTS (SELECT 1 FROM p11_TeamMember m WHERE m.TeamNo = TeamNo AND m.UserNo = u.UserNo AND m.Deleted = 0)
     ORDER BY u.UserName;
  ELSEIF `Option` = 'AddMember' THEN
    INSERT INTO p11_TeamMember (TeamNo, UserNo, RoleTypeNo, DateEffective, UpdatedDate)
    VALUES (TeamNo, UserNo, IFNULL(RoleTypeNo, 0), CURDATE(), NOW());
  END IF;
END //

DELIMITER ;
