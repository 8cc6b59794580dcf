USE smart;
DELIMITER //

-- Evaluation setup lists, filtered by Search (blank: all). OptionNo 1: the categories; 2: the questions with their sample group and N/A type.
CREATE PROCEDURE sam2_EvaluationGroupList(IN Search VARCHAR(200), IN OptionNo VARCHAR(10))
BEGIN
  IF OptionNo = '2' THEN
    SELECT q.QuestionNo, q.QuestionName, q.SampleGroupNo, q.NATypeNo, g.LookupTitle AS SampleGroup, n.LookupTitle AS NAType
      FROM sam_EvaluationQuestion q
      LEFT JOIN sam_System_CodeList g ON g.LookUpCategory = 'QuestionSampleGroup' AND g.LookupValue = CAST(q.SampleGroupNo AS CHAR)
      LEFT JOIN sam_System_CodeList n ON n.LookUpCategory = 'NAType' AND n.LookupValue = CAST(q.NATypeNo AS CHAR)
     WHERE q.Deleted = 0 AND q.QuestionName LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%')
     ORDER BY q.QuestionName;
  ELSE
    SELECT g.GroupNo, g.GroupName FROM sam_EvaluationGroup g
     WHERE g.Deleted = 0 AND g.GroupName LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%')
     ORDER BY g.GroupName;
  END IF;
END //

DELIMITER ;
