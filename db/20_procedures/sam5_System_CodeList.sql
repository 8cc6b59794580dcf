USE smart;
DELIMITER //

-- A code list for a dropdown: LookupNo (the row's LookupValue where it has one, else its LookUpNo)
-- and LookupTitle, after a first "-- All --" row of value 0 that the pages use as "no filter".
CREATE PROCEDURE sam5_System_CodeList(IN LookupCategory VARCHAR(100))
BEGIN
  SELECT '0' AS LookupNo, '-- All --' AS LookupTitle
  UNION ALL
  SELECT x.LookupNo, x.LookupTitle FROM (
    SELECT IFNULL(c.LookupValue, c.LookUpNo) AS LookupNo, c.LookupTitle
      FROM sam_System_CodeList c
     WHERE c.LookUpCategory = LookupCategory AND c.Status = 1 AND c.Deleted = 0
     ORDER BY c.SortOrder, c.LookupTitle LIMIT 1000) x;
END //

DELIMITER ;
