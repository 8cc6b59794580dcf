USE smart;
DELIMITER //

-- One audited call (CallAuditDetail). OptionNo 1: its header and score row; 2: its error codes;
-- (not removed); 3: the comments on its errors; 4: its session checklist answers.
CREATE PROCEDURE sam20_AuditDetail(IN OptionNo VARCHAR(10), IN UniqueCallNo INT)
BEGIN
  IF OptionNo = '1' THEN
    SELECT c.UniqueCallNo, c.CallTransactionID, c.SampleNo, s.SampleName, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth,
           ct.LookupTitle AS CallerType, ef.FormName AS EvaluationForm, c.CallDuration, c.CallTimeStamp,
           lob.LookupTitle AS LOB, IF(c.ErrorAttributes = 1, 'Error Attributes', 'Error Codes') AS AuditType,
           c.DateEntered, c.DateClosed, c.Score, a.UserName AS Advocate, au.UserName AS Auditor,
           su.UserName AS Supervisor, c.Comments
      FROM Audit_CallRecord c
      LEFT JOIN sam_Sample s ON s.SampleNo = c.SampleNo
      LEFT JOIN sam_System_CodeList ct ON ct.LookUpNo = c.CallerNo
      LEFT JOIN sam_EvaluationForm ef ON ef.FormNo = c.EvaluationFormNo
      LEFT JOIN sam_System_CodeList lob ON lob.LookUpNo = c.LOBNo
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
      LEFT JOIN sam_User au ON au.UserNo = c.AuditorNo
      LEFT JOIN sam_SupervisorGroup g ON g.SupervisorGroupNo = c.SupervisorGroupNo
      LEFT JOIN sam_User su ON su.UserNo = g.SupervisorNo
     WHERE c.UniqueCallNo = UniqueCallNo;
  ELSEIF OptionNo = '2' THEN
    SELECT e.ErrorCode, ec.ErrorDetail, q.QuestionName, e.DeductPoint, e.Comments
      FROM Audit_CallError e
      LEFT JOIN sam_ErrorCode ec ON ec.ErrorCode = e.ErrorCode
      LEFT JOIN sam_EvaluationQuestion q ON q.QuestionNo = e.QuestionNo
     WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0
     ORDER BY e.GroupNo, e.QuestionNo, e.ErrorNo;
  ELSEIF OptionNo = '3' THEN
    SELECT u.UserName, c.Comments, c.DateEntered
      FROM Audit_ErrorComment c
      JOIN Audit_CallError e ON e.ErrorNo = c.UniqueErrorNo
      LEFT JOIN sam_User u ON u.UserNo = c.UserNo
     WHERE e.UniqueCallNo = UniqueCallNo
     ORDER BY c.DateEntered, c.CommentNo;
  ELSEIF OptionNo = '4' THEN
    SELECT l.LookupTitle AS CheckList, IF(k.CheckListValue = 1, 'Yes', 'No') AS Answer
      FROM Audit_SessionCheckList k
      JOIN sam_System_CodeList l ON l.LookUpNo = k.CheckListNo
     WHERE k.UniqueCallNo = UniqueCallNo
     ORDER BY l.SortOrder, l.LookUpNo;
  END IF;
END //

DELIMITER ;
