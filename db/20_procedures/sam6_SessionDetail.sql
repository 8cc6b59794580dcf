USE smart;
DELIMITER //

-- uc_EvaluationForm_PTO: minutes since the session's first evaluation started.
CREATE PROCEDURE sam6_SessionDetail(IN SessionNo VARCHAR(20))
BEGIN
  SELECT e.SessionNo, TIMESTAMPDIFF(MINUTE, IFNULL(e.SessionStarted, NOW()), NOW()) AS Elapsed
    FROM sam_Session e WHERE e.SessionNo = SessionNo;
END //

DELIMITER ;
