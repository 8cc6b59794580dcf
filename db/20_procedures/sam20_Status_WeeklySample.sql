USE smart;
DELIMITER //

-- Status of the weekly SOBI samples (active samples of sample type SOBI) for the current week
-- (Monday to Sunday): the weekly size, calls audited, closed and still to do.
CREATE PROCEDURE sam20_Status_WeeklySample()
BEGIN
  DECLARE wk DATE DEFAULT DATE_SUB(CURDATE(), INTERVAL WEEKDAY(CURDATE()) DAY);
  SELECT s.SampleNo, s.SampleName, IFNULL((SELECT MIN(g.LookupTitle) FROM sam_System_CodeList g WHERE g.LookUpCategory = 'SampleGroup'
                 AND s.SampleGroupNo = IFNULL(g.LookupValue, g.LookUpNo)), '') AS SampleGroup,
         DATE_FORMAT(wk, '%Y-%m-%d') AS WeekStart, DATE_FORMAT(DATE_ADD(wk, INTERVAL 6 DAY), '%Y-%m-%d') AS WeekEnd,
         DATE_FORMAT(s.StartDate, '%Y-%m-%d') AS StartDate, DATE_FORMAT(s.EndDate, '%Y-%m-%d') AS EndDate,
         'Active' AS SampleStatus,
         IFNULL(s.SampleSize, 0) AS WeeklySize,
         COUNT(c.UniqueCallNo) AS Audited,
         IFNULL(SUM(c.StageNo = 8), 0) AS Closed,
         GREATEST(IFNULL(s.SampleSize, 0) - IFNULL(SUM(c.StageNo = 8), 0), 0) AS Remaining
    FROM sam_Sample s
    JOIN sam_System_CodeList t ON t.LookUpCategory = 'SampleType' AND t.LookupTitle = 'SOBI'
                               AND s.SampleTypeNo = IFNULL(t.LookupValue, t.LookUpNo)
    LEFT JOIN Audit_CallRecord c ON c.SampleNo = s.SampleNo AND c.CallDate BETWEEN wk AND DATE_ADD(wk, INTERVAL 6 DAY)
   WHERE s.Status = 1 AND s.Deleted = 0
   GROUP BY s.SampleNo, s.SampleName, s.SampleGroupNo, s.StartDate, s.EndDate, s.SampleSize
   ORDER BY s.SampleName, s.SampleNo;
END //

DELIMITER ;
