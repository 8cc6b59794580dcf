USE smart;
DELIMITER //

-- p11 teams.
--   ActiveBuddyGroups / InactiveBuddyGroups (SampleRoutingNo): the teams of the routing's sample
--     attached / not attached to the routing (TeamNo, TeamName).
--   AddTeam / RemoveTeam (SampleRoutingNo, TeamNo, SamUserNo): attach / detach a team.
CREATE PROCEDURE p11_List_Team(
  IN `Option` VARCHAR(30), IN SampleRoutingNo INT, IN TeamNo INT, IN SamUserNo INT, IN UserNo INT,
  IN RoleTypeNo VARCHAR(20), IN Selected VARCHAR(10))
BEGIN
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
  END IF;
END //

DELIMITER ;
