USE smart;
DELIMITER //

-- Master rule lines (ruleline_master.aspx). OptionNo: 1 list; 2 one line; 3 update.
CREATE PROCEDURE sam6_Sample_RuleLine_Master(IN OptionNo INT, IN RuleLineNo INT, IN RuleHeaderNo INT,
  IN RuleLineTitle VARCHAR(150), IN RuleLine VARCHAR(1000), IN SortOrder INT, IN Status TINYINT)
BEGIN
  IF OptionNo = 1 OR OptionNo = 2 THEN
    SELECT m.RuleLineNo, m.RuleHeaderNo, h.RuleHeaderTitle, m.RuleLineTitle, m.RuleLine, m.SortOrder, m.Status
      FROM sam_Sample_RuleLine_Master m LEFT JOIN sam_Sample_RuleHeader h ON h.RuleHeaderNo = m.RuleHeaderNo
     WHERE OptionNo = 1 OR m.RuleLineNo = RuleLineNo
     ORDER BY h.RuleHeaderTitle, m.SortOrder, m.RuleLineNo;
  ELSEIF OptionNo = 3 THEN
    UPDATE sam_Sample_RuleLine_Master m
       SET m.RuleHeaderNo = IFNULL(RuleHeaderNo, m.RuleHeaderNo), m.RuleLineTitle = IFNULL(NULLIF(TRIM(RuleLineTitle), ''), m.RuleLineTitle),
           m.RuleLine = IFNULL(NULLIF(TRIM(RuleLine), ''), m.RuleLine), m.SortOrder = IFNULL(SortOrder, 0), m.Status = IFNULL(Status, m.Status)
     WHERE m.RuleLineNo = RuleLineNo;
  END IF;
END //

DELIMITER ;
