USE smart;
DELIMITER //

-- Buddy groups (teams) of a sample group, their auditors and their samples. Options:
--   1 teams by SampleGroupNo, TeamTypeNo and OfficeNo (-1 = every office); 2 one team (TeamNo);
--   5 add a team, 13 change one (TeamNo; LookUpTitle, Description, Status);
--   9 a team's auditors with CurrentStatus (1 active, 0 inactive, 2 all); 4 add one, 6 remove one,
--   7 set one's CurrentStatus; 10 a team's samples with CurrentStatus; 16 samples named like
--   SampleTitle not yet in the team; 18 add a sample, 19 set its CurrentStatus, 20 remove it.
--   11 a sample's active buddy groups (SampleNo); 3 a team's active members (SampleSetup).
--   22 the active teams of an office (OfficeNo 0 = all) as a list, '-- All --' (0) first; 8 the teams
--   a user (UserNo) belongs to (UserSetup).
CREATE PROCEDURE sam6_BuddyGroup(IN `Option` VARCHAR(10), IN TeamNo VARCHAR(20), IN UserNo VARCHAR(20),
  IN CurrentStatus VARCHAR(10), IN LoginID VARCHAR(50), IN TeamTypeNo VARCHAR(20), IN OfficeNo VARCHAR(20),
  IN SampleGroupNo VARCHAR(20), IN SampleNo VARCHAR(20), IN SampleTitle VARCHAR(150), IN LookUpTitle VARCHAR(150),
  IN Description VARCHAR(500), IN Status INT)
