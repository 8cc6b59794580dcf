USE smart;
DELIMITER //

-- SampleRuleLine.aspx's sample list: a "-- Select --" entry first, then the active samples.
CREATE PROCEDURE sam7_SampleRuleList()
BEGIN
  SELECT 0 AS LookupNo, '-- Select --' AS LookupTitle
  UNION ALL
  SELECT s.SampleNo, s.SampleName FROM sam_Sample s WHERE s.Status = 1
  ORDER BY LookupNo <> 0, LookupTitle;
END //

DELIMITER ;
