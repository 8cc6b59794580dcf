USE smart;
DELIMITER //

-- A case's routing. Select (UniqueInstanceNo): its routing, QR team and auditor.
-- GetSampleRoutings (UniqueInstanceNo): the routings of its sample. GetQRTeams (SampleRoutingNo):
-- the routing's teams. GetAuditors (QRTeamNo): the team's active members. Lists start with
-- "-- Select --" (0). Update (UniqueInstanceNo, SampleRoutingNo, QRTeamNo, AuditorNo, UserNo).
CREATE PROCEDURE p11_Update_IntakeForm_SampleRouting(IN `Option` VARCHAR(30), IN UniqueInstanceNo VARCHAR(20),
  IN SampleRoutingNo VARCHAR(20), IN QRTeamNo VARCHAR(20), IN AuditorNo VARCHAR(20), IN UserNo VARCHAR(20))
BEGIN
  DECLARE vNo INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  IF `Option` = 'Select' THEN
    SELECT IFNULL(r.SampleRoutingTitle, '') AS SampleRoutingTitle, IFNULL(t.TeamName, '') AS QRTeamName, IFNULL(u.UserName, '') AS Auditor
      FROM p11_IntakeForm i
      LEFT JOIN p11_SampleRouting r ON r.SampleRoutingNo = i.SampleRoutingNo
      LEFT JOIN p11_Team t ON t.TeamNo = i.QRTeamNo
      LEFT JOIN sam_User u ON u.UserNo = i.AuditorNo
     WHERE i.UniqueInstanceNo = vNo;
  ELSEIF `Option` = 'GetSampleRoutings' THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT r.SampleRoutingTitle AS LookupTitle, r.SampleRoutingNo AS LookupNo
        FROM p11_IntakeForm i JOIN p11_SampleRouting r ON r.SampleNo = i.SampleNo
       WHERE i.UniqueInstanceNo = vNo AND r.Deleted = 0 AND r.CurrentStatus = 1
       ORDER BY r.SortOrder, r.SampleRoutingNo LIMIT 100000) x;
  ELSEIF `Option` = 'GetQRTeams' THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT t.TeamName AS LookupTitle, t.TeamNo AS LookupNo
        FROM p11_SampleRoutingTeam rt JOIN p11_Team t ON t.TeamNo = rt.TeamNo
       WHERE rt.SampleRoutingNo = IFNULL(NULLIF(SampleRoutingNo, ''), 0) AND t.Deleted = 0 AND t.CurrentStatus = 1
       ORDER BY t.TeamName, t.TeamNo LIMIT 100000) x;
  ELSEIF `Option` = 'GetAuditors' THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT DISTINCT u.UserName AS LookupTitle, u.UserNo AS LookupNo
        FROM p11_TeamMember m JOIN sam_User u ON u.UserNo = m.UserNo
       WHERE m.TeamNo = IFNULL(NULLIF(QRTeamNo, ''), 0) AND m.Deleted = 0 AND m.CurrentStatus = 1
       ORDER BY u.UserName, u.UserNo LIMIT 100000) x;
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_IntakeForm i SET i.SampleRoutingNo = IFNULL(NULLIF(SampleRoutingNo, ''), 0), i.QRTeamNo = IFNULL(NULLIF(QRTeamNo, ''), 0),
           i.AuditorNo = IFNULL(NULLIF(AuditorNo, ''), 0), i.UpdatedBy = IFNULL(NULLIF(UserNo, ''), 0), i.UpdatedDate = NOW()
     WHERE i.UniqueInstanceNo = vNo;
  END IF;
END //

DELIMITER ;
