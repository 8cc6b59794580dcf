USE smart;
DELIMITER //

-- p11 lists for dropdowns (LookupTitle, LookupNo). Options:
--   LookupWithSelect (LookupCategory): "-- Select --" (0), then the category's active titles.
--   Sample (SampleGroupNo, FunctionTypeNo): "-- Select --" (0), then the active samples (0 = any).
--   SampleListBox (SampleGroupNo, FunctionTypeNo): the same samples without the select row.
--   SampleByGatekeeper (+ UserNo): those of the samples in the gate keeper's SampleList.
--   LookupCategory: "-- Select --" (0), then the categories (LookupTitle = the category, LookupNo = its place in name order).
--   LookupWithoutSelect (LookupCategory): the category's active titles.
--   QRTeamListWithoutSelect (SampleNo): the sample's active teams of classification 1 (QR Team).
--   LookupWithNone (LookupCategory): "-- None --" (0), then the category's active titles.
--   TeamListByRole (SampleGroupNo, SampleNo, RoleTypeNo, UserNo): "-- Select Team --" (0), then the sample's teams.
--   SiteByLocationWithSelect (LocationNo): "-- Select --" (0), then the "Site" rows of the location (Option1).
--   SiteByLocation (LocationNo): the same without the select row.
--   SampleByRole (+ UserNo, Role): those of the samples with a team the user is an active member
--     of in that role (RoleType title or value).
--   Lookup (LookupCategory): the category's active titles.
--   ChecklistGroup (SampleGroupNo): "-- Select Checklist Group --" (0), then the active checklist groups.
--   DeleteReasonCode: the active "DeleteReasonCode" titles (the reasons a case is deleted for).
--   PreSelect (Category, Option1): the titles of Category with CurrentStatus Option1; Option2, the
--     preselect choice, does not narrow them.
--   BOTeamList (SampleNo): "-- Select BO Team --" (0), then the sample's active BM (4) teams.
--   QRTeamList (SampleRoutingNo): "-- Select QR Team --" (0), then the routing's active teams.
--   BOTeamMemberList / QRTeamMemberList (TeamNo): "-- Select --" (0), then the team's active members.
--   SampleIndicator: "-- Select --" (0), then the indicator categories (SampleIndicator.aspx).
--   QRTeamList (SampleNo): "-- Select QR Team --" (0), then the sample's active QR teams (classification 1).
--   QRTeamMemberList (TeamNo): "-- Select Team Member --" (0), then the team's active members.
--   DriverList / RootCauseNo1 (LookupCategory "Driver" / "Root Cause"): a select row (0), then its titles.
--   RootCauseNo2 (RootCauseNo1) / RootCauseNo3 (RootCauseNo2): a select row, then the "Root Cause 2" /
--     "Root Cause 3" rows under that root cause (Option1 = its LookupNo).
--   RemovalReasonList / HoldReasonBO / HoldReasonQR: a select row, then "Removal Reason" /
--     "Hold Reason BO" / "Hold Reason QR" titles.
--   SampleChecklistTemplates (SampleNo): 1 when the sample's checklists have templates.
--   SampleBenOptLevel (SampleNo, UniqueAuditFieldNo): "No" (no sample keeps benefit-option levels here).
--   SampleCopyingResponses (SampleNo): as SampleCopyingErrors.
--   BOTeamMemberList (TeamNo): "-- Select --" (0), then the team's active members.
--   SampleCopyingErrors (SampleNo): 1 when the sample is active (its auditors may copy an error to other checklists).
--   SMETeam (SampleNo, TeamClassificationNo): "-- Select SME Team --" (0), then the sample's active teams of that classification.
CREATE PROCEDURE p11_List_LookupCode(
  IN `Option` VARCHAR(100), IN LookupCategory VARCHAR(100), IN SampleGroupNo VARCHAR(20),
  IN FunctionTypeNo VARCHAR(20), IN SampleNo VARCHAR(20), IN UserNo VARCHAR(20), IN `Role` VARCHAR(50),
  IN RoleTypeNo VARCHAR(20), IN TeamNo VARCHAR(20), IN SampleRoutingNo VARCHAR(20), IN LocationNo VARCHAR(20),
  IN CurrentStatus VARCHAR(10), IN Category VARCHAR(100), IN Option1 VARCHAR(20), IN Option2 VARCHAR(20),
  IN TeamClassificationNo VARCHAR(20), IN RootCauseNo1 VARCHAR(20), IN RootCauseNo2 VARCHAR(20), IN UniqueAuditFieldNo VARCHAR(20))
