USE smart;
DELIMITER //

-- p11 teams (p11_Setup_Team.aspx).
--   Select (SampleNo, TeamClassificationNo, CurrentStatus): the sample's teams with their member count.
--   SelectDV (TeamNo) / Insert (team columns, UserNo) / Update (TeamNo, team columns, Deleted, UserNo).
--   ActiveMemberCount (TeamNo): how many active members the team has.
CREATE PROCEDURE p11_Update_Team(
  IN `Option` VARCHAR(30), IN TeamNo INT, IN TeamName VARCHAR(255), IN SampleNo VARCHAR(20), IN SampleGroupNo INT,
  IN TeamClassificationNo INT, IN VendorNo INT, IN LocationNo INT, IN SiteNo VARCHAR(20), IN CurrentStatus VARCHAR(10),
  IN Deleted VARCHAR(10), IN UserNo INT)
BEGIN
  IF `Option` = 'Select' THEN
    SELECT t.TeamNo, t.TeamName, c.LookupTitle AS TeamClassification,
           (SELECT COUNT(*) FROM p11_TeamMember m WHERE m.TeamNo = t.TeamNo AND m.Deleted = 0 AND m.CurrentStatus = 1) AS MemberCount
      FROM p11_Team t
      LEFT JOIN p11_Codelist c ON c.LookupCategory = 'TeamClassification' AND c.LookupNo = t.TeamClassificationNo
     WHERE t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND t.Deleted = 0
       AND (IFNULL(TeamClassificationNo, 0) = 0 OR t.TeamClassificationNo = TeamClassificationNo)
       AND t.CurrentStatus = IFNULL(NULLIF(CurrentStatus, ''), 1)
     ORDER BY t.TeamName;
  ELSEIF `Option` = 'SelectDV' THEN
    SELECT t.TeamNo, t.TeamName, t.SampleNo, s.SampleTitle, s.SampleGroupNo, g.LookupTitle AS SampleGroup,
           t.TeamClassificationNo, c.LookupTitle AS TeamClassification, t.VendorNo, v.LookupTitle AS Vendor,
           t.LocationNo, l.LookupTitle AS Location, t.SiteNo, si.LookupTitle AS Site, t.CurrentStatus, t.Deleted
      FROM p11_Team t
      LEFT JOIN p11_Sample s ON s.SampleNo = t.SampleNo
      LEFT JOIN p11_Codelist g ON g.LookupCategory = 'Sample Group' AND g.LookupNo = s.SampleGroupNo
      LEFT JOIN p11_Codelist c ON c.LookupCategory = 'TeamClassification' AND c.LookupNo = t.TeamClassificationNo
      LEFT JOIN p11_Codelist v ON v.LookupCategory = 'Vendor' AND v.LookupNo = t.VendorNo
      LEFT JOIN p11_Codelist l ON l.LookupCategory = 'Location' AND l.LookupNo = t.LocationNo
      LEFT JOIN p11_Codelist si ON si.LookupCategory = 'Site' AND si.LookupNo = t.SiteNo
     WHERE t.TeamNo = TeamNo;
  ELSEIF `Option` = 'ActiveMemberCount' THEN
    SELECT COUNT(*) FROM p11_TeamMember m WHERE m.TeamNo = TeamNo AND m.Deleted = 0 AND m.CurrentStatus = 1;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_Team (TeamName, SampleNo, TeamClassificationNo, VendorNo, LocationNo, SiteNo, UpdatedBy, UpdatedDate)
    VALUES (TeamName, IFNULL(NULLIF(SampleNo, ''), 0), IFNULL(TeamClassificationNo, 0), IFNULL(VendorNo, 0), IFNULL(LocationNo, 0),
            IFNULL(NULLIF(SiteNo, ''), 0), UserNo, NOW());
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_Team t SET t.TeamName = TeamName, t.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0),
      t.TeamClassificationNo = IFNULL(TeamClassificationNo, 0), t.VendorNo = IFNULL(VendorNo, 0), t.LocationNo = IFNULL(LocationNo, 0),
      t.SiteNo = IFNULL(NULLIF(SiteNo, ''), 0), t.Deleted = IF(Deleted IN ('1', 'True', 'true'), 1, 0), t.UpdatedBy = UserNo, t.UpdatedDate = NOW()
     WHERE t.TeamNo = TeamNo;
  END IF;
END //

DELIMITER ;
