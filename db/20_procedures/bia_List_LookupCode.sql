USE smart;
DELIMITER //

-- BIA lists (LookupTitle, LookupNo) from bia_LookupCode. Options:
--   GetOptions (Category): the category's active titles.
--   GetCSETeams: "-- Select --" (0), then the active CSE teams.
--   GetValues (Category): the category's active titles with their code (LookupValue) as LookupNo.
--   GetBenefitOptions (UniqueInstanceNo): the intake's benefit options ("A,B") one a row.
--   GetMembers (Member, TeamNo): "-- Select --" (0), then the active members in that role (of the
--     team; any team when TeamNo is empty), by name (LookupTitle = UserName, LookupNo = UserNo).
--   GetBOs (Member, TeamNo): the same without the select row.
CREATE PROCEDURE bia_List_LookupCode(IN `Option` VARCHAR(100), IN Category VARCHAR(100), IN UniqueInstanceNo VARCHAR(20),
  IN Member VARCHAR(20), IN TeamNo VARCHAR(20))
BEGIN
  IF `Option` = 'GetOptions' THEN
    SELECT l.LookupTitle, l.LookupNo FROM bia_LookupCode l
    WHERE l.LookupCategory = Category AND l.CurrentStatus = 1 ORDER BY l.SortOrder, l.LookupNo;
  ELSEIF `Option` = 'GetCSETeams' THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo, -1 AS SortOrder
    UNION ALL
    SELECT l.LookupTitle, l.LookupNo, l.SortOrder FROM bia_LookupCode l
    WHERE l.LookupCategory = 'CSETeam' AND l.CurrentStatus = 1
    ORDER BY SortOrder, LookupNo;
  ELSEIF `Option` = 'GetValues' THEN
    SELECT l.LookupTitle, l.LookupValue AS LookupNo FROM bia_LookupCode l
    WHERE l.LookupCategory = Category AND l.CurrentStatus = 1 ORDER BY l.SortOrder, l.LookupNo;
  ELSEIF `Option` = 'GetBenefitOptions' THEN
    SELECT TRIM(jt.v) AS LookupTitle, TRIM(jt.v) AS LookupNo
    FROM bia_IntakeForm i,
      JSON_TABLE(CONCAT('["', REPLACE(REPLACE(IFNULL(i.BenefitOptions, ''), '"', ''), ',', '","'), '"]'),
        '$[*]' COLUMNS (n FOR ORDINALITY, v VARCHAR(100) PATH '$')) jt
    WHERE i.UniqueInstanceNo = UniqueInstanceNo AND TRIM(jt.v) <> ''
    ORDER BY jt.n;
  ELSEIF `Option` IN ('GetMembers', 'GetBOs') THEN
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo, 0 AS k FROM DUAL WHERE `Option` = 'GetMembers'
      UNION
      SELECT u.UserName, u.UserNo, 1 FROM bia_TeamMember m JOIN sam_User u ON u.UserNo = m.UserNo
      WHERE m.Member = Member AND m.CurrentStatus = 1 AND (IFNULL(TeamNo, '') IN ('', '0') OR m.TeamNo = TeamNo)) x
    ORDER BY x.k, x.LookupTitle, x.LookupNo;
  END IF;
END //

DELIMITER ;
