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
--   QRTeamList (SampleRoutingNo): "-- Select QR Team --" (0), then the routing's active teams; without a
--     routing, with TeamClassificationNo: the active teams of that classification (p11_Report_48Hours); with
--     SampleNo alone: the sample's active QR teams (classification 1).
--   BOTeamMemberList / QRTeamMemberList (TeamNo): "-- Select --" (0), then the team's active members.
--   SampleIndicator: "-- Select --" (0), then the indicator categories (SampleIndicator.aspx).
--   QRTeamListBySamples (SampleList "3,7"): "-- Select QR Team --" (0), then the samples' active QR
--     teams (classification 1).
--   BOTeamListByLocationSite (SampleList, LocationSiteNo, 0 = any): "-- Select BO Team --" (0), then
--     the samples' active BM (4) teams; a LocationSite row (Option1 = LocationNo, Option2 = SiteNo or
--     empty) narrows them to its location and site.
--   ReportMonth (Target): "-- Select --" (0), then the months errors were removed in and the last 24
--     months, newest first (title 'YYYY-MM', value its first day); Target "From" lists them as months
--     to start from, "To" as months to end with.
--   Audit Stage: "-- All Stages --" (0), then the "Audit Stage" titles, numbered by their LookupValue (the case's StageNo).
--   NotInScopeBM: "-- Select --" (0), then the active business managers (RoleType 10) of teams.
--   QMList (SampleNo): "-- All QM --" (0), then the sample's active quality managers (RoleType 9).
--   SampleRoutingTitle (SampleNo): "-- All Routings --" (0), then the sample's active routings.
--   SampleByFeed (SampleNo): "-- Select Sample --" (0), then the active samples of that sample's group.
--   UserRole: "-- Select Role --" (0), then the role types.
--   TeamList (SampleList, UserRoleNo): the active teams of those samples with an active member of that role.
--   UserList (SampleList, TeamList, UserRoleNo): the active members of that role on those teams of those samples.
--   LookupWithSortByWithoutSelectWithoutSampleNo / LookUpWithSortBy (LookupCategory): "-- All --" (0),
--     then the category's active titles in sort order, for any sample (the pages relabel the first row).
--   DriverList / RootCauseNo1 (LookupCategory "Driver" / "Root Cause"): a select row (0), then its titles.
--   RootCauseNo2 (RootCauseNo1) / RootCauseNo3 (RootCauseNo2): a select row, then the "Root Cause 2" /
--     "Root Cause 3" rows under that root cause (Option1 = its LookupNo).
--   RemovalReasonList / HoldReasonBO / HoldReasonQR: a select row, then "Removal Reason" /
--     "Hold Reason BO" / "Hold Reason QR" titles.
--   SampleChecklistTemplates (SampleNo): 1 when the sample's checklists have templates.
--   SampleBenOptLevel (SampleNo, UniqueAuditFieldNo): "Yes" when the sample's dynamic checklist form has the
--     "New Benefit Options Add" field (its plans keep benefit-option levels, as p11_QR_Review shows), else "No".
--   SampleCopyingResponses (SampleNo): as SampleCopyingErrors.
--   SampleCopyingErrors (SampleNo): 1 when the sample is active (its auditors may copy an error to other checklists).
--   SMETeam (SampleNo, TeamClassificationNo): "-- Select SME Team --" (0), then the sample's active teams of that classification.
CREATE PROCEDURE p11_List_LookupCode(
  IN `Option` VARCHAR(100), IN LookupCategory VARCHAR(100), IN SampleGroupNo VARCHAR(20),
  IN FunctionTypeNo VARCHAR(20), IN SampleNo VARCHAR(20), IN UserNo VARCHAR(20), IN `Role` VARCHAR(50),
  IN RoleTypeNo VARCHAR(20), IN TeamNo VARCHAR(20), IN SampleRoutingNo VARCHAR(20), IN LocationNo VARCHAR(20),
  IN CurrentStatus VARCHAR(10), IN Category VARCHAR(100), IN Option1 VARCHAR(20), IN Option2 VARCHAR(20),
  IN TeamClassificationNo VARCHAR(20), IN SampleList VARCHAR(4000), IN LocationSiteNo VARCHAR(20), IN Target VARCHAR(20),
  IN TeamList VARCHAR(2000), IN UserRoleNo VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN RootCauseNo1 VARCHAR(20),
  IN RootCauseNo2 VARCHAR(20), IN UniqueAuditFieldNo VARCHAR(20))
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
                                                         WHERE rt.SampleRoutingNo = IFNULL(NULLIF(SampleRoutingNo, ''), 0)))
           OR (`Option` = 'QRTeamList' AND IFNULL(SampleRoutingNo, '') = '' AND t.TeamClassificationNo = NULLIF(TeamClassificationNo, ''))
           OR (`Option` = 'QRTeamList' AND IFNULL(SampleRoutingNo, '') = '' AND IFNULL(TeamClassificationNo, '') = ''
               AND t.SampleNo = NULLIF(SampleNo, '') AND t.TeamClassificationNo = 1))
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
    SELECT IF(EXISTS (SELECT 1 FROM p11_Sample s
                        JOIN p11_DynamicChecklistFields f ON f.DynamicChecklistFormNo = s.DynamicChecklistFormNo
                        JOIN p11_Codelist c ON c.LookupCategory = 'Dynamic Checklist Field' AND c.LookupNo = f.ChecklistFieldNo
                       WHERE s.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND s.DynamicChecklistFormNo <> 0
                         AND c.LookupTitle = 'New Benefit Options Add'), 'Yes', 'No') AS SampleBenOptLevel;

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

  ELSEIF `Option` IN ('QRTeamListBySamples', 'BOTeamListByLocationSite') THEN
    SELECT IF(`Option` LIKE 'QR%', '-- Select QR Team --', '-- Select BO Team --') AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
      WHERE t.CurrentStatus = 1 AND t.Deleted = 0
        AND FIND_IN_SET(t.SampleNo, REPLACE(IFNULL(SampleList, ''), ' ', '')) > 0
        AND t.TeamClassificationNo = IF(`Option` LIKE 'QR%', 1, 4)
        AND (IFNULL(NULLIF(LocationSiteNo, ''), '0') = '0' OR EXISTS (SELECT 1 FROM p11_Codelist l
              WHERE l.LookupCategory = 'LocationSite' AND l.LookupNo = LocationSiteNo AND l.Option1 = t.LocationNo
                AND (IFNULL(l.Option2, '') = '' OR l.Option2 = t.SiteNo)))
      ORDER BY t.TeamName, t.TeamNo LIMIT 100000) x;

  ELSEIF `Option` = 'ReportMonth' THEN
    SELECT '-- Select --' AS LookupTitle, '0' AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT DATE_FORMAT(f.UpdatedDate, '%Y-%m') AS LookupTitle, DATE_FORMAT(f.UpdatedDate, '%Y-%m-01') AS LookupNo
      FROM p11_AuditField f WHERE f.AuditorResponseNo = 3 AND f.UpdatedDate IS NOT NULL
      UNION
      SELECT DATE_FORMAT(CURDATE() - INTERVAL m.n MONTH, '%Y-%m'), DATE_FORMAT(CURDATE() - INTERVAL m.n MONTH, '%Y-%m-01')
      FROM (WITH RECURSIVE r(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM r WHERE n < 23) SELECT n FROM r) m
      ORDER BY LookupTitle DESC LIMIT 100000) x;

  ELSEIF `Option` = 'Audit Stage' THEN
    SELECT '-- All Stages --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, CAST(IFNULL(c.LookupValue, c.LookupNo) AS INT) AS LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = 'Audit Stage' AND c.CurrentStatus = 1 AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupNo LIMIT 100000) x;

  ELSEIF `Option` IN ('NotInScopeBM', 'QMList') THEN
    SELECT IF(`Option` = 'QMList', '-- All QM --', '-- Select --') AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT DISTINCT u.UserName AS LookupTitle, u.UserNo AS LookupNo FROM p11_TeamMember m
        JOIN p11_Team t ON t.TeamNo = m.TeamNo AND t.Deleted = 0
        JOIN sam_User u ON u.UserNo = m.UserNo
      WHERE m.CurrentStatus = 1 AND m.Deleted = 0
        AND IF(`Option` = 'NotInScopeBM', m.RoleTypeNo = 10, m.RoleTypeNo = 9 AND t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0))
      ORDER BY u.UserName, u.UserNo LIMIT 100000) x;

  ELSEIF `Option` = 'SampleRoutingTitle' THEN
    SELECT '-- All Routings --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT r.SampleRoutingTitle AS LookupTitle, r.SampleRoutingNo AS LookupNo FROM p11_SampleRouting r
      WHERE r.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND r.CurrentStatus = 1 AND r.Deleted = 0
      ORDER BY r.SortOrder, r.SampleRoutingNo LIMIT 100000) x;

  ELSEIF `Option` = 'SampleByFeed' THEN
    SELECT '-- Select Sample --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT s.SampleTitle AS LookupTitle, s.SampleNo AS LookupNo FROM p11_Sample s
        JOIN p11_Sample f ON f.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND f.SampleGroupNo = s.SampleGroupNo
      WHERE s.CurrentStatus = 1 AND s.Deleted = 0
      ORDER BY s.SampleTitle, s.SampleNo LIMIT 100000) x;

  ELSEIF `Option` = 'UserRole' THEN
    SELECT '-- Select Role --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = 'RoleType' AND c.CurrentStatus = 1 AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupNo LIMIT 100000) x;

  ELSEIF `Option` IN ('TeamList', 'UserList') THEN
    SELECT DISTINCT IF(`Option` = 'TeamList', t.TeamName, u.UserName) AS LookupTitle, IF(`Option` = 'TeamList', t.TeamNo, u.UserNo) AS LookupNo
      FROM p11_Team t
      JOIN p11_TeamMember m ON m.TeamNo = t.TeamNo AND m.CurrentStatus = 1 AND m.Deleted = 0
      JOIN sam_User u ON u.UserNo = m.UserNo
     WHERE FIND_IN_SET(t.SampleNo, REPLACE(IFNULL(SampleList, ''), ' ', '')) > 0 AND t.CurrentStatus = 1 AND t.Deleted = 0
       AND m.RoleTypeNo = IFNULL(NULLIF(UserRoleNo, ''), 0)
       AND (`Option` = 'TeamList' OR FIND_IN_SET(t.TeamNo, REPLACE(IFNULL(TeamList, ''), ' ', '')) > 0)
     ORDER BY LookupTitle, LookupNo;

  ELSEIF `Option` IN ('LookupWithSortByWithoutSelectWithoutSampleNo', 'LookUpWithSortBy') THEN
    SELECT '-- All --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = LookupCategory AND c.CurrentStatus = 1 AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupNo LIMIT 100000) x;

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
  -- BM / BO / QM review: AllPriority: the priorities with a "-- Select --" row; Priority (SampleNo):
  -- the same (priorities are not kept per sample); PriorityByInstanceNo (UniqueNo): the same, for a case.
  -- MyQRTeamList (SampleRoutingNo) / MyBOTeamList (UniqueInstanceNo): the QR teams of the routing and the BO
  -- teams of the case's sample, after a select row.
  -- (BoTeamList / BoTeamMemberList of p11_BO_Review are served by BOTeamList / BOTeamMemberList.)
  ELSEIF `Option` = 'MyQRTeamList' THEN
    SELECT '-- Select QR Team --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.TeamName, x.TeamNo FROM (SELECT t.TeamName, t.TeamNo FROM p11_Team t
      WHERE t.CurrentStatus = 1 AND t.Deleted = 0 AND t.TeamNo IN (SELECT rt.TeamNo FROM p11_SampleRoutingTeam rt
            WHERE rt.SampleRoutingNo = IFNULL(NULLIF(SampleRoutingNo, ''), 0)) ORDER BY t.TeamName, t.TeamNo) x;
  ELSEIF `Option` = 'MyBOTeamList' THEN
    SELECT '-- Select BO Team --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.TeamName, x.TeamNo FROM (SELECT t.TeamName, t.TeamNo FROM p11_Team t
      WHERE t.CurrentStatus = 1 AND t.Deleted = 0 AND t.TeamClassificationNo = 4
        AND t.SampleNo = (SELECT i.SampleNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo)
      ORDER BY t.TeamName, t.TeamNo) x;
  ELSEIF `Option` IN ('AllPriority', 'Priority', 'PriorityByInstanceNo') THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = 'Priority' AND c.Deleted = 0 ORDER BY c.SortOrder, c.LookupNo) x;
  END IF;
END //

DELIMITER ;
