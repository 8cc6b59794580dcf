USE smart;
DELIMITER //

-- The error codes (not removed) matching each criterion given: SearchText (the code or part of
-- its detail), BusinessOwnerNo, tNPSNo, CategoryGroupNo, ErrorCategoryNo. A criterion not sent,
-- empty or 0 does not filter.
CREATE PROCEDURE sam5_ErrorCodeList(IN SearchText VARCHAR(255), IN BusinessOwnerNo INT, IN tNPSNo INT,
  IN CategoryGroupNo INT, IN ErrorCategoryNo INT)
BEGIN
  SELECT e.ErrorCode, e.ErrorDetail, c.LookupTitle AS ErrorCategory, t.LookupTitle AS tNPS,
           g.LookupTitle AS CategoryGrouping, b.LookupTitle AS BusinessOwner
      FROM sam_ErrorCode e
      LEFT JOIN sam_System_CodeList c ON c.LookUpNo = e.ErrorCategoryNo
      LEFT JOIN sam_System_CodeList t ON t.LookUpNo = e.tNPSNo
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = e.CategoryGroupNo
      LEFT JOIN sam_System_CodeList b ON b.LookUpNo = e.BusinessOwnerNo
     WHERE e.Removed = 0
       AND (IFNULL(SearchText, '') = '' OR CAST(e.ErrorCode AS CHAR) = TRIM(SearchText)
            OR e.ErrorDetail LIKE CONCAT('%', TRIM(SearchText), '%'))
       AND (IFNULL(BusinessOwnerNo, 0) = 0 OR e.BusinessOwnerNo = BusinessOwnerNo)
       AND (IFNULL(tNPSNo, 0) = 0 OR e.tNPSNo = tNPSNo)
       AND (IFNULL(CategoryGroupNo, 0) = 0 OR e.CategoryGroupNo = CategoryGroupNo)
       AND (IFNULL(ErrorCategoryNo, 0) = 0 OR e.ErrorCategoryNo = ErrorCategoryNo)
     ORDER BY e.ErrorCode;
END //

DELIMITER ;
