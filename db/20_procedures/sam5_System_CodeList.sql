USE smart;
DELIMITER //

-- The active entries of a code-list category, as LookupNo/LookupTitle, in their sort order.
-- ReportPeriod entries go by their LookupValue (1 monthly, 2 rolling 3 months, 3 YTD), which the
-- reports compare.
CREATE PROCEDURE sam5_System_CodeList(IN LookupCategory VARCHAR(100))
BEGIN
  IF LookupCategory = 'ReportPeriod' THEN
    SELECT c.LookupValue AS LookupNo, c.LookupTitle, c.LookupValue
      FROM sam_System_CodeList c
     WHERE c.LookUpCategory = LookupCategory AND c.Status = 1 AND c.Deleted = 0
     ORDER BY c.SortOrder, c.LookupTitle;
  ELSE
    SELECT c.LookUpNo AS LookupNo, c.LookupTitle, c.LookupValue
      FROM sam_System_CodeList c
     WHERE c.LookUpCategory = LookupCategory AND c.Status = 1 AND c.Deleted = 0
     ORDER BY c.SortOrder, c.LookupTitle;
  END IF;
END //

DELIMITER ;
