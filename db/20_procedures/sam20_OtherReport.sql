USE smart;
DELIMITER //

-- Lists of the other reports. OptionNo 9: the sample groups (LookupNo is the group's number).
CREATE PROCEDURE sam20_OtherReport(IN OptionNo VARCHAR(10))
BEGIN
  IF OptionNo = '9' THEN
    SELECT IFNULL(g.LookupValue, g.LookUpNo) AS LookupNo, g.LookupTitle
      FROM sam_System_CodeList g
     WHERE g.LookUpCategory = 'SampleGroup' AND g.Status = 1 AND g.Deleted = 0
     ORDER BY g.SortOrder, g.LookUpNo;
  END IF;
END //

DELIMITER ;
