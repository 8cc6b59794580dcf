USE smart;
DELIMITER //

-- The user comments on audit error UniqueErrorNo; without it, those on the errors of question
-- QuestionNo of call UniqueCallNo. Oldest first.
CREATE PROCEDURE sam6_AuditComments(IN UniqueErrorNo INT, IN UniqueCallNo INT, IN QuestionNo INT)
BEGIN
  SELECT c.CommentNo, c.UniqueErrorNo, u.UserName, c.Comments, c.DateEntered
    FROM Audit_ErrorComment c
    JOIN Audit_CallError e ON e.ErrorNo = c.UniqueErrorNo
    LEFT JOIN sam_User u ON u.UserNo = c.UserNo
   WHERE (UniqueErrorNo IS NOT NULL AND c.UniqueErrorNo = UniqueErrorNo)
      OR (UniqueErrorNo IS NULL AND e.UniqueCallNo = UniqueCallNo AND e.QuestionNo = QuestionNo)
   ORDER BY c.DateEntered, c.CommentNo;
END //

DELIMITER ;
