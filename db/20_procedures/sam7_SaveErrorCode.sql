USE smart;
DELIMITER //

-- Removed error codes. Options: D lists them; R restores the code ErrorCode.
CREATE PROCEDURE sam7_SaveErrorCode(IN `Option` VARCHAR(10), IN ErrorCode INT)
BEGIN
  IF `Option` = 'D' THEN
    SELECT e.ErrorCode, e.ErrorDetail, c.LookupTitle AS ErrorCategory, t.LookupTitle AS tNPS,
           g.LookupTitle AS CategoryGrouping, b.LookupTitle AS BusinessOwner
        FROM sam_ErrorCode e
      LEFT JOIN sam_System_CodeList c ON c.LookUpNo = e.ErrorCategoryNo
      LEFT JOIN sam_System_CodeList t ON t.LookUpNo = e.tNPSNo
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = e.CategoryGroupNo
      LEFT JOIN sam_System_CodeList b ON b.LookUpNo = e.BusinessOwnerNo
       WHERE e.Removed = 1
       ORDER BY e.ErrorCode;
  ELSEIF `Option` = 'R' THEN
    UPDATE sam_ErrorCode SET Removed = 0 WHERE sam_ErrorCode.ErrorCode = ErrorCode;
  END IF;
END //

DELIMITER ;
