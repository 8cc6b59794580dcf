USE smart;
DELIMITER //

-- The active entries of the code-list category Attribute ("tNPS", "BusinessOwner", ...; also
-- "Attribute", the list of those categories), after a prompt with LookUpNo 0.
CREATE PROCEDURE sam5_AttributeDropDown(IN Attribute VARCHAR(100))
BEGIN
  SELECT x.LookUpNo, x.LookupTitle
    FROM (SELECT 0 AS LookUpNo, '-- Select --' AS LookupTitle, 0 AS k, 0 AS SortOrder
          UNION ALL
          SELECT c.LookUpNo, c.LookupTitle, 1, c.SortOrder
            FROM sam_System_CodeList c
           WHERE c.LookUpCategory = Attribute AND c.Status = 1 AND c.Deleted = 0) x
   ORDER BY x.k, x.SortOrder, x.LookupTitle;
END //

DELIMITER ;
