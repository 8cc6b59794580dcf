USE smart;
DELIMITER //

-- The auditor's samples (a placeholder first). OptionNo 1 (or none): active samples not yet scheduled for
-- next week; 2: samples with saved sessions from this week on (ready to view).
CREATE PROCEDURE sam10_List_MySample(IN AuditorNo INT, IN OptionNo INT)
BEGIN
  DECLARE vNext DATE DEFAULT CURDATE() + INTERVAL 7 - WEEKDAY(CURDATE()) DAY;
  SELECT x.LookupNo, x.LookupTitle FROM (
    SELECT '' AS LookupNo, '-- Select a sample --' AS LookupTitle, 0 AS k
    UNION ALL
    SELECT s.SampleNo, s.SampleName, 1 FROM sam_Sample s JOIN sam_Sample_Schedule h ON h.SampleNo = s.SampleNo
     WHERE h.AuditorNo = AuditorNo AND s.Status = 1 AND IFNULL(OptionNo, 1) <> 2
       AND NOT EXISTS (SELECT 1 FROM sam_Session e WHERE e.SampleNo = s.SampleNo AND e.AuditorNo = AuditorNo AND e.Status = 1
                          AND e.SessionDate BETWEEN vNext AND vNext + INTERVAL 6 DAY)
    UNION ALL
    SELECT s.SampleNo, s.SampleName, 1 FROM sam_Sample s JOIN sam_Sample_Schedule h ON h.SampleNo = s.SampleNo
     WHERE h.AuditorNo = AuditorNo AND OptionNo = 2
       AND EXISTS (SELECT 1 FROM sam_Session e WHERE e.SampleNo = s.SampleNo AND e.AuditorNo = AuditorNo AND e.Status = 1
                      AND e.SessionDate >= vNext - INTERVAL 7 DAY)) x
  ORDER BY x.k, x.LookupTitle;
END //

DELIMITER ;
