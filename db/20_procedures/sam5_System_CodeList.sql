USE smart;
DELIMITER //

-- The active entries of a code-list category, as LookupNo/LookupTitle, in their sort order.
-- LookupNo is the row's LookupValue where it has one (a number the code names, such as sample
-- group "3", the office group of SampleSetup), else its LookUpNo.
CREATE PROCEDURE sam5_System_CodeList(IN LookupCategory VARCHAR(100))
BEGIN
  -- The evaluation lists start with a 0 entry: their pages test index 0 or value 0 as nothing chosen.
  SELECT 0 AS LookupNo, '-- Select --' AS LookupTitle, NULL AS LookupValue
   WHERE LookupCategory IN ('CallerType', 'LineOfBusiness', 'BusinessOwner', 'ErrorCategory')
  UNION ALL
  SELECT * FROM (SELECT IFNULL(c.LookupValue, c.LookUpNo) AS LookupNo, c.LookupTitle, c.LookupValue
    FROM sam_System_CodeList c
   WHERE c.LookUpCategory = LookupCategory AND c.Status = 1 AND c.Deleted = 0
   ORDER BY c.SortOrder, c.LookupTitle) l;
END //

DELIMITER ;
