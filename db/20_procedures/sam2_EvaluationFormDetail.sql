USE smart;
DELIMITER //

-- EvaluationFormSetup: the lines of form FormNo (OptionNo 2), the active ones (Deleted 0) or the removed ones (1):
-- each category line (QuestionNo 0) followed by its questions; UniqueQuestionNo is the line's own number.
CREATE PROCEDURE sam2_EvaluationFormDetail(IN FormNo VARCHAR(20), IN Deleted VARCHAR(5), IN OptionNo VARCHAR(10))
BEGIN
  SELECT d.QuestionNo, IF(d.QuestionNo = 0, g.GroupName, q.QuestionName) AS Title, d.Score AS QuestionScore, d.Excluded + 0 AS Excluded,
         h.Score AS GroupScore, d.SortOrderNo, d.GroupNo, d.UniqueNo, d.UniqueNo AS UniqueQuestionNo, g.GroupName,
         IF(d.QuestionNo = 0, g.GroupName, q.QuestionName) AS QuestionName,
         (SELECT IFNULL(SUM(t.Score), 0) FROM sam_EvaluationFormDetail t WHERE t.FormNo = d.FormNo AND t.QuestionNo = 0 AND t.Deleted = 0 AND t.Excluded = 0) AS TotalScore
    FROM sam_EvaluationFormDetail d
    JOIN sam_EvaluationGroup g ON g.GroupNo = d.GroupNo
    LEFT JOIN sam_EvaluationQuestion q ON q.QuestionNo = d.QuestionNo
    LEFT JOIN sam_EvaluationFormDetail h ON h.FormNo = d.FormNo AND h.GroupNo = d.GroupNo AND h.QuestionNo = 0
   WHERE d.FormNo = FormNo AND d.Deleted = IF(Deleted = '1', 1, 0)
   ORDER BY IFNULL(h.SortOrderNo, 0), d.GroupNo, IF(d.QuestionNo = 0, 0, 1), d.SortOrderNo, d.UniqueNo;
END //

DELIMITER ;
