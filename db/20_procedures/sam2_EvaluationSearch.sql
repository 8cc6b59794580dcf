USE smart;
DELIMITER //

-- EvaluationFormSetup: category lines (OptionNo 1) or question lines (2) of other forms whose title holds Search.
CREATE PROCEDURE sam2_EvaluationSearch(IN FormNo VARCHAR(20), IN OptionNo VARCHAR(10), IN Search VARCHAR(200))
BEGIN
  SELECT d.UniqueNo AS UniqueID, d.FormNo, f.FormName, IF(d.QuestionNo = 0, g.GroupName, q.QuestionName) AS Title
    FROM sam_EvaluationFormDetail d
    JOIN sam_EvaluationForm f ON f.FormNo = d.FormNo JOIN sam_EvaluationGroup g ON g.GroupNo = d.GroupNo
    LEFT JOIN sam_EvaluationQuestion q ON q.QuestionNo = d.QuestionNo
   WHERE d.FormNo <> FormNo AND d.Deleted = 0 AND f.Deleted = 0 AND (d.QuestionNo = 0) = (OptionNo = '1')
     AND IF(d.QuestionNo = 0, g.GroupName, q.QuestionName) LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%')
   ORDER BY f.FormName, Title;
END //

DELIMITER ;
