USE smart;
DELIMITER //

-- uc_EvaluationReview_PTO: the session's notes.
CREATE PROCEDURE sam6_SessionComments(IN SessionNo VARCHAR(20))
BEGIN
  SELECT IFNULL(e.SessionNotes, '') AS SessionNotes FROM sam_Session e WHERE e.SessionNo = SessionNo;
END //

DELIMITER ;
