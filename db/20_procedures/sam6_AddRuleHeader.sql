USE smart;
DELIMITER //

-- SampleRuleHeader.aspx, once a header is added: the title and description of the header last
-- picked (none when none was picked). Reads only.
CREATE PROCEDURE sam6_AddRuleHeader(IN RuleHeaderNo VARCHAR(20))
BEGIN
  SELECT h.RuleHeaderTitle, h.Description FROM sam_Sample_RuleHeader h WHERE h.RuleHeaderNo = NULLIF(RuleHeaderNo, '');
END //

DELIMITER ;
