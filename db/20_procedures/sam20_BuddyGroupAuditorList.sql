USE smart;
DELIMITER //

-- Auditors per active buddy group: OptionNo 1 counts current members, 2 every member on record.
CREATE PROCEDURE sam20_BuddyGroupAuditorList(IN OptionNo VARCHAR(10))
BEGIN
  SELECT t.TeamTitle AS BuddyGroup,
         (SELECT COUNT(*) FROM sam_BuddyGroupMember m WHERE m.TeamNo = t.TeamNo AND (OptionNo = '2' OR m.CurrentStatus = 1)) AS Auditors
    FROM sam_BuddyGroup t
   WHERE t.Status = 1 AND OptionNo IN ('1', '2')
   ORDER BY t.TeamTitle;
END //

DELIMITER ;
