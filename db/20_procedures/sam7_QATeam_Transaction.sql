USE smart;
DELIMITER //

-- QA (buddy) teams and their auditors. Options: 1 the teams; 2 one team (TeamNo); 3 update a team
-- (TeamNo, LookUpTitle, Description, Status); 5 add a team; 9 a team's current auditors;
-- 4 add an auditor (TeamNo, UserNo, AdminNo); 6 remove one.
CREATE PROCEDURE sam7_QATeam_Transaction(IN `Option` VARCHAR(10), IN TeamNo VARCHAR(20), IN UserNo VARCHAR(20),
  IN AdminNo VARCHAR(20), IN LookUpTitle VARCHAR(150), IN Description VARCHAR(500), IN Status INT)
BEGIN
  IF `Option` = '1' THEN
    SELECT t.TeamNo AS LookUpNo, t.TeamTitle AS LookUpTitle, t.Description, t.Status,
           (SELECT COUNT(*) FROM sam_BuddyGroupMember m WHERE m.TeamNo = t.TeamNo AND m.CurrentStatus = 1) AS Members
      FROM sam_BuddyGroup t ORDER BY t.TeamTitle;
  ELSEIF `Option` = '2' THEN
    SELECT t.TeamNo AS LookUpNo, t.TeamTitle AS LookUpTitle, t.Description, t.Status
      FROM sam_BuddyGroup t WHERE t.TeamNo = TeamNo;
  ELSEIF `Option` = '3' THEN
    UPDATE sam_BuddyGroup t SET t.TeamTitle = LookUpTitle, t.Description = Description, t.Status = IFNULL(Status, t.Status),
           t.AdminNo = AdminNo
     WHERE t.TeamNo = TeamNo;
  ELSEIF `Option` = '5' THEN
    INSERT INTO sam_BuddyGroup (TeamTitle, Description, Status, AdminNo) VALUES (LookUpTitle, Description, IFNULL(Status, 1), AdminNo);
  ELSEIF `Option` = '9' THEN
    SELECT u.UserNo, u.UserName, u.NTID, m.DateAssigned
      FROM sam_BuddyGroupMember m JOIN sam_User u ON u.UserNo = m.UserNo
     WHERE m.TeamNo = TeamNo AND m.CurrentStatus = 1 ORDER BY u.UserName;
  ELSEIF `Option` = '4' THEN
    INSERT INTO sam_BuddyGroupMember (TeamNo, UserNo, CurrentStatus, AdminNo) VALUES (TeamNo, UserNo, 1, AdminNo)
      ON DUPLICATE KEY UPDATE CurrentStatus = 1, AdminNo = VALUES(AdminNo), DateAssigned = NOW();
  ELSEIF `Option` = '6' THEN
    DELETE FROM sam_BuddyGroupMember WHERE sam_BuddyGroupMember.TeamNo = TeamNo AND sam_BuddyGroupMember.UserNo = UserNo;
  END IF;
END //

DELIMITER ;
