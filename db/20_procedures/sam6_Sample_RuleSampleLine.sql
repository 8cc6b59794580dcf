USE smart;
DELIMITER //

-- The rule headers each sample uses (Sample_RuleSampleLine.aspx). OptionNo: 1 list; 2 one link; 3 update
-- (a blank box keeps its value; a blank sort order is 0).
CREATE PROCEDURE sam6_Sample_RuleSampleLine(IN OptionNo INT, IN UniqueNo INT, IN SampleNo VARCHAR(20), IN RuleHeaderNo VARCHAR(20),
  IN SortOrder VARCHAR(20), IN Status TINYINT)
BEGIN
  IF OptionNo = 1 OR OptionNo = 2 THEN
    SELECT l.UniqueNo, l.SampleNo, s.SampleName, l.RuleHeaderNo, h.RuleHeaderTitle, l.SortOrder, l.Status
      FROM sam_Sample_RuleSampleLine l
      LEFT JOIN sam_Sample s ON s.SampleNo = l.SampleNo
      LEFT JOIN sam_Sample_RuleHeader h ON h.RuleHeaderNo = l.RuleHeaderNo
     WHERE OptionNo = 1 OR l.UniqueNo = UniqueNo
     ORDER BY s.SampleName, l.SortOrder, l.UniqueNo;
  ELSEIF OptionNo = 3 THEN
    UPDATE sam_Sample_RuleSampleLine l
       SET l.SampleNo = IFNULL(NULLIF(SampleNo, ''), l.SampleNo), l.RuleHeaderNo = IFNULL(NULLIF(RuleHeaderNo, ''), l.RuleHeaderNo),
           l.SortOrder = IFNULL(NULLIF(SortOrder, ''), 0), l.Status = IFNULL(Status, l.Status)
     WHERE l.UniqueNo = UniqueNo;
  END IF;
END //

DELIMITER ;