BEGIN
  IF `Option` = '1' THEN
    SELECT t.TeamNo AS LookUpNo, t.TeamTitle AS LookUpTitle, o.LookupTitle AS Office, t.Description,
           (SELECT COUNT(*) FROM sam_BuddyGroupMember m WHERE m.TeamNo = t.TeamNo AND m.CurrentStatus = 1) AS Members
      FROM sam_BuddyGroup t LEFT JOIN sam_System_CodeList o ON o.LookUpNo = t.OfficeNo
     WHERE t.SampleGroupNo = SampleGroupNo AND t.TeamTypeNo = TeamTypeNo AND (OfficeNo = '-1' OR t.OfficeNo = OfficeNo)
     ORDER BY t.TeamTitle;
  ELSEIF `Option` = '2' THEN
    SELECT t.TeamNo AS LookUpNo, t.TeamTitle AS LookUpTitle, o.LookupTitle AS Office, t.Description, t.Status
      FROM sam_BuddyGroup t LEFT JOIN sam_System_CodeList o ON o.LookUpNo = t.OfficeNo WHERE t.TeamNo = TeamNo;
  ELSEIF `Option` = '5' THEN
    INSERT INTO sam_BuddyGroup (TeamTitle, TeamTypeNo, OfficeNo, SampleGroupNo, Description, Status)
    VALUES (LookUpTitle, IFNULL(NULLIF(TeamTypeNo, ''), 3), IFNULL(NULLIF(OfficeNo, ''), 0), IFNULL(NULLIF(SampleGroupNo, ''), 0),
            Description, IFNULL(Status, 1));
  ELSEIF `Option` = '13' THEN
    UPDATE sam_BuddyGroup t SET t.TeamTitle = LookUpTitle, t.Description = Description, t.Status = IFNULL(Status, t.Status)
     WHERE t.TeamNo = TeamNo;
  ELSEIF `Option` = '9' THEN
    SELECT u.UserNo, u.UserName, u.NTID, m.CurrentStatus + 0 AS CurrentStatus
      FROM sam_BuddyGroupMember m JOIN sam_User u ON u.UserNo = m.UserNo
     WHERE m.TeamNo = TeamNo AND (CurrentStatus = '2' OR m.CurrentStatus = CurrentStatus)
     ORDER BY u.UserName;
  ELSEIF `Option` = '4' THEN
    INSERT INTO sam_BuddyGroupMember (TeamNo, UserNo, CurrentStatus, LoginID) VALUES (TeamNo, UserNo, 1, LoginID)
      ON DUPLICATE KEY UPDATE CurrentStatus = 1, LoginID = VALUES(LoginID), DateAssigned = NOW();
  ELSEIF `Option` = '6' THEN
    DELETE FROM sam_BuddyGroupMember WHERE sam_BuddyGroupMember.TeamNo = TeamNo AND sam_BuddyGroupMember.UserNo = UserNo;
  ELSEIF `Option` = '7' THEN
    UPDATE sam_BuddyGroupMember m SET m.CurrentStatus = CurrentStatus, m.LoginID = LoginID
     WHERE m.TeamNo = TeamNo AND m.UserNo = UserNo;
  ELSEIF `Option` = '10' THEN
    SELECT s.SampleNo AS LookUpNo, s.SampleName AS LookUpTitle, b.CurrentStatus + 0 AS CurrentStatus
      FROM sam_BuddyGroupSample b JOIN sam_Sample s ON s.SampleNo = b.SampleNo
     WHERE b.TeamNo = TeamNo AND (CurrentStatus = '2' OR b.CurrentStatus = CurrentStatus)
     ORDER BY s.SampleName;
  ELSEIF `Option` = '16' THEN
    SELECT s.SampleNo, s.SampleName FROM sam_Sample s
     WHERE s.Status = 1 AND s.SampleName LIKE CONCAT('%', TRIM(SampleTitle), '%')
       AND NOT EXISTS (SELECT 1 FROM sam_BuddyGroupSample b WHERE b.TeamNo = TeamNo AND b.SampleNo = s.SampleNo)
     ORDER BY s.SampleName;
  ELSEIF `Option` = '18' THEN
    INSERT IGNORE INTO sam_BuddyGroupSample (TeamNo, SampleNo, CurrentStatus) VALUES (TeamNo, SampleNo, 1);
  ELSEIF `Option` = '19' THEN
    UPDATE sam_BuddyGroupSample b SET b.CurrentStatus = CurrentStatus WHERE b.TeamNo = TeamNo AND b.SampleNo = SampleNo;
  ELSEIF `Option` = '22' THEN
    SELECT 0 AS LookupNo, '-- All --' AS LookupTitle, 0 AS s
    UNION ALL
    SELECT t.TeamNo, t.TeamTitle, 1 FROM sam_BuddyGroup t
     WHERE t.Status = 1 AND (IFNULL(OfficeNo, '0') IN ('0', '') OR t.OfficeNo = OfficeNo)
     ORDER BY s, LookupTitle;
  ELSEIF `Option` = '8' THEN
    SELECT t.TeamNo, t.TeamTitle AS Team, o.LookupTitle AS Office, IF(m.CurrentStatus = 1, 'Active', 'Inactive') AS Status
      FROM sam_BuddyGroupMember m
      JOIN sam_BuddyGroup t ON t.TeamNo = m.TeamNo
      LEFT JOIN sam_System_CodeList o ON o.LookUpCategory = 'Office' AND o.LookUpNo = t.OfficeNo
     WHERE m.UserNo = UserNo
     ORDER BY t.TeamTitle;
  ELSEIF `Option` = '11' THEN
    SELECT t.TeamNo, t.TeamTitle AS TeamName,
           (SELECT COUNT(*) FROM sam_BuddyGroupMember m WHERE m.TeamNo = t.TeamNo AND m.CurrentStatus = 1) AS Members
      FROM sam_BuddyGroupSample b JOIN sam_BuddyGroup t ON t.TeamNo = b.TeamNo
     WHERE b.SampleNo = SampleNo AND b.CurrentStatus = 1 AND t.Status = 1
     ORDER BY t.TeamTitle;
  ELSEIF `Option` = '3' THEN
    SELECT u.UserNo, u.UserName, u.NTID
      FROM sam_BuddyGroupMember m JOIN sam_User u ON u.UserNo = m.UserNo
     WHERE m.TeamNo = TeamNo AND m.CurrentStatus = 1 ORDER BY u.UserName;
  ELSEIF `Option` = '20' THEN
    DELETE FROM sam_BuddyGroupSample WHERE sam_BuddyGroupSample.TeamNo = TeamNo AND sam_BuddyGroupSample.SampleNo = SampleNo;
  END IF;
END //

DELIMITER ;
