USE smart;
DELIMITER //

-- The questions of evaluation form FormNo (OptionNo 2), each group led by a row with QuestionNo 0
-- that carries the group's maximum weight; TotalScore is the form's total weight. UniqueNo and
-- OptionGroupNo repeat QuestionNo and GroupNo for Audit_Dashboard; Checklist 0: a scored question.
CREATE PROCEDURE sam6_EvaluationQuestion(IN FormNo INT, IN OptionNo VARCHAR(10))
BEGIN
  DECLARE vTotal DECIMAL(8,2);
  SELECT SUM(q.Weight) INTO vTotal FROM sam_EvaluationQuestion q WHERE q.FormNo = FormNo AND q.Status = 1;
  IF OptionNo = '2' THEN
    SELECT x.TotalScore, x.QuestionNo, x.QuestionName, x.GroupNo, x.Weight, x.Weight AS MaxWeight, '' AS Lost,
           x.QuestionNo AS UniqueNo, x.GroupNo AS OptionGroupNo, 0 AS Checklist, '' AS Deduct
      FROM (SELECT vTotal AS TotalScore, 0 AS QuestionNo, CONCAT('Group ', q.GroupNo) AS QuestionName, q.GroupNo,
                   SUM(q.Weight) AS Weight, 0 AS k, 0 AS SortOrder
              FROM sam_EvaluationQuestion q WHERE q.FormNo = FormNo AND q.Status = 1 GROUP BY q.GroupNo
            UNION ALL
            SELECT vTotal, q.QuestionNo, q.QuestionName, q.GroupNo, q.Weight, 1, q.SortOrder
              FROM sam_EvaluationQuestion q WHERE q.FormNo = FormNo AND q.Status = 1) x
     ORDER BY x.GroupNo, x.k, x.SortOrder, x.QuestionNo;
  END IF;
END //

DELIMITER ;
