USE smart;
DELIMITER //

-- SME questions on checklist fields (p11_SME_Confirmation_PopUp, p11_uc_Checklist).
--   Answer (UniqueQANo): the question with the SME's answer, once answered.
--   Insert (SAMUserNo, SMENo, StageNo, Question, TeamNo, UniqueAuditChecklistNo, SMETeamNo, FieldNo): ask.
--   InsertMyAnswer (UniqueQANo, SMENo, Answer): the SME answers (stage 2).
--   ConfirmMyAnswer (UniqueQANo): the auditor confirms the answer (stage 3).
--   OneInstance (UniqueInstanceNo, UniqueAuditChecklistNo): the open questions of the section, by field.
--   Remove (UniqueQANo): withdraw a question.
CREATE PROCEDURE p11_List_SMEQuestion(IN `Option` VARCHAR(30), IN UniqueQANo INT, IN SAMUserNo INT, IN SMENo INT,
  IN StageNo INT, IN Question VARCHAR(4000), IN TeamNo INT, IN UniqueAuditChecklistNo INT, IN SMETeamNo INT,
  IN FieldNo INT, IN UniqueInstanceNo INT, IN Answer VARCHAR(4000))
BEGIN
  IF `Option` = 'Answer' THEN
    SELECT q.UniqueQANo, q.FieldNo, f.Title AS FieldName, IFNULL(t.TeamName, '') AS SMETeam, q.Question, q.Answer,
           IFNULL(u.UserName, '') AS SMEName, q.AnsweredDate
      FROM p11_SMEQuestion q
      LEFT JOIN p11_ChecklistField f ON f.FieldNo = q.FieldNo
      LEFT JOIN p11_Team t ON t.TeamNo = q.SMETeamNo
      LEFT JOIN sam_User u ON u.UserNo = q.SMENo
     WHERE q.UniqueQANo = UniqueQANo AND q.Deleted = 0 AND q.Answer IS NOT NULL;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_SMEQuestion (UniqueAuditChecklistNo, FieldNo, SAMUserNo, TeamNo, SMETeamNo, SMENo, StageNo, Question, CreatedDate)
    VALUES (UniqueAuditChecklistNo, FieldNo, SAMUserNo, IFNULL(TeamNo, 0), IFNULL(SMETeamNo, 0), IFNULL(SMENo, 0), IFNULL(StageNo, 1), Question, NOW());
  ELSEIF `Option` = 'InsertMyAnswer' THEN
    UPDATE p11_SMEQuestion q SET q.Answer = Answer, q.SMENo = IFNULL(SMENo, q.SMENo), q.StageNo = 2, q.AnsweredDate = NOW()
     WHERE q.UniqueQANo = UniqueQANo;
  ELSEIF `Option` = 'ConfirmMyAnswer' THEN
    UPDATE p11_SMEQuestion q SET q.Confirmed = 1, q.StageNo = 3, q.ConfirmedDate = NOW() WHERE q.UniqueQANo = UniqueQANo;
  ELSEIF `Option` = 'OneInstance' THEN
    SELECT q.UniqueQANo, q.FieldNo, q.StageNo, q.Question, q.Answer
      FROM p11_SMEQuestion q JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = q.UniqueAuditChecklistNo
     WHERE a.UniqueInstanceNo = UniqueInstanceNo AND q.UniqueAuditChecklistNo = UniqueAuditChecklistNo
       AND q.Deleted = 0 AND q.Confirmed = 0;
  ELSEIF `Option` = 'Remove' THEN
    UPDATE p11_SMEQuestion q SET q.Deleted = 1 WHERE q.UniqueQANo = UniqueQANo;
  END IF;
END //

DELIMITER ;
