USE smart;
DELIMITER //

-- Audit_Dashboard: Option 1 the questions of call UniqueCallNo that have errors (QuestionNo,
-- QuestionName, GroupNo, Errors), as sam6_AuditDashboard option 1.
CREATE PROCEDURE sam6_GetData(IN UniqueCallNo INT, IN `Option` VARCHAR(10))
BEGIN
  IF `Option` = '1' THEN
    SELECT q.QuestionNo, q.QuestionName, e.GroupNo, COUNT(*) AS Errors
      FROM Audit_CallError e
      JOIN sam_EvaluationQuestion q ON q.QuestionNo = e.QuestionNo
     WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0
     GROUP BY q.QuestionNo, q.QuestionName, e.GroupNo
     ORDER BY e.GroupNo, q.QuestionNo;
  END IF;
END //

DELIMITER ;
