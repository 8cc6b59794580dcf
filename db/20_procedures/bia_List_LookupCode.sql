USE smart;
DELIMITER //

-- BIA lists (LookupTitle, LookupNo) from bia_LookupCode. Options:
--   GetOptions (Category): the category's active titles.
--   GetCSETeams: "-- Select --" (0), then the active CSE teams.
--   GetOptionsWithSelect (Category): "-- Select --" (0), then the category's active titles.
--   GetValues (Category): the category's active titles with their code (LookupValue) as LookupNo.
--   GetBenefitOptions (UniqueInstanceNo): the intake's benefit options ("A,B") one a row.
--   GetMembers (Member, TeamNo): "-- Select --" (0), then the active members in that role (of the
--     team; any team when TeamNo is empty), by name (LookupTitle = UserName, LookupNo = UserNo).
--   GetBOs (Member, TeamNo): the same.
--   GetBenefitLevels (UniqueInstanceNo): the intake's benefit levels one a row.
--   GetCPTCodes / GetDiagnosisCodes (UniqueAuditTestScenarioNo, SampleSelectionNo 1 in sample /
--     2 out of sample): the scenario's codes one a row.
--   GetMyBOTeams (UniqueErrorNo): the BO teams of the error (its own and those added), as BOTeamNo.
CREATE PROCEDURE bia_List_LookupCode(IN `Option` VARCHAR(100), IN Category VARCHAR(100), IN UniqueInstanceNo VARCHAR(20),
  IN Member VARCHAR(20), IN TeamNo VARCHAR(20), IN UniqueAuditTestScenarioNo VARCHAR(20), IN SampleSelectionNo VARCHAR(10),
  IN UniqueErrorNo VARCHAR(20))
BEGIN
  IF `Option` = 'GetOptions' THEN
    SELECT l.LookupTitle, l.LookupNo FROM bia_LookupCode l
    WHERE l.LookupCategory = Category AND l.CurrentStatus = 1 ORDER BY l.SortOrder, l.LookupNo;
  ELSEIF `Option` IN ('GetCSETeams', 'GetOptionsWithSelect') THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo, -1 AS SortOrder
    UNION ALL
    SELECT l.LookupTitle, l.LookupNo, l.SortOrder FROM bia_LookupCode l
    WHERE l.LookupCategory = IF(`Option` = 'GetCSETeams', 'CSETeam', Category) AND l.CurrentStatus = 1
    ORDER BY SortOrder, LookupNo;
  ELSEIF `Option` = 'GetValues' THEN
    SELECT l.LookupTitle, l.LookupValue AS LookupNo FROM bia_LookupCode l
    WHERE l.LookupCategory = Category AND l.CurrentStatus = 1 ORDER BY l.SortOrder, l.LookupNo;
  ELSEIF `Option` IN ('GetBenefitOptions', 'GetBenefitLevels', 'GetCPTCodes', 'GetDiagnosisCodes') THEN
    SELECT TRIM(jt.v) AS LookupTitle, TRIM(jt.v) AS LookupNo
    FROM (SELECT CASE `Option` WHEN 'GetBenefitOptions' THEN i.BenefitOptions ELSE i.BenefitLevelList END AS List
          FROM bia_IntakeForm i WHERE `Option` IN ('GetBenefitOptions', 'GetBenefitLevels') AND i.UniqueInstanceNo = UniqueInstanceNo
          UNION ALL
          SELECT CASE WHEN `Option` = 'GetCPTCodes' AND SampleSelectionNo = '2' THEN a.OutSampleCPTCodes
                      WHEN `Option` = 'GetCPTCodes' THEN IFNULL(a.InSampleCPTCodes, s.CPTCodes)
                      WHEN SampleSelectionNo = '2' THEN a.OutSampleDiagCodes
                      ELSE IFNULL(a.InSampleDiagCodes, s.DiagnosisCodes) END
          FROM bia_AuditTestScenario a JOIN bia_TestScenario s ON s.UniqueTestScenarioNo = a.UniqueTestScenarioNo
          WHERE `Option` IN ('GetCPTCodes', 'GetDiagnosisCodes') AND a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo) x,
      JSON_TABLE(CONCAT('["', REPLACE(REPLACE(IFNULL(x.List, ''), '"', ''), ',', '","'), '"]'),
        '$[*]' COLUMNS (n FOR ORDINALITY, v VARCHAR(100) PATH '$')) jt
    WHERE TRIM(jt.v) <> ''
    ORDER BY jt.n;
  ELSEIF `Option` IN ('GetMembers', 'GetBOs') THEN
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo, 0 AS k FROM DUAL
      UNION
      SELECT u.UserName, u.UserNo, 1 FROM bia_TeamMember m JOIN sam_User u ON u.UserNo = m.UserNo
      WHERE m.Member = Member AND m.CurrentStatus = 1 AND (IFNULL(TeamNo, '') IN ('', '0') OR m.TeamNo = TeamNo)) x
    ORDER BY x.k, x.LookupTitle, x.LookupNo;
  ELSEIF `Option` = 'GetMyBOTeams' THEN
    SELECT e.BOTeamNo FROM bia_IntentClarificationErrorItems e WHERE e.UniqueErrorNo = UniqueErrorNo AND e.BOTeamNo IS NOT NULL
    UNION
    SELECT r.BOTeamNo FROM bia_ReviewActivity r WHERE r.UniqueErrorNo = UniqueErrorNo AND r.ResponseNo = 7 AND r.BOTeamNo IS NOT NULL;
  END IF;
END //

DELIMITER ;
