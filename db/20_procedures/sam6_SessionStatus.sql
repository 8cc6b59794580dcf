USE smart;
DELIMITER //

-- Evaluation_RealTime_PTO: a session's status number or its evaluation form number (OptionString); a session scheduled
-- without a form is scored on the first active form.
CREATE PROCEDURE sam6_SessionStatus(IN SessionNo VARCHAR(20), IN OptionString VARCHAR(50))
BEGIN
  SELECT CASE WHEN OptionString = 'EvaluationFormNo' THEN IFNULL(e.EvaluationFormNo, (SELECT IFNULL(MIN(f.FormNo), 0) FROM sam_EvaluationForm f WHERE f.Deleted = 0)) ELSE e.SessionStatusNo END AS Result
    FROM sam_Session e WHERE e.SessionNo = SessionNo;
END //

DELIMITER ;
