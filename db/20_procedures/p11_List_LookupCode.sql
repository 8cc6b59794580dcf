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
--   PreSelect (Category, Option1): the titles of Category with CurrentStatus Option1; Option2, the
--     preselect choice, does not narrow them.
--   SampleIndicator: "-- Select --" (0), then the indicator categories (SampleIndicator.aspx).
--   ReportMonth (Target From|To): "-- Select Month --" (0), then the first days of the last 24 months, newest first.
--   Audit Stage: "-- All Stages --" (0), then the "Audit Stage" titles, numbered by their LookupValue (the case's StageNo).
--   QRTeamList (TeamClassificationNo): "-- All Teams --" (0), then the active teams of that classification.
--   NotInScopeBM: "-- Select --" (0), then the active business managers (RoleType 10) of teams.
--   QMList (SampleNo): "-- All QM --" (0), then the sample's active quality managers (RoleType 9).
--   SampleRoutingTitle (SampleNo): "-- All Routings --" (0), then the sample's active routings.
--   LookupWithSortByWithoutSelectWithoutSampleNo (LookupCategory, CurrentStatus): a first row (0),
--     which the page relabels as its show-all choice, then the category's titles of that status.
--   SampleByFeed (SampleNo): "-- Select Sample --" (0), then the active samples of that sample's group.
--   BOTeamList (SampleNo): "-- Select BO Team --" (0), then the sample's BM teams (classification 4).
--   BOTeamMemberList (TeamNo): "-- Select Member --" (0), then the team's active members.
--   QRTeamMemberList (TeamNo): "-- Select Team Member --" (0), then the team's active members.
--   UserRole: "-- Select Role --" (0), then the role types.
--   TeamList (SampleList, UserRoleNo): the active teams of those samples with an active member of that role.
--   UserList (SampleList, TeamList, UserRoleNo): the active members of that role on those teams of those samples.
--   LookUpWithSortBy (LookupCategory): "-- Select --" (0), then the category's active titles in sort order.
--   BOTeamListByLocationSite (SampleList, LocationSiteNo): "-- Select BO Team --" (0), then the BM teams
--     (classification 4) of those samples, of that site (0 = any).
--   QRTeamListBySamples (SampleList): "-- Select QR Team --" (0), then the active QR teams of those samples.
CREATE PROCEDURE p11_List_LookupCode(
  IN `Option` VARCHAR(100), IN LookupCategory VARCHAR(100), IN SampleGroupNo VARCHAR(20),
  IN FunctionTypeNo VARCHAR(20), IN SampleNo VARCHAR(20), IN UserNo VARCHAR(20), IN `Role` VARCHAR(50),
  IN RoleTypeNo VARCHAR(20), IN TeamNo VARCHAR(20), IN SampleRoutingNo VARCHAR(20), IN LocationNo VARCHAR(20),
  IN CurrentStatus VARCHAR(10), IN Category VARCHAR(100), IN Option1 VARCHAR(20), IN Option2 VARCHAR(20),
  IN TeamClassificationNo VARCHAR(20), IN Target VARCHAR(10), IN SampleList VARCHAR(2000), IN TeamList VARCHAR(2000), IN UserRoleNo VARCHAR(20), IN LocationSiteNo VARCHAR(20))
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

  ELSEIF `Option` IN ('LookupWithSelect', 'LookupWithNone') THEN
    SELECT IF(`Option` = 'LookupWithNone', '-- None --', '-- Select --') AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = LookupCategory AND c.CurrentStatus = 1 AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupTitle LIMIT 100000) x;

  ELSEIF `Option` IN ('Lookup', 'PreSelect') THEN
    SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
     WHERE c.LookupCategory = IF(`Option` = 'PreSelect', Category, LookupCategory) AND c.Deleted = 0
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

  ELSEIF `Option` = 'ReportMonth' THEN
    WITH RECURSIVE m(n) AS (SELECT 0 UNION ALL SELECT n + 1 FROM m WHERE n < 23)
    SELECT '-- Select Month --' AS LookupTitle, '0' AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT DATE_FORMAT(DATE_SUB(DATE_FORMAT(CURDATE(), '%Y-%m-01'), INTERVAL m.n MONTH), '%M %Y') AS LookupTitle,
             DATE_FORMAT(DATE_SUB(DATE_FORMAT(CURDATE(), '%Y-%m-01'), INTERVAL m.n MONTH), '%Y-%m-%d') AS LookupNo
        FROM m ORDER BY m.n LIMIT 100000) x;

  ELSEIF `Option` = 'Audit Stage' THEN
    SELECT '-- All Stages --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, CAST(IFNULL(c.LookupValue, c.LookupNo) AS INT) AS LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = 'Audit Stage' AND c.CurrentStatus = 1 AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupNo LIMIT 100000) x;

  ELSEIF `Option` = 'QRTeamList' THEN
    SELECT '-- All Teams --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
      WHERE t.TeamClassificationNo = IFNULL(NULLIF(TeamClassificationNo, ''), 1) AND t.CurrentStatus = 1 AND t.Deleted = 0
      ORDER BY t.TeamName, t.TeamNo LIMIT 100000) x;

  ELSEIF `Option` IN ('NotInScopeBM', 'QMList', 'BOTeamMemberList', 'QRTeamMemberList') THEN
    SELECT CASE `Option` WHEN 'QMList' THEN '-- All QM --' WHEN 'BOTeamMemberList' THEN '-- Select Member --'
                         WHEN 'QRTeamMemberList' THEN '-- Select Team Member --' ELSE '-- Select --' END AS LookupTitle,
           0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT DISTINCT u.UserName AS LookupTitle, u.UserNo AS LookupNo FROM p11_TeamMember m
        JOIN p11_Team t ON t.TeamNo = m.TeamNo AND t.Deleted = 0
        JOIN sam_User u ON u.UserNo = m.UserNo
      WHERE m.CurrentStatus = 1 AND m.Deleted = 0
        AND CASE `Option` WHEN 'NotInScopeBM' THEN m.RoleTypeNo = 10
                          WHEN 'QMList' THEN m.RoleTypeNo = 9 AND t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0)
                          ELSE m.TeamNo = IFNULL(NULLIF(TeamNo, ''), 0) END
      ORDER BY u.UserName, u.UserNo LIMIT 100000) x;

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

  ELSEIF `Option` = 'LookUpWithSortBy' THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = LookupCategory AND c.CurrentStatus = 1 AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupNo LIMIT 100000) x;

  ELSEIF `Option` = 'BOTeamListByLocationSite' THEN
    SELECT '-- Select BO Team --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
      WHERE FIND_IN_SET(t.SampleNo, REPLACE(IFNULL(SampleList, ''), ' ', '')) > 0 AND t.TeamClassificationNo = 4
        AND (IFNULL(NULLIF(LocationSiteNo, ''), 0) = 0 OR t.SiteNo = LocationSiteNo)
        AND t.CurrentStatus = 1 AND t.Deleted = 0
      ORDER BY t.TeamName, t.TeamNo LIMIT 100000) x;

  ELSEIF `Option` = 'QRTeamListBySamples' THEN
    SELECT '-- Select QR Team --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
      WHERE FIND_IN_SET(t.SampleNo, REPLACE(IFNULL(SampleList, ''), ' ', '')) > 0 AND t.TeamClassificationNo = 1
        AND t.CurrentStatus = 1 AND t.Deleted = 0
      ORDER BY t.TeamName, t.TeamNo LIMIT 100000) x;

  ELSEIF `Option` = 'SampleRoutingTitle' THEN
    SELECT '-- All Routings --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT r.SampleRoutingTitle AS LookupTitle, r.SampleRoutingNo AS LookupNo FROM p11_SampleRouting r
      WHERE r.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND r.CurrentStatus = 1 AND r.Deleted = 0
      ORDER BY r.SortOrder, r.SampleRoutingNo LIMIT 100000) x;

  ELSEIF `Option` = 'LookupWithSortByWithoutSelectWithoutSampleNo' THEN
    SELECT '-- All --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
      WHERE c.LookupCategory = LookupCategory AND c.CurrentStatus = IFNULL(NULLIF(CurrentStatus, ''), 1) AND c.Deleted = 0
      ORDER BY c.SortOrder, c.LookupNo LIMIT 100000) x;

  ELSEIF `Option` = 'SampleByFeed' THEN
    SELECT '-- Select Sample --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT s.SampleTitle AS LookupTitle, s.SampleNo AS LookupNo FROM p11_Sample s
        JOIN p11_Sample f ON f.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND f.SampleGroupNo = s.SampleGroupNo
      WHERE s.CurrentStatus = 1 AND s.Deleted = 0
      ORDER BY s.SampleTitle, s.SampleNo LIMIT 100000) x;

  ELSEIF `Option` = 'BOTeamList' THEN
    SELECT '-- Select BO Team --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo FROM p11_Team t
      WHERE t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND t.TeamClassificationNo = 4 AND t.CurrentStatus = 1 AND t.Deleted = 0
      ORDER BY t.TeamName, t.TeamNo LIMIT 100000) x;
  END IF;
END //

DELIMITER ;
