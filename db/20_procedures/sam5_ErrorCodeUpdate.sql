USE smart;
DELIMITER //

-- The error codes (not removed) of the error category with this title; any other title (the
-- prompt "-- Select Category --") lists every code.
CREATE PROCEDURE sam5_ErrorCodeUpdate(IN Category VARCHAR(255))
BEGIN
  SELECT e.ErrorCode, e.ErrorDetail, c.LookupTitle AS ErrorCategory, t.LookupTitle AS tNPS,
           g.LookupTitle AS CategoryGrouping, b.LookupTitle AS BusinessOwner
      FROM sam_ErrorCode e
      LEFT JOIN sam_System_CodeList c ON c.LookUpNo = e.ErrorCategoryNo
      LEFT JOIN sam_System_CodeList t ON t.LookUpNo = e.tNPSNo
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = e.CategoryGroupNo
      LEFT JOIN sam_System_CodeList b ON b.LookUpNo = e.BusinessOwnerNo
     WHERE e.Removed = 0
       AND (c.LookupTitle = Category OR NOT EXISTS (SELECT 1 FROM sam_System_CodeList x
             WHERE x.LookUpCategory = 'ErrorCategory' AND x.Deleted = 0 AND x.LookupTitle = Category))
     ORDER BY e.ErrorCode;
END //

DELIMITER ;
