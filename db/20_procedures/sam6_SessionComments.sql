USE smart;
DELIMITER //

-- The notes of evaluation session SessionNo (uc_EvaluationReview_PTO: SessionNotes); for an audited
-- call UniqueCallNo (the call-audit dashboards, Transaction A) its checklist comments.
CREATE PROCEDURE sam6_SessionComments(IN SessionNo VARCHAR(20), IN UniqueCallNo INT, IN `Transaction` VARCHAR(10))
BEGIN
  IF UniqueCallNo IS NOT NULL THEN
    SELECT IFNULL(c.Comments, '') AS Comments FROM Audit_CallRecord c WHERE c.UniqueCallNo = UniqueCallNo;
  ELSE
    SELECT IFNULL(e.SessionNotes, '') AS SessionNotes FROM sam_Session e WHERE e.SessionNo = SessionNo;
  END IF;
END //

DELIMITER ;
