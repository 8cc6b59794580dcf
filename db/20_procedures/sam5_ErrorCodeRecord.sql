USE smart;
DELIMITER //

-- One error code, for the detail view of ErrorCode.aspx. Options: S reads it; I adds one and
-- returns its number in NewErrorCode; U changes it; X removes it (it moves to the removed list).
CREATE PROCEDURE sam5_ErrorCodeRecord(IN `Option` VARCHAR(10), IN ErrorCode INT, IN ErrorDetail VARCHAR(1000),
  IN ErrorCategoryNo INT, IN tNPSNo INT, IN CategoryGroupNo INT, IN BusinessOwnerNo INT, OUT NewErrorCode INT)
BEGIN
  IF `Option` = 'S' THEN
    SELECT e.ErrorCode, e.ErrorDetail, e.ErrorCategoryNo, e.tNPSNo, e.CategoryGroupNo, e.BusinessOwnerNo,
           c.LookupTitle AS ErrorCategory, t.LookupTitle AS tNPS, g.LookupTitle AS CategoryGrouping,
           b.LookupTitle AS BusinessOwner, e.Removed
      FROM sam_ErrorCode e
      LEFT JOIN sam_System_CodeList c ON c.LookUpNo = e.ErrorCategoryNo
      LEFT JOIN sam_System_CodeList t ON t.LookUpNo = e.tNPSNo
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = e.CategoryGroupNo
      LEFT JOIN sam_System_CodeList b ON b.LookUpNo = e.BusinessOwnerNo
     WHERE e.ErrorCode = ErrorCode;
  ELSEIF `Option` = 'I' THEN
    INSERT INTO sam_ErrorCode (ErrorDetail, ErrorCategoryNo, tNPSNo, CategoryGroupNo, BusinessOwnerNo)
    VALUES (IFNULL(ErrorDetail, ''), IFNULL(ErrorCategoryNo, 0), IFNULL(tNPSNo, 0), IFNULL(CategoryGroupNo, 0),
            IFNULL(BusinessOwnerNo, 0));
    SET NewErrorCode = LAST_INSERT_ID();
  ELSEIF `Option` = 'U' THEN
    UPDATE sam_ErrorCode e
       SET e.ErrorDetail = IFNULL(ErrorDetail, ''), e.ErrorCategoryNo = IFNULL(ErrorCategoryNo, 0),
           e.tNPSNo = IFNULL(tNPSNo, 0), e.CategoryGroupNo = IFNULL(CategoryGroupNo, 0),
           e.BusinessOwnerNo = IFNULL(BusinessOwnerNo, 0)
     WHERE e.ErrorCode = ErrorCode;
  ELSEIF `Option` = 'X' THEN
    UPDATE sam_ErrorCode SET Removed = 1 WHERE sam_ErrorCode.ErrorCode = ErrorCode;
  END IF;
END //

DELIMITER ;
