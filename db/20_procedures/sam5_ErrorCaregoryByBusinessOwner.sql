USE smart;
DELIMITER //

-- EvaluationQuestion: the error categories that hold error codes of a business owner, after a 0 entry.
CREATE PROCEDURE sam5_ErrorCaregoryByBusinessOwner(IN BusinessOwnerNo VARCHAR(20))
BEGIN
  SELECT 0 AS LookupNo, '-- Select --' AS LookupTitle
  UNION ALL
  SELECT * FROM (SELECT c.LookUpNo AS LookupNo, c.LookupTitle FROM sam_System_CodeList c
   WHERE c.LookUpCategory = 'ErrorCategory' AND c.Status = 1 AND c.Deleted = 0
     AND EXISTS (SELECT 1 FROM sam_ErrorCode e WHERE e.ErrorCategoryNo = c.LookUpNo AND e.BusinessOwnerNo = BusinessOwnerNo AND e.Removed = 0)
   ORDER BY c.SortOrder, c.LookupTitle) l;
END //

DELIMITER ;
