USE smart;
DELIMITER //

-- Call-audit dashboard. Option 1: the questions of call UniqueCallNo that have errors
-- (QuestionNo, QuestionName, GroupNo, Errors).
CREATE PROCEDURE sam6_AuditDashboard(IN `Option` VARCHAR(10), IN UniqueCallNo INT)
BEGIN
  IF `Option` = '1' THEN
    SELECT q.QuestionNo, q.QuestionName, q.GroupNo, COUNT(*) AS Errors
      FROM Audit_CallError e
      JOIN sam_EvaluationQuestion q ON q.QuestionNo = e.QuestionNo
     WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0
     GROUP BY q.QuestionNo, q.QuestionName, q.GroupNo, q.SortOrder
     ORDER BY q.GroupNo, q.SortOrder, q.QuestionNo;
  END IF;
END //

DELIMITER ;
