USE smart;
DELIMITER //

-- Audit_Dashboard's evaluation form. Option 1: per question of call UniqueCallNo with error codes:
-- GroupNo, QuestionNo, DeductPoint, OptionNo, Transaction 'S' (saved), its first UniqueErrorNo, and
-- the call's Score, TotalLost and CallerNo; 2: the error codes on question GroupNo/QuestionNo.
CREATE PROCEDURE sam6_SessionAuditDetail(IN `Option` VARCHAR(10), IN UniqueCallNo INT, IN GroupNo INT, IN QuestionNo INT)
BEGIN
  DECLARE vTotal DECIMAL(8,2);
  DECLARE vLost DECIMAL(8,2);
  IF `Option` = '1' THEN
    SELECT (SELECT IFNULL(SUM(d.Score), 0) FROM sam_EvaluationFormDetail d WHERE d.FormNo = c.EvaluationFormNo AND d.QuestionNo = 0 AND d.Deleted = 0 AND d.Excluded = 0) INTO vTotal FROM Audit_CallRecord c WHERE c.UniqueCallNo = UniqueCallNo;
    SELECT SUM(x.d) INTO vLost FROM (SELECT MAX(e.DeductPoint) AS d FROM Audit_CallError e
     WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0 GROUP BY e.GroupNo, e.QuestionNo) x;
    SELECT e.GroupNo, e.QuestionNo, MAX(e.DeductPoint) AS DeductPoint, 1 AS OptionNo, 'S' AS `Transaction`,
           MIN(e.ErrorNo) AS UniqueErrorNo, GREATEST(IFNULL(vTotal, 0) - IFNULL(vLost, 0), 0) AS Score,
           IFNULL(vLost, 0) AS TotalLost, (SELECT c.CallerNo FROM Audit_CallRecord c WHERE c.UniqueCallNo = UniqueCallNo) AS CallerNo
      FROM Audit_CallError e
     WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0
     GROUP BY e.GroupNo, e.QuestionNo
     ORDER BY e.GroupNo, e.QuestionNo;
  ELSEIF `Option` = '2' THEN
    SELECT e.ErrorCode, e.Comments, ec.BusinessOwnerNo, ec.ErrorCategoryNo, e.SOPNo, e.SOPStep
      FROM Audit_CallError e
      LEFT JOIN sam_ErrorCode ec ON ec.ErrorCode = e.ErrorCode
     WHERE e.UniqueCallNo = UniqueCallNo AND e.GroupNo = GroupNo AND e.QuestionNo = QuestionNo AND e.Removed = 0
     ORDER BY e.ErrorNo;
  END IF;
END //

DELIMITER ;
