USE smart;
DELIMITER //

-- SME questions on checklist fields (p11_SME_Confirmation_PopUp, p11_uc_Checklist).
--   Answer (UniqueQANo): the question with the SME's answer, once answered.
--   Insert (SAMUserNo, SMENo, StageNo, Question, TeamNo, UniqueAuditChecklistNo, SMETeamNo, FieldNo): ask.
--   InsertMyAnswer (UniqueQANo, SMENo, Answer): the SME answers (stage 2).
--   ConfirmMyAnswer (UniqueQANo): the auditor confirms the answer (stage 3).
--   OneInstance (UniqueInstanceNo, UniqueAuditChecklistNo): the open questions of the section, by field.
--   Remove (UniqueQANo): withdraw a question.
--   MyQuestion / MyAnswer (SAMUserNo, StartDate, EndDate; M/d/yyyy): the open questions sent to the SME
--   (or to a team of theirs, or to nobody in particular), and the SME's answers given in the range
--   (p11_SME_QA_Journal). Journal (UniqueInstanceNo): all questions of a case (p11_QM_Review). InsertMyAnswer from there sends the answer as Question and the SME as SAMUserNo.
CREATE PROCEDURE p11_List_SMEQuestion(IN `Option` VARCHAR(30), IN UniqueQANo INT, IN SAMUserNo INT, IN SMENo INT,
  IN StageNo INT, IN Question VARCHAR(4000), IN TeamNo INT, IN UniqueAuditChecklistNo INT, IN SMETeamNo INT,
  IN FieldNo INT, IN UniqueInstanceNo INT, IN Answer VARCHAR(4000),
  IN StartDate VARCHAR(30), IN EndDate VARCHAR(30))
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
    UPDATE p11_SMEQuestion q SET q.Answer = IFNULL(Answer, Question), q.SMENo = IFNULL(SMENo, IFNULL(SAMUserNo, q.SMENo)), q.StageNo = 2, q.AnsweredDate = NOW()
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
  ELSEIF `Option` = 'Journal' THEN
    SELECT q.UniqueQANo, IFNULL(f.Title, '') AS FieldName, q.Question, q.Answer, IFNULL(u.UserName, '') AS AskedBy,
           IFNULL(sme.UserName, '') AS SMEName, DATE_FORMAT(q.CreatedDate, '%c/%e/%Y') AS CreatedDate,
           DATE_FORMAT(q.AnsweredDate, '%c/%e/%Y') AS AnsweredDate
      FROM p11_SMEQuestion q JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = q.UniqueAuditChecklistNo
      LEFT JOIN p11_ChecklistField f ON f.FieldNo = q.FieldNo
      LEFT JOIN sam_User u ON u.UserNo = q.SAMUserNo
      LEFT JOIN sam_User sme ON sme.UserNo = q.SMENo
     WHERE a.UniqueInstanceNo = UniqueInstanceNo AND q.Deleted = 0
     ORDER BY q.UniqueQANo;
  ELSEIF `Option` IN ('MyQuestion', 'MyAnswer') THEN
    SELECT q.UniqueQANo, a.UniqueInstanceNo, IFNULL(f.Title, '') AS FieldName, q.Question, q.Answer,
           IFNULL(u.UserName, '') AS AskedBy, DATE_FORMAT(q.CreatedDate, '%c/%e/%Y') AS CreatedDate,
           DATE_FORMAT(q.AnsweredDate, '%c/%e/%Y') AS AnsweredDate
      FROM p11_SMEQuestion q JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = q.UniqueAuditChecklistNo
      LEFT JOIN p11_ChecklistField f ON f.FieldNo = q.FieldNo
      LEFT JOIN sam_User u ON u.UserNo = q.SAMUserNo
     WHERE q.Deleted = 0
       AND ((`Option` = 'MyQuestion' AND q.Answer IS NULL
             AND (q.SMENo = SAMUserNo OR (q.SMENo = 0 AND (q.SMETeamNo = 0 OR q.SMETeamNo IN
                  (SELECT m.TeamNo FROM p11_TeamMember m WHERE m.UserNo = SAMUserNo AND m.Deleted = 0)))))
         OR (`Option` = 'MyAnswer' AND q.Answer IS NOT NULL AND q.SMENo = SAMUserNo
             AND DATE(q.AnsweredDate) BETWEEN STR_TO_DATE(StartDate, '%c/%e/%Y') AND STR_TO_DATE(EndDate, '%c/%e/%Y')))
     ORDER BY q.UniqueQANo;
  END IF;
END //

DELIMITER ;
