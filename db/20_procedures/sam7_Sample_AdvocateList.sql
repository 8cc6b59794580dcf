USE smart;
DELIMITER //

-- Sample lists. OptionNo 3 (DynamicCEMRules.aspx): a "-- Select --" entry first, then the active
-- samples whose rules UserNo keeps (sam_Sample_RuleAdvocate).
CREATE PROCEDURE sam7_Sample_AdvocateList(IN UserNo INT, IN OptionNo INT)
BEGIN
  IF OptionNo = 3 THEN
    SELECT 0 AS LookupNo, '-- Select --' AS LookupTitle
    UNION ALL
    SELECT DISTINCT s.SampleNo, s.SampleName
      FROM sam_Sample s JOIN sam_Sample_RuleAdvocate a ON a.SampleNo = s.SampleNo AND a.UserNo = UserNo AND a.Status = 1
     WHERE s.Status = 1
    ORDER BY LookupNo <> 0, LookupTitle;
  END IF;
END //

DELIMITER ;
