USE smart;
DELIMITER //

-- Audit_Dashboard's error codes. Option 1: the errors of question QuestionNo of call UniqueCallNo
-- with the latest answer (Response: Agree, Disagree, Uphold, Remove or empty); 2: one error
-- UniqueErrorNo in detail, with the latest answer's letter, comments and removal reason (0: none);
-- 6: '1' when every error of call UniqueCallNo has an answer, else '0'.
CREATE PROCEDURE sam6_SessionErrorHeader(IN `Option` VARCHAR(10), IN UniqueCallNo INT, IN QuestionNo INT,
  IN UniqueErrorNo INT, IN StageNo INT)
BEGIN
  IF `Option` = '1' THEN
    SELECT e.ErrorNo AS UniqueErrorNo, IFNULL(e.ErrorCode, '') AS ErrorCode, ec.ErrorDetail, e.DeductPoint,
           IFNULL((SELECT CASE b.Response WHEN 'A' THEN 'Agree' WHEN 'D' THEN 'Disagree' WHEN 'U' THEN 'Uphold'
                                          WHEN 'R' THEN 'Remove' WHEN 'H' THEN 'Hold' ELSE '' END
                     FROM Audit_Rebuttal b WHERE b.ErrorNo = e.ErrorNo ORDER BY b.RebuttalNo DESC LIMIT 1), '') AS Response
      FROM Audit_CallError e
      LEFT JOIN sam_ErrorCode ec ON ec.ErrorCode = e.ErrorCode
     WHERE e.UniqueCallNo = UniqueCallNo AND e.QuestionNo = QuestionNo AND e.Removed = 0
     ORDER BY e.ErrorNo;
  ELSEIF `Option` = '2' THEN
    SELECT e.ErrorNo AS UniqueErrorNo, IFNULL(e.ErrorCode, '') AS ErrorCode, ec.ErrorDetail, q.QuestionName,
           e.DeductPoint, e.Comments AS AuditorComments, s.SOPTitle, e.SOPStep, IFNULL(e.GroupNo, 0) AS OptionGroupNo,
           IFNULL(b.Response, '') AS Response, IFNULL(b.Comments, '') AS Comments, IFNULL(b.RemovalReasonNo, 0) AS RemovalReasonNo
      FROM Audit_CallError e
      LEFT JOIN sam_ErrorCode ec ON ec.ErrorCode = e.ErrorCode
      LEFT JOIN sam_EvaluationQuestion q ON q.QuestionNo = e.QuestionNo
      LEFT JOIN sam_SOPList s ON s.UniqueNo = e.SOPNo
      LEFT JOIN Audit_Rebuttal b ON b.RebuttalNo = (SELECT MAX(b2.RebuttalNo) FROM Audit_Rebuttal b2 WHERE b2.ErrorNo = e.ErrorNo)
     WHERE e.ErrorNo = UniqueErrorNo;
  ELSEIF `Option` = '6' THEN
    SELECT IF(EXISTS (SELECT 1 FROM Audit_CallError e WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0
                 AND NOT EXISTS (SELECT 1 FROM Audit_Rebuttal b WHERE b.ErrorNo = e.ErrorNo)), '0', '1') AS IsReady;
  END IF;
END //

DELIMITER ;
