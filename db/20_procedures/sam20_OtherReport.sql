USE smart;
DELIMITER //

-- Lists and figures for the other reports. OptionNo 9: the sample groups (code list SampleGroup)
-- after a heading row.
CREATE PROCEDURE sam20_OtherReport(IN OptionNo VARCHAR(10))
BEGIN
  IF OptionNo = '9' THEN
    SELECT '-- Select Sample Group --' AS LookupTitle, '' AS LookupNo, -1 AS SortOrder, 0 AS SortNo
    UNION ALL
    SELECT c.LookupTitle, c.LookUpNo, c.SortOrder, c.LookUpNo
      FROM sam_System_CodeList c
     WHERE c.LookUpCategory = 'SampleGroup' AND c.Status = 1 AND c.Deleted = 0
     ORDER BY SortOrder, SortNo;
  END IF;
END //

DELIMITER ;
