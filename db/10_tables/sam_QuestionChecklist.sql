USE smart;

-- Points to check while scoring a question (EvaluationQuestion's checklist).
CREATE TABLE sam_QuestionChecklist (
  ChecklistNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  QuestionNo INT NOT NULL,
  ChecklistText VARCHAR(500) NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0
) AUTO_INCREMENT = 100000;
