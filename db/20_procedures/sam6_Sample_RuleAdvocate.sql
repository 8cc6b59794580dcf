USE smart;
DELIMITER //

-- The users who keep each sample's rules (sample_ruleadvocate.aspx). OptionNo: 1 list; 2 one record; 3 update
-- (a blank box keeps its value).
CREATE PROCEDURE sam6_Sample_RuleAdvocate(IN OptionNo INT, IN UniqueNo INT, IN SampleNo VARCHAR(20), IN UserNo VARCHAR(20), IN Status TINYINT)
BEGIN
  IF OptionNo = 1 OR OptionNo = 2 THEN
    SELECT a.UniqueNo, a.SampleNo, s.SampleName, a.UserNo, u.UserName, a.Status
      FROM sam_Sample_RuleAdvocate a
      LEFT JOIN sam_Sample s ON s.SampleNo = a.SampleNo
      LEFT JOIN sam_User u ON u.UserNo = a.UserNo
     WHERE OptionNo = 1 OR a.UniqueNo = UniqueNo
     ORDER BY s.SampleName, u.UserName, a.UniqueNo;
  ELSEIF OptionNo = 3 THEN
    UPDATE sam_Sample_RuleAdvocate a
       SET a.SampleNo = IFNULL(NULLIF(SampleNo, ''), a.SampleNo), a.UserNo = IFNULL(NULLIF(UserNo, ''), a.UserNo), a.Status = IFNULL(Status, a.Status)
     WHERE a.UniqueNo = UniqueNo;
  END IF;
END //

DELIMITER ;
