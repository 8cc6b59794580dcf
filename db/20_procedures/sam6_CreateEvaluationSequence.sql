USE smart;
DELIMITER //

-- uc_EvaluationForm_PTO Start: a new evaluation of the session on the form; the session is under way. Returns its number.
CREATE PROCEDURE sam6_CreateEvaluationSequence(IN SessionNo VARCHAR(20), IN FormNo VARCHAR(20))
BEGIN
  INSERT INTO sam_Evaluation (SessionNo, FormNo) VALUES (SessionNo, FormNo);
  SELECT LAST_INSERT_ID() INTO @i11_EvaluationNo;
  UPDATE sam_Session e SET e.SessionStarted = IFNULL(e.SessionStarted, NOW()), e.SessionStatusNo = IF(e.SessionStatusNo = 0, 1, e.SessionStatusNo)
   WHERE e.SessionNo = SessionNo;
  SELECT @i11_EvaluationNo AS EvaluationNo;
END //

DELIMITER ;
