USE smart;
DELIMITER //

-- Sample rule headers (sample_ruleheader.aspx, SampleRuleHeader.aspx). OptionNo: 1 list; 2 one
-- header; 3 update; 4 add; 5 delete it with its master lines and sample links. A blank title adds
-- nothing and leaves the title as it was.
CREATE PROCEDURE sam6_Sample_RuleHeader(IN OptionNo INT, IN RuleHeaderNo INT, IN RuleHeaderTitle VARCHAR(150),
  IN Description VARCHAR(500), IN Status TINYINT)
BEGIN
  IF OptionNo = 1 THEN
    SELECT h.RuleHeaderNo, h.RuleHeaderTitle, h.Description, h.Status FROM sam_Sample_RuleHeader h ORDER BY h.RuleHeaderTitle;
  ELSEIF OptionNo = 2 THEN
    SELECT h.RuleHeaderNo, h.RuleHeaderTitle, h.Description, h.Status FROM sam_Sample_RuleHeader h WHERE h.RuleHeaderNo = RuleHeaderNo;
  ELSEIF OptionNo = 3 THEN
    UPDATE sam_Sample_RuleHeader h
       SET h.RuleHeaderTitle = IFNULL(NULLIF(TRIM(RuleHeaderTitle), ''), h.RuleHeaderTitle), h.Description = Description,
           h.Status = IFNULL(Status, h.Status)
     WHERE h.RuleHeaderNo = RuleHeaderNo;
  ELSEIF OptionNo = 4 THEN
    INSERT INTO sam_Sample_RuleHeader (RuleHeaderTitle, Description, Status)
      SELECT TRIM(RuleHeaderTitle), Description, IFNULL(Status, 1) FROM DUAL WHERE IFNULL(TRIM(RuleHeaderTitle), '') <> '';
  ELSEIF OptionNo = 5 THEN
    DELETE FROM sam_Sample_RuleLine_Master WHERE sam_Sample_RuleLine_Master.RuleHeaderNo = RuleHeaderNo;
    DELETE FROM sam_Sample_RuleSampleLine WHERE sam_Sample_RuleSampleLine.RuleHeaderNo = RuleHeaderNo;
    DELETE FROM sam_Sample_RuleHeader WHERE sam_Sample_RuleHeader.RuleHeaderNo = RuleHeaderNo;
  END IF;
END //

DELIMITER ;
