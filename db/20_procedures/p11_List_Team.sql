USE smart;
DELIMITER //

-- p11 teams.
--   ActiveBuddyGroups / InactiveBuddyGroups (SampleRoutingNo): the teams of the routing's sample
--     attached / not attached to the routing (TeamNo, TeamName).
--   AddTeam / RemoveTeam (SampleRoutingNo, TeamNo, SamUserNo): attach / detach a team.
--   UserList (Search): active users whose name or NT id contains the text, with their roles.
--   UserManagement (SampleNo, RoleTypeNo 0 = all, Search): the users assigned to the sample's teams,
--     active and inactive (CurrentStatus first).
--   UserTeamList (UserNo, RoleTypeNo, CurrentStatus 0/1/2 = all): the user's team memberships.
--   TeamAssignment (UserNo, TeamNo, RoleTypeNo, Selected): make the membership active (1) or not (0).
--   TeamNoAssignment (UserNo, SamUserNo, TeamNo, RoleTypeNo): add the user to the team in the role.
CREATE PROCEDURE p11_List_Team(
  IN `Option` VARCHAR(30), IN SampleRoutingNo INT, IN TeamNo INT, IN SamUserNo INT, IN UserNo INT,
  IN RoleTypeNo VARCHAR(20), IN Selected VARCHAR(10), IN Search VARCHAR(100), IN CurrentStatus VARCHAR(10), IN SampleNo INT)
BEGIN
  DECLARE vRole INT DEFAULT IFNULL(NULLIF(RoleTypeNo, ''), 0);
  IF `Option` IN ('ActiveBuddyGroups', 'InactiveBuddyGroups') THEN
    SELECT t.TeamNo, t.TeamName FROM p11_Team t
      JOIN p11_SampleRouting r ON r.SampleNo = t.SampleNo AND r.SampleRoutingNo = SampleRoutingNo
     WHERE t.Deleted = 0
       AND (EXISTS (SELECT 1 FROM p11_SampleRoutingTeam a WHERE a.SampleRoutingNo = r.SampleRoutingNo AND a.TeamNo = t.TeamNo))
           = (`Option` = 'ActiveBuddyGroups')
     ORDER BY t.TeamName;
  ELSEIF `Option` = 'AddTeam' THEN
    INSERT IGNORE INTO p11_SampleRoutingTeam (SampleRoutingNo, TeamNo, UpdatedBy, UpdatedDate)
    VALUES (SampleRoutingNo, TeamNo, SamUserNo, NOW());
  ELSEIF `Option` = 'RemoveTeam' THEN
    DELETE a FROM p11_SampleRoutingTeam a WHERE a.SampleRoutingNo = SampleRoutingNo AND a.TeamNo = TeamNo;
  ELSEIF `Option` = 'UserList' THEN
    SELECT u.UserNo, u.UserName, u.NTID,
           (SELECT GROUP_CONCAT(DISTINCT r.LookupTitle ORDER BY r.LookupTitle SEPARATOR ', ') FROM p11_TeamMember m
              JOIN p11_Codelist r ON r.LookupCategory = 'RoleType' AND r.LookupNo = m.RoleTypeNo WHERE m.UserNo = u.UserNo AND m.Deleted = 0) AS Roles
      FROM sam_User u
     WHERE u.CurrentStatus = 1
       AND (u.UserName LIKE CONCAT('%', IFNULL(Search, ''), '%') OR u.NTID LIKE CONCAT('%', IFNULL(Search, ''), '%'))
     ORDER BY u.UserName;
  ELSEIF `Option` = 'UserManagement' THEN
    SELECT CAST(m.CurrentStatus AS SIGNED) AS CurrentStatus, u.UserNo, u.UserName, u.NTID, t.TeamName, r.LookupTitle AS RoleType
      FROM p11_TeamMember m
      JOIN p11_Team t ON t.TeamNo = m.TeamNo
      JOIN sam_User u ON u.UserNo = m.UserNo
      LEFT JOIN p11_Codelist r ON r.LookupCategory = 'RoleType' AND r.LookupNo = m.RoleTypeNo
     WHERE t.SampleNo = SampleNo AND t.Deleted = 0 AND m.Deleted = 0 AND (vRole = 0 OR m.RoleTypeNo = vRole)
       AND (u.UserName LIKE CONCAT('%', IFNULL(Search, ''), '%') OR u.NTID LIKE CONCAT('%', IFNULL(Search, ''), '%'))
     ORDER BY u.UserName, t.TeamName;
  ELSEIF `Option` = 'UserTeamList' THEN
    SELECT s.SampleTitle, t.TeamName, t.TeamNo, r.LookupTitle AS RoleType, CAST(m.CurrentStatus AS SIGNED) AS CurrentStatus
      FROM p11_TeamMember m
      JOIN p11_Team t ON t.TeamNo = m.TeamNo
      LEFT JOIN p11_Sample s ON s.SampleNo = t.SampleNo
      LEFT JOIN p11_Codelist r ON r.LookupCategory = 'RoleType' AND r.LookupNo = m.RoleTypeNo
     WHERE m.UserNo = UserNo AND m.Deleted = 0 AND (vRole = 0 OR m.RoleTypeNo = vRole)
       AND (IFNULL(CurrentStatus, '2') = '2' OR m.CurrentStatus = CurrentStatus)
     ORDER BY s.SampleTitle, t.TeamName;
  ELSEIF `Option` = 'TeamAssignment' THEN
    UPDATE p11_TeamMember m SET m.CurrentStatus = IF(Selected = '1', 1, 0), m.UpdatedDate = NOW()
     WHERE m.UserNo = UserNo AND m.TeamNo = TeamNo AND (vRole = 0 OR m.RoleTypeNo = vRole) AND IFNULL(Selected, '') <> '';
  ELSEIF `Option` = 'TeamNoAssignment' THEN
    IF EXISTS (SELECT 1 FROM p11_TeamMember m WHERE m.UserNo = UserNo AND m.TeamNo = TeamNo AND m.RoleTypeNo = vRole AND m.Deleted = 0) THEN
      UPDATE p11_TeamMember m SET m.CurrentStatus = 1, m.UpdatedBy = SamUserNo, m.UpdatedDate = NOW()
       WHERE m.UserNo = UserNo AND m.TeamNo = TeamNo AND m.RoleTypeNo = vRole AND m.Deleted = 0;
    ELSEIF IFNULL(TeamNo, 0) <> 0 THEN
      INSERT INTO p11_TeamMember (TeamNo, UserNo, RoleTypeNo, DateEffective, UpdatedBy, UpdatedDate)
      VALUES (TeamNo, UserNo, vRole, CURDATE(), SamUserNo, NOW());
    END IF;
  END IF;
END //

DELIMITER ;
