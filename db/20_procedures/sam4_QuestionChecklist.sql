USE smart;
DELIMITER //

-- EvaluationQuestion: the checklist of a question (Option 1).
CREATE PROCEDURE sam4_QuestionChecklist(IN QuestionNo VARCHAR(20), IN `Option` VARCHAR(10))
BEGIN
  SELECT c.ChecklistText AS Checklist FROM sam_QuestionChecklist c WHERE c.QuestionNo = QuestionNo ORDER BY c.SortOrder, c.ChecklistNo;
END //

DELIMITER ;
