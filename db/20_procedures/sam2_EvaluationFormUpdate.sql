USE smart;
DELIMITER //

-- EvaluationFormSetup. Transaction NewForm: adds form FormName; CopyForm: adds it with the active lines of FormNo;
-- RemoveForm / RestoreForm: deactivates / activates form FormNo; RestoreQuestion: restores line UniqueNo;
-- ChangeCategory: moves line UniqueNo to category NewGroupNo (0: none chosen, unchanged);
-- ChangeQuestionSortOrder / ChangeGroupSortOrder: moves line UniqueNo one place up among its question / category lines.
CREATE PROCEDURE sam2_EvaluationFormUpdate(IN FormNo VARCHAR(20), IN FormName VARCHAR(200), IN UniqueNo VARCHAR(20), IN QuestionNo VARCHAR(20),
  IN GroupNo VARCHAR(20), IN `Transaction` VARCHAR(50), IN NewGroupNo VARCHAR(20), IN TopQuestion VARCHAR(20))
BEGIN
  DECLARE vNew INT;
  DECLARE vForm INT;
  DECLARE vGroup INT;
  DECLARE vQuestion INT;
  DECLARE vSort INT;
  DECLARE vPrev INT;
  IF `Transaction` IN ('NewForm', 'CopyForm') THEN
    INSERT INTO sam_EvaluationForm (FormName) VALUES (FormName);
    SET vNew = LAST_INSERT_ID();
    IF `Transaction` = 'CopyForm' THEN
      INSERT INTO sam_EvaluationFormDetail (FormNo, GroupNo, QuestionNo, Score, SortOrderNo, Excluded)
      SELECT vNew, d.GroupNo, d.QuestionNo, d.Score, d.SortOrderNo, d.Excluded FROM sam_EvaluationFormDetail d
       WHERE d.FormNo = FormNo AND d.Deleted = 0 ORDER BY d.UniqueNo;
    END IF;
  ELSEIF `Transaction` = 'RemoveForm' THEN
    UPDATE sam_EvaluationForm f SET f.Deleted = 1 WHERE f.FormNo = FormNo;
  ELSEIF `Transaction` = 'RestoreForm' THEN
    UPDATE sam_EvaluationForm f SET f.Deleted = 0 WHERE f.FormNo = FormNo;
  ELSEIF `Transaction` = 'RestoreQuestion' THEN
    UPDATE sam_EvaluationFormDetail d SET d.Deleted = 0 WHERE d.UniqueNo = UniqueNo;
  ELSEIF `Transaction` = 'ChangeCategory' AND IFNULL(NewGroupNo, '0') NOT IN ('0', '') THEN
    UPDATE sam_EvaluationFormDetail d SET d.GroupNo = NewGroupNo WHERE d.UniqueNo = UniqueNo AND d.QuestionNo <> 0;
  ELSEIF `Transaction` IN ('ChangeQuestionSortOrder', 'ChangeGroupSortOrder') THEN
    SELECT d.FormNo, d.GroupNo, d.QuestionNo, d.SortOrderNo INTO vForm, vGroup, vQuestion, vSort
      FROM sam_EvaluationFormDetail d WHERE d.UniqueNo = UniqueNo;
    SELECT p.UniqueNo INTO vPrev FROM sam_EvaluationFormDetail p
     WHERE p.FormNo = vForm AND p.Deleted = 0 AND p.SortOrderNo < vSort
       AND ((vQuestion = 0 AND p.QuestionNo = 0) OR (vQuestion <> 0 AND p.QuestionNo <> 0 AND p.GroupNo = vGroup))
     ORDER BY p.SortOrderNo DESC LIMIT 1;
    IF vPrev IS NOT NULL THEN
      UPDATE sam_EvaluationFormDetail d SET d.SortOrderNo = vSort WHERE d.UniqueNo = vPrev;
      UPDATE sam_EvaluationFormDetail d SET d.SortOrderNo = vSort - 1 WHERE d.UniqueNo = UniqueNo;
    END IF;
  END IF;
END //

DELIMITER ;
