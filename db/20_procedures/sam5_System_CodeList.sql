USE smart;
DELIMITER //

-- The active entries of a code-list category, as LookupNo/LookupTitle, in their sort order.
CREATE PROCEDURE sam5_System_CodeList(IN LookupCategory VARCHAR(100))
BEGIN
  SELECT c.LookUpNo AS LookupNo, c.LookupTitle, c.LookupValue
    FROM sam_System_CodeList c
   WHERE c.LookUpCategory = LookupCategory AND c.Status = 1 AND c.Deleted = 0
   ORDER BY c.SortOrder, c.LookupTitle;
END //

DELIMITER ;
