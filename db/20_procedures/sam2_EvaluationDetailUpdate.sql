USE smart;
DELIMITER //

-- EvaluationFormSetup. Transaction U: saves line QuestionNo (a Category or Question line, Option): its title, points,
-- sort order and exclusion, and the form's internal-audit flag; D: removes the line; I: adds from form FormNoFrom the category
-- line QuestionNo with its questions (Option Category) or the question line QuestionNo into category GroupNo (Option Question).
CREATE PROCEDURE sam2_EvaluationDetailUpdate(IN FormNo VARCHAR(20), IN GroupNo VARCHAR(20), IN QuestionNo VARCHAR(20), IN Title VARCHAR(500),
  IN Score VARCHAR(20), IN `Option` VARCHAR(20), IN SortOrderNo VARCHAR(20), IN Excluded VARCHAR(5), IN `Transaction` VARCHAR(2),
  IN InternlAudit VARCHAR(5), IN FormNoFrom VARCHAR(20))
BEGIN
  DECLARE vGroup INT;
  DECLARE vQuestion INT;
  SELECT d.GroupNo, d.QuestionNo INTO vGroup, vQuestion FROM sam_EvaluationFormDetail d WHERE d.UniqueNo = QuestionNo;
  IF `Transaction` = 'U' THEN
    UPDATE sam_EvaluationFormDetail d
       SET d.Score = IF(Score REGEXP '^[0-9]+$', Score, d.Score), d.SortOrderNo = IF(SortOrderNo REGEXP '^-?[0-9]+$', SortOrderNo, d.SortOrderNo),
           d.Excluded = IF(Excluded = 'True', 1, 0)
     WHERE d.UniqueNo = QuestionNo;
    IF vQuestion = 0 THEN
      UPDATE sam_EvaluationGroup g SET g.GroupName = Title WHERE g.GroupNo = vGroup AND Title <> '';
    ELSE
      UPDATE sam_EvaluationQuestion q SET q.QuestionName = Title WHERE q.QuestionNo = vQuestion AND Title <> '';
    END IF;
    UPDATE sam_EvaluationForm f SET f.InternalAudit = IF(InternlAudit = 'True', 1, 0) WHERE f.FormNo = FormNo;
  ELSEIF `Transaction` = 'D' THEN
    UPDATE sam_EvaluationFormDetail d SET d.Deleted = 1 WHERE d.UniqueNo = QuestionNo;
  ELSEIF `Transaction` = 'I' AND `Option` = 'Category' THEN
    INSERT INTO sam_EvaluationFormDetail (FormNo, GroupNo, QuestionNo, Score, SortOrderNo, Excluded)
    SELECT FormNo, s.GroupNo, s.QuestionNo, s.Score,
           IF(s.QuestionNo = 0, (SELECT IFNULL(MAX(t.SortOrderNo), 0) + 1 FROM sam_EvaluationFormDetail t WHERE t.FormNo = FormNo AND t.QuestionNo = 0), s.SortOrderNo),
           s.Excluded
      FROM sam_EvaluationFormDetail s
     WHERE s.FormNo = FormNoFrom AND s.GroupNo = vGroup AND s.Deleted = 0
       AND NOT EXISTS (SELECT 1 FROM sam_EvaluationFormDetail x WHERE x.FormNo = FormNo AND x.GroupNo = s.GroupNo AND x.QuestionNo = s.QuestionNo AND x.Deleted = 0)
     ORDER BY s.QuestionNo <> 0, s.SortOrderNo;
  ELSEIF `Transaction` = 'I' THEN
    INSERT INTO sam_EvaluationFormDetail (FormNo, GroupNo, QuestionNo, Score, SortOrderNo)
    SELECT FormNo, GroupNo, s.QuestionNo, s.Score,
           (SELECT IFNULL(MAX(t.SortOrderNo), 0) + 1 FROM sam_EvaluationFormDetail t WHERE t.FormNo = FormNo AND t.GroupNo = GroupNo AND t.QuestionNo <> 0)
      FROM sam_EvaluationFormDetail s WHERE s.UniqueNo = QuestionNo AND s.QuestionNo <> 0;
  END IF;
END //

DELIMITER ;
