USE smart;
DELIMITER //

-- The error codes (not removed) of an error category, tNPS and category grouping; 0 (or none)
-- means any.
CREATE PROCEDURE sam5_ErrorCodeListFilter(IN ErrorCategoryNo INT, IN tNPSNo INT, IN CategoryGroupNo INT)
BEGIN
  SELECT e.ErrorCode, e.ErrorDetail, c.LookupTitle AS ErrorCategory, t.LookupTitle AS tNPS,
           g.LookupTitle AS CategoryGrouping, b.LookupTitle AS BusinessOwner
      FROM sam_ErrorCode e
      LEFT JOIN sam_System_CodeList c ON c.LookUpNo = e.ErrorCategoryNo
      LEFT JOIN sam_System_CodeList t ON t.LookUpNo = e.tNPSNo
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = e.CategoryGroupNo
      LEFT JOIN sam_System_CodeList b ON b.LookUpNo = e.BusinessOwnerNo
     WHERE e.Removed = 0
       AND (IFNULL(ErrorCategoryNo, 0) = 0 OR e.ErrorCategoryNo = ErrorCategoryNo)
       AND (IFNULL(tNPSNo, 0) = 0 OR e.tNPSNo = tNPSNo)
       AND (IFNULL(CategoryGroupNo, 0) = 0 OR e.CategoryGroupNo = CategoryGroupNo)
     ORDER BY e.ErrorCode;
END //

DELIMITER ;
