USE smart;
DELIMITER //

-- Evaluation setup changes. OptionNo 1: categories, 2: questions. Transaction I adds (Title, SampleGroupNo, NATypeNo),
-- U renames/updates UniqueNo, D removes UniqueNo: a question only when no form uses it, returning True or False.
CREATE PROCEDURE sam2_EvaluationSetup(IN `Transaction` VARCHAR(2), IN OptionNo VARCHAR(10), IN UniqueNo VARCHAR(20), IN Title VARCHAR(500),
  IN SampleGroupNo VARCHAR(20), IN NATypeNo VARCHAR(20))
BEGIN
  IF OptionNo = '1' THEN
    IF `Transaction` = 'I' THEN
      INSERT INTO sam_EvaluationGroup (GroupName) VALUES (Title);
    ELSEIF `Transaction` = 'U' THEN
      UPDATE sam_EvaluationGroup g SET g.GroupName = Title WHERE g.GroupNo = UniqueNo;
    ELSEIF `Transaction` = 'D' THEN
      UPDATE sam_EvaluationGroup g SET g.Deleted = 1 WHERE g.GroupNo = UniqueNo;
    END IF;
  ELSEIF OptionNo = '2' THEN
    IF `Transaction` = 'I' THEN
      INSERT INTO sam_EvaluationQuestion (QuestionName, SampleGroupNo, NATypeNo) VALUES (Title, SampleGroupNo, NATypeNo);
    ELSEIF `Transaction` = 'U' THEN
      UPDATE sam_EvaluationQuestion q SET q.QuestionName = Title, q.SampleGroupNo = SampleGroupNo, q.NATypeNo = NATypeNo WHERE q.QuestionNo = UniqueNo;
    ELSEIF `Transaction` = 'D' THEN
      IF EXISTS (SELECT 1 FROM sam_EvaluationFormDetail d WHERE d.QuestionNo = UniqueNo) THEN
        SELECT 'False' AS Result;
      ELSE
        UPDATE sam_EvaluationQuestion q SET q.Deleted = 1 WHERE q.QuestionNo = UniqueNo;
        SELECT 'True' AS Result;
      END IF;
    END IF;
  END IF;
END //

DELIMITER ;
