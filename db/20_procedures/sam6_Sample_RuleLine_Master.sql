USE smart;
DELIMITER //

-- Master rule lines (ruleline_master.aspx). OptionNo: 1 list; 2 one line; 3 update (a blank box keeps
-- its value; a blank sort order is 0).
CREATE PROCEDURE sam6_Sample_RuleLine_Master(IN OptionNo INT, IN RuleLineNo INT, IN RuleHeaderNo VARCHAR(20),
  IN RuleLineTitle VARCHAR(150), IN RuleLine VARCHAR(1000), IN SortOrder VARCHAR(20), IN Status TINYINT)
BEGIN
  IF OptionNo = 1 OR OptionNo = 2 THEN
    SELECT m.RuleLineNo, m.RuleHeaderNo, h.RuleHeaderTitle, m.RuleLineTitle, m.RuleLine, m.SortOrder, m.Status
      FROM sam_Sample_RuleLine_Master m LEFT JOIN sam_Sample_RuleHeader h ON h.RuleHeaderNo = m.RuleHeaderNo
     WHERE OptionNo = 1 OR m.RuleLineNo = RuleLineNo
     ORDER BY h.RuleHeaderTitle, m.SortOrder, m.RuleLineNo;
  ELSEIF OptionNo = 3 THEN
    UPDATE sam_Sample_RuleLine_Master m
       SET m.RuleHeaderNo = IFNULL(NULLIF(RuleHeaderNo, ''), m.RuleHeaderNo), m.RuleLineTitle = IFNULL(NULLIF(TRIM(RuleLineTitle), ''), m.RuleLineTitle),
           m.RuleLine = IFNULL(NULLIF(TRIM(RuleLine), ''), m.RuleLine), m.SortOrder = IFNULL(NULLIF(SortOrder, ''), 0), m.Status = IFNULL(Status, m.Status)
     WHERE m.RuleLineNo = RuleLineNo;
  END IF;
END //

DELIMITER ;
