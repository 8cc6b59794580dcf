USE smart;
DELIMITER //

-- Buddy groups. Options: 11 a sample's buddy groups; 3 a group's members.
CREATE PROCEDURE sam6_BuddyGroup(IN `Option` VARCHAR(10), IN SampleNo INT, IN TeamNo INT, IN LoginID VARCHAR(50))
BEGIN
  IF `Option` = '11' THEN
    SELECT b.TeamNo, b.TeamName, (SELECT COUNT(*) FROM sam_BuddyGroupMember m WHERE m.TeamNo = b.TeamNo) AS Members
      FROM sam_BuddyGroup b WHERE b.SampleNo = SampleNo AND b.Status = 1 ORDER BY b.TeamName;
  ELSEIF `Option` = '3' THEN
    SELECT u.UserNo, u.UserName, u.NTID
      FROM sam_BuddyGroupMember m JOIN sam_User u ON u.UserNo = m.UserNo
     WHERE m.TeamNo = TeamNo ORDER BY u.UserName;
  END IF;
END //

DELIMITER ;
