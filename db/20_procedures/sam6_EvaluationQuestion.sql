USE smart;
DELIMITER //

-- uc_EvaluationForm_PTO: the lines of a form (OptionNo 2): each category line (QuestionNo 0, Weight = its points)
-- followed by its questions; No is the line's number, TotalScore the form's points (sum of its categories).
CREATE PROCEDURE sam6_EvaluationQuestion(IN FormNo VARCHAR(20), IN OptionNo VARCHAR(10))
BEGIN
  SELECT d.UniqueNo AS `No`, IF(d.QuestionNo = 0, g.GroupName, q.QuestionName) AS QuestionName, d.Score AS Weight,
         d.GroupNo, d.QuestionNo, d.UniqueNo, IFNULL(q.OptionGroupNo, 0) AS OptionGroupNo,
         IF(EXISTS (SELECT 1 FROM sam_QuestionChecklist c WHERE c.QuestionNo = d.QuestionNo AND d.QuestionNo <> 0), 1, 0) AS Checklist,
         (SELECT IFNULL(SUM(t.Score), 0) FROM sam_EvaluationFormDetail t WHERE t.FormNo = d.FormNo AND t.QuestionNo = 0 AND t.Deleted = 0 AND t.Excluded = 0) AS TotalScore
    FROM sam_EvaluationFormDetail d
    JOIN sam_EvaluationGroup g ON g.GroupNo = d.GroupNo
    LEFT JOIN sam_EvaluationQuestion q ON q.QuestionNo = d.QuestionNo
    JOIN sam_EvaluationFormDetail h ON h.FormNo = d.FormNo AND h.GroupNo = d.GroupNo AND h.QuestionNo = 0
   WHERE d.FormNo = FormNo AND d.Deleted = 0 AND d.Excluded = 0
   ORDER BY h.SortOrderNo, h.UniqueNo, IF(d.QuestionNo = 0, 0, 1), d.SortOrderNo, d.UniqueNo;
END //

DELIMITER ;
