USE smart;
DELIMITER //

-- EvaluationQuestion: the error codes of a business owner and error category.
CREATE PROCEDURE sam5_ErrorCodeByBusinessOwerByErrorCategory(IN BusinessOwnerNo VARCHAR(20), IN ErrorCategoryNo VARCHAR(20))
BEGIN
  SELECT e.ErrorCode, e.ErrorDetail AS ErrorDescription, e.BusinessOwnerNo, e.ErrorCategoryNo FROM sam_ErrorCode e
   WHERE e.BusinessOwnerNo = BusinessOwnerNo AND e.ErrorCategoryNo = ErrorCategoryNo AND e.Removed = 0
   ORDER BY e.ErrorCode;
END //

DELIMITER ;
