USE smart;
DELIMITER //

-- SampleRuleLine.aspx's sample list: a "-- Select --" entry first, then the active samples.
CREATE PROCEDURE sam7_SampleRuleList()
BEGIN
  SELECT 0 AS LookupNo, '-- Select --' AS LookupTitle
  UNION ALL
  SELECT LookupNo, LookupTitle FROM (SELECT s.SampleNo AS LookupNo, s.SampleName AS LookupTitle FROM sam_Sample s
                                      WHERE s.Status = 1 ORDER BY s.SampleName LIMIT 100000) x;
END //

DELIMITER ;
