USE smart;
DELIMITER //

-- A sample's rule lines (Sample_RuleLine.aspx, SampleRuleLine.aspx). OptionNo: 1 the lines of
-- SampleNo (every sample's when none); none or 2 one line; 3 update; 4 add to SampleNo; 5 delete.
-- A blank rule line adds nothing and leaves the line as it was.
CREATE PROCEDURE sam7_SampleRuleLine(IN OptionNo INT, IN UniqueNo VARCHAR(20), IN SampleNo INT, IN RuleLine VARCHAR(1000),
  IN SortOrder VARCHAR(20), IN Status TINYINT)
BEGIN
  IF OptionNo = 1 OR IFNULL(OptionNo, 2) = 2 THEN
    SELECT l.UniqueNo, l.SampleNo, s.SampleName, l.RuleLine, l.SortOrder, l.Status
      FROM sam_SampleRuleLine l LEFT JOIN sam_Sample s ON s.SampleNo = l.SampleNo
     WHERE (OptionNo = 1 AND (SampleNo IS NULL OR l.SampleNo = SampleNo)) OR (IFNULL(OptionNo, 2) = 2 AND l.UniqueNo = NULLIF(UniqueNo, ''))
     ORDER BY s.SampleName, l.SortOrder, l.UniqueNo;
  ELSEIF OptionNo = 3 THEN
    UPDATE sam_SampleRuleLine l
       SET l.RuleLine = IFNULL(NULLIF(TRIM(RuleLine), ''), l.RuleLine), l.SortOrder = IFNULL(NULLIF(SortOrder, ''), 0), l.Status = IFNULL(Status, l.Status)
     WHERE l.UniqueNo = UniqueNo;
  ELSEIF OptionNo = 4 THEN
    INSERT INTO sam_SampleRuleLine (SampleNo, RuleLine, SortOrder, Status)
      SELECT s.SampleNo, TRIM(RuleLine), IFNULL(NULLIF(SortOrder, ''), 0), IFNULL(Status, 1) FROM sam_Sample s
       WHERE s.SampleNo = SampleNo AND IFNULL(TRIM(RuleLine), '') <> '';
  ELSEIF OptionNo = 5 THEN
    DELETE FROM sam_SampleRuleLine WHERE sam_SampleRuleLine.UniqueNo = UniqueNo;
  END IF;
END //

DELIMITER ;
