USE smart;
DELIMITER //

-- Evaluation setup. OptionNo 1: the form lines that use the question of line QuestionNo (EvaluationFormSetup);
-- 2: the questions of category GroupNo on any form; 3: the forms using the category (LookupNo, LookupTitle);
-- 4: the questions of the category on form FormNo; 5: the forms using question QuestionNo.
CREATE PROCEDURE sam2_EvaluationQuestionList(IN QuestionNo VARCHAR(20), IN GroupNo VARCHAR(20), IN FormNo VARCHAR(20), IN OptionNo VARCHAR(10))
BEGIN
  IF OptionNo = '1' THEN
    SELECT f.FormNo, f.FormName, g.GroupName
      FROM sam_EvaluationFormDetail d JOIN sam_EvaluationFormDetail x ON x.QuestionNo = d.QuestionNo AND x.Deleted = 0
      JOIN sam_EvaluationForm f ON f.FormNo = x.FormNo JOIN sam_EvaluationGroup g ON g.GroupNo = x.GroupNo
     WHERE d.UniqueNo = QuestionNo AND d.QuestionNo <> 0
     ORDER BY f.FormName;
  ELSEIF OptionNo = '3' THEN
    SELECT DISTINCT f.FormNo AS LookupNo, f.FormName AS LookupTitle
      FROM sam_EvaluationFormDetail d JOIN sam_EvaluationForm f ON f.FormNo = d.FormNo
     WHERE d.GroupNo = GroupNo AND d.Deleted = 0
     ORDER BY f.FormName;
  ELSEIF OptionNo = '5' THEN
    SELECT f.FormNo, f.FormName, g.GroupName
      FROM sam_EvaluationFormDetail d JOIN sam_EvaluationForm f ON f.FormNo = d.FormNo JOIN sam_EvaluationGroup g ON g.GroupNo = d.GroupNo
     WHERE d.QuestionNo = QuestionNo AND d.Deleted = 0
     ORDER BY f.FormName;
  ELSE
    SELECT DISTINCT q.QuestionNo, q.QuestionName
      FROM sam_EvaluationFormDetail d JOIN sam_EvaluationQuestion q ON q.QuestionNo = d.QuestionNo
     WHERE d.GroupNo = GroupNo AND d.Deleted = 0 AND (OptionNo <> '4' OR d.FormNo = FormNo)
     ORDER BY q.QuestionName;
  END IF;
END //

DELIMITER ;
