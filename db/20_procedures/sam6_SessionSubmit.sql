USE smart;
DELIMITER //

-- uc_EvaluationReview_PTO Submit: stores the session notes and marks the session submitted (status 3).
CREATE PROCEDURE sam6_SessionSubmit(IN SessionNo VARCHAR(20), IN SessionNotes TEXT, IN UserNo VARCHAR(20))
BEGIN
  UPDATE sam_Session e SET e.SessionNotes = SessionNotes, e.SessionStatusNo = 3, e.Completed = 1,
         e.SubmittedBy = NULLIF(UserNo, ''), e.SubmittedDate = NOW()
   WHERE e.SessionNo = SessionNo;
END //

DELIMITER ;
