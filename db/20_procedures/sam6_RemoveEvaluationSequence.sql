USE smart;
DELIMITER //

-- uc_EvaluationForm_PTO Cancel: removes an evaluation that was not completed, with its scoring.
CREATE PROCEDURE sam6_RemoveEvaluationSequence(IN EvaluationNo VARCHAR(20), IN SessionNo VARCHAR(20))
BEGIN
  DELETE s FROM sam_EvaluationScore s JOIN sam_Evaluation v ON v.EvaluationNo = s.EvaluationNo
   WHERE v.EvaluationNo = EvaluationNo AND v.SessionNo = SessionNo AND v.Completed = 0;
  DELETE FROM sam_Evaluation WHERE sam_Evaluation.EvaluationNo = EvaluationNo AND sam_Evaluation.SessionNo = SessionNo AND sam_Evaluation.Completed = 0;
END //

DELIMITER ;
