USE smart;
DELIMITER //

-- The Category Grouping values of the error codes (not removed) of an error category and tNPS,
-- after a prompt with LookUpNo 0; 0 (or none) means any.
CREATE PROCEDURE sam5_GetCategoryGroupingList(IN ErrorCategoryNo INT, IN tNPSNo INT)
BEGIN
  SELECT x.LookUpNo, x.LookupTitle
    FROM (SELECT 0 AS LookUpNo, '-- Select Category Grouping --' AS LookupTitle, 0 AS k
          UNION ALL
          SELECT DISTINCT l.LookUpNo, l.LookupTitle, 1
            FROM sam_ErrorCode e
            JOIN sam_System_CodeList l ON l.LookUpNo = e.CategoryGroupNo
           WHERE e.Removed = 0
             AND (IFNULL(ErrorCategoryNo, 0) = 0 OR e.ErrorCategoryNo = ErrorCategoryNo)
             AND (IFNULL(tNPSNo, 0) = 0 OR e.tNPSNo = tNPSNo)) x
   ORDER BY x.k, x.LookupTitle;
END //

DELIMITER ;
