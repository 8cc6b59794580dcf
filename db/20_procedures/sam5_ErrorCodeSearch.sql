USE smart;
DELIMITER //

-- EvaluationQuestion: error codes whose code (OptionNo 1) or description (otherwise) holds Search.
CREATE PROCEDURE sam5_ErrorCodeSearch(IN Search VARCHAR(200), IN OptionNo VARCHAR(10))
BEGIN
  SELECT e.ErrorCode, e.ErrorDetail AS ErrorDescription, e.BusinessOwnerNo, e.ErrorCategoryNo FROM sam_ErrorCode e
   WHERE e.Removed = 0 AND IF(OptionNo = '1', e.ErrorCode, e.ErrorDetail) LIKE CONCAT('%', TRIM(Search), '%')
   ORDER BY e.ErrorCode;
END //

DELIMITER ;
