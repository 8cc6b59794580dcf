USE smart;
DELIMITER //

-- The tNPS values of the error codes (not removed) of an error category, after a prompt
-- with LookUpNo 0; 0 (or none) means any.
CREATE PROCEDURE sam5_GetTNPSList(IN ErrorCategoryNo INT)
BEGIN
  SELECT x.LookUpNo, x.LookupTitle
    FROM (SELECT 0 AS LookUpNo, '-- Select tNPS --' AS LookupTitle, 0 AS k
          UNION ALL
          SELECT DISTINCT l.LookUpNo, l.LookupTitle, 1
            FROM sam_ErrorCode e
            JOIN sam_System_CodeList l ON l.LookUpNo = e.tNPSNo
           WHERE e.Removed = 0
             AND (IFNULL(ErrorCategoryNo, 0) = 0 OR e.ErrorCategoryNo = ErrorCategoryNo)) x
   ORDER BY x.k, x.LookupTitle;
END //

DELIMITER ;