BEGIN
  DECLARE vGroup INT DEFAULT IFNULL(NULLIF(SampleGroupNo, ''), 0);
  DECLARE vFunction INT DEFAULT IFNULL(NULLIF(FunctionTypeNo, ''), 0);
  DECLARE vUser INT DEFAULT IFNULL(NULLIF(UserNo, ''), 0);

  IF `Option` = 'LookupCategory' THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT d.LookupCategory AS LookupTitle, DENSE_RANK() OVER (ORDER BY d.LookupCategory) AS LookupNo
        FROM (SELECT DISTINCT c.LookupCategory FROM p11_Codelist c) d ORDER BY d.LookupCategory LIMIT 100000) x;

  ELSEIF `Option` = 'LookupWithoutSelect' THEN
    SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
     WHERE c.LookupCategory = LookupCategory AND c.CurrentStatus = 1 AND c.Deleted = 0
     ORDER BY c.SortOrder, c.LookupTitle;

  ELSEIF `Option` = 'QRTeamListWithoutSelect' THEN
    SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
     WHERE t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND t.TeamClassificationNo = 1 AND t.CurrentStatus = 1 AND t.Deleted = 0
     ORDER BY t.TeamName;

  ELSEIF `Option` IN ('BOTeamList', 'QRTeamList') THEN
    SELECT IF(`Option` = 'BOTeamList', '-- Select BO Team --', '-- Select QR Team --') AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
       WHERE t.CurrentStatus = 1 AND t.Deleted = 0
         AND ((`Option` = 'BOTeamList' AND t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND t.TeamClassificationNo = 4)
           OR (`Option` = 'QRTeamList' AND t.TeamNo IN (SELECT rt.TeamNo FROM p11_SampleRoutingTeam rt
                                                         WHERE rt.SampleRoutingNo = IFNULL(NULLIF(SampleRoutingNo, ''), 0))))
       ORDER BY t.TeamName, t.TeamNo LIMIT 100000) x;

  ELSEIF `Option` IN ('BOTeamMemberList', 'QRTeamMemberList') THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT DISTINCT u.UserName AS LookupTitle, u.UserNo AS LookupNo FROM p11_TeamMember m JOIN sam_User u ON u.UserNo = m.UserNo
       WHERE m.TeamNo = IFNULL(NULLIF(TeamNo, ''), 0) AND m.CurrentStatus = 1 AND m.Deleted = 0
       ORDER BY u.UserName, u.UserNo LIMIT 100000) x;

  ELSEIF `Option` IN ('LookupWithSelect', 'LookupWithNone') THEN
    SELECT IF(`Option` = 'LookupWithNone', '-- None --', '-- Select --') AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = LookupCategory AND c.CurrentStatus = 1 AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupTitle LIMIT 100000) x;

  ELSEIF `Option` IN ('Lookup', 'PreSelect', 'DeleteReasonCode') THEN
    SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
     WHERE c.LookupCategory = CASE `Option` WHEN 'PreSelect' THEN Category WHEN 'DeleteReasonCode' THEN 'DeleteReasonCode' ELSE LookupCategory END
       AND c.Deleted = 0
       AND c.CurrentStatus = IF(`Option` = 'PreSelect', IFNULL(NULLIF(Option1, ''), 1), 1)
     ORDER BY c.SortOrder, c.LookupTitle;

  ELSEIF `Option` = 'ChecklistGroup' THEN
    SELECT '-- Select Checklist Group --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT g.ChecklistGroupTitle AS LookupTitle, g.ChecklistGroupNo AS LookupNo FROM p11_ChecklistGroup g
      WHERE g.SampleGroupNo = vGroup AND g.CurrentStatus = 1
      ORDER BY g.ChecklistGroupTitle LIMIT 100000) x;

  ELSEIF `Option` = 'TeamListByRole' THEN
    SELECT '-- Select Team --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
      JOIN p11_Sample s ON s.SampleNo = t.SampleNo
      WHERE t.Deleted = 0 AND t.CurrentStatus = 1 AND (vGroup = 0 OR s.SampleGroupNo = vGroup)
        AND t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0)
      ORDER BY t.TeamName LIMIT 100000) x;

  ELSEIF `Option` IN ('DriverList', 'RootCauseNo1', 'RootCauseNo2', 'RootCauseNo3', 'RemovalReasonList', 'HoldReasonBO', 'HoldReasonQR') THEN
    SELECT CASE `Option` WHEN 'DriverList' THEN '-- Select Driver --' WHEN 'RemovalReasonList' THEN '-- Select Removal Reason --'
             WHEN 'HoldReasonBO' THEN '-- Select Hold Reason --' WHEN 'HoldReasonQR' THEN '-- Select Hold Reason --'
             ELSE '-- Select Root Cause --' END AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.CurrentStatus = 1 AND c.Deleted = 0
        AND c.LookupCategory = CASE `Option` WHEN 'DriverList' THEN 'Driver' WHEN 'RootCauseNo1' THEN 'Root Cause'
              WHEN 'RootCauseNo2' THEN 'Root Cause 2' WHEN 'RootCauseNo3' THEN 'Root Cause 3' WHEN 'RemovalReasonList' THEN 'Removal Reason'
              WHEN 'HoldReasonBO' THEN 'Hold Reason BO' ELSE 'Hold Reason QR' END
        AND (`Option` NOT IN ('RootCauseNo2', 'RootCauseNo3')
             OR c.Option1 = IF(`Option` = 'RootCauseNo2', RootCauseNo1, RootCauseNo2))
      ORDER BY c.SortOrder, c.LookupTitle LIMIT 100000) x;

  ELSEIF `Option` = 'SampleChecklistTemplates' THEN
    SELECT IF(EXISTS (SELECT 1 FROM p11_Sample s JOIN p11_Checklist c ON c.ChecklistGroupNo = s.ChecklistGroupNo
                        JOIN p11_ChecklistTemplate t ON t.ChecklistNo = c.ChecklistNo AND t.CurrentStatus = 1
                       WHERE s.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0)), 1, 0) AS IncludeTemplate;

  ELSEIF `Option` = 'SampleBenOptLevel' THEN
    SELECT 'No' AS SampleBenOptLevel;

  ELSEIF `Option` = 'BOTeamMemberList' THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT u.UserName AS LookupTitle, u.UserNo AS LookupNo FROM p11_TeamMember m JOIN sam_User u ON u.UserNo = m.UserNo
      WHERE m.TeamNo = IFNULL(NULLIF(TeamNo, ''), 0) AND m.CurrentStatus = 1 AND m.Deleted = 0
      ORDER BY u.UserName LIMIT 100000) x;

  ELSEIF `Option` = 'QRTeamList' THEN
    SELECT '-- Select QR Team --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
      WHERE t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND t.TeamClassificationNo = 1 AND t.CurrentStatus = 1 AND t.Deleted = 0
      ORDER BY t.TeamName LIMIT 100000) x;

  ELSEIF `Option` = 'QRTeamMemberList' THEN
    SELECT '-- Select Team Member --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT u.UserName AS LookupTitle, u.UserNo AS LookupNo FROM p11_TeamMember m JOIN sam_User u ON u.UserNo = m.UserNo
      WHERE m.TeamNo = IFNULL(NULLIF(TeamNo, ''), 0) AND m.CurrentStatus = 1 AND m.Deleted = 0
      ORDER BY u.UserName LIMIT 100000) x;

  ELSEIF `Option` IN ('SampleCopyingErrors', 'SampleCopyingResponses') THEN
    SELECT IF(EXISTS (SELECT 1 FROM p11_Sample s WHERE s.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND s.CurrentStatus = 1), 1, 0) AS IsSelected;

  ELSEIF `Option` = 'SMETeam' THEN
    SELECT '-- Select SME Team --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
      WHERE t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND t.TeamClassificationNo = IFNULL(NULLIF(TeamClassificationNo, ''), 0)
        AND t.CurrentStatus = 1 AND t.Deleted = 0
      ORDER BY t.TeamName LIMIT 100000) x;

  ELSEIF `Option` = 'SampleIndicator' THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = 'SampleIndicator' AND c.CurrentStatus = 1 AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupTitle LIMIT 100000) x;

  ELSEIF `Option` IN ('SiteByLocationWithSelect', 'SiteByLocation') THEN
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo FROM DUAL WHERE `Option` = 'SiteByLocationWithSelect') x
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = 'Site' AND c.Option1 = LocationNo AND c.CurrentStatus = 1 AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupTitle LIMIT 100000) x;

  ELSEIF `Option` IN ('Sample', 'SampleListBox', 'SampleByGatekeeper', 'SampleByRole') THEN
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo, 0 AS Seq
      FROM DUAL WHERE `Option` <> 'SampleListBox'
      UNION ALL
      SELECT s.SampleTitle, s.SampleNo, 1 FROM p11_Sample s
      WHERE s.CurrentStatus = 1 AND s.Deleted = 0
        AND (vGroup = 0 OR s.SampleGroupNo = vGroup)
        AND (vFunction = 0 OR s.FunctionTypeNo = vFunction)
        AND (`Option` <> 'SampleByGatekeeper' OR EXISTS (SELECT 1 FROM p11_GateKeeper g
              WHERE g.UserNo = vUser AND FIND_IN_SET(s.SampleNo, REPLACE(g.SampleList, ' ', '')) > 0))
        AND (`Option` <> 'SampleByRole' OR EXISTS (SELECT 1 FROM p11_Team t
              JOIN p11_TeamMember m ON m.TeamNo = t.TeamNo
              JOIN p11_Codelist r ON r.LookupCategory = 'RoleType' AND r.LookupNo = m.RoleTypeNo
              WHERE t.SampleNo = s.SampleNo AND t.Deleted = 0 AND m.UserNo = vUser
                AND m.CurrentStatus = 1 AND m.Deleted = 0 AND (r.LookupTitle = `Role` OR r.LookupValue = `Role`)))
    ) x ORDER BY x.Seq, x.LookupTitle;
  END IF;
END //

DELIMITER ;
