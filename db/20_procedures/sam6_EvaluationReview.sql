USE smart;
DELIMITER //

-- uc_EvaluationReview_PTO: the completed evaluations of a session (Option 1); Option 2: one evaluation's form, session and number.
CREATE PROCEDURE sam6_EvaluationReview(IN SessionNo VARCHAR(20), IN UniqueEvaluationNo VARCHAR(20), IN `Option` VARCHAR(10))
BEGIN
  IF `Option` = '2' THEN
    SELECT v.FormNo, v.SessionNo, v.EvaluationNo FROM sam_Evaluation v WHERE v.EvaluationNo = UniqueEvaluationNo;
  ELSE
    SELECT v.EvaluationNo AS UniqueEvaluationNo, v.EvaluationNo, c.LookupTitle AS CallerType, b.LookupTitle AS LineOfBusiness,
           v.CallTransactionID,
           (SELECT IFNULL(SUM(t.Score), 0) FROM sam_EvaluationFormDetail t WHERE t.FormNo = v.FormNo AND t.QuestionNo = 0 AND t.Deleted = 0 AND t.Excluded = 0)
           - (SELECT IFNULL(SUM(l.DeductPoint), 0) FROM (SELECT s.EvaluationNo, MAX(s.DeductPoint) AS DeductPoint FROM sam_EvaluationScore s GROUP BY s.EvaluationNo, s.`No`) l
               WHERE l.EvaluationNo = v.EvaluationNo) AS Score
      FROM sam_Evaluation v
      LEFT JOIN sam_System_CodeList c ON c.LookUpNo = v.CallerNo LEFT JOIN sam_System_CodeList b ON b.LookUpNo = v.LOBNo
     WHERE v.SessionNo = SessionNo AND v.Completed = 1
     ORDER BY v.EvaluationNo;
  END IF;
END //

DELIMITER ;
