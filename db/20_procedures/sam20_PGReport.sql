USE smart;
DELIMITER //

-- SOBI report. OptionNo 1: the SOBI samples (sample type SOBI; Status 1 only active ones);
-- 2: a sample's summary per report month of ReportYear over ReportPeriod (1 the month, 2 rolling
-- 3 months, 3 year to date, 4 rolling 12 months); 3: its calls of ReportMonth ('yyyy-mm-01');
-- 4 / 5 / 6: the periods, years and months ('yyyy-mm-01'). Trending of a sample from FromMonth to
-- ToMonth ('yyyy-mm-01'): 7 one row per error (IND 1 on a call's first), 8 calls per error,
-- 9 the comments, 10 calls per SOP.
CREATE PROCEDURE sam20_PGReport(IN OptionNo VARCHAR(10), IN SampleNo VARCHAR(20), IN ReportMonth VARCHAR(30),
                                IN ReportYear VARCHAR(10), IN ReportPeriod VARCHAR(5), IN Status VARCHAR(5),
                                IN FromMonth VARCHAR(30), IN ToMonth VARCHAR(30))
BEGIN
  DECLARE f DATE DEFAULT DATE(NULLIF(FromMonth, ''));
  DECLARE t DATE DEFAULT DATE(NULLIF(ToMonth, ''));
  IF OptionNo = '1' THEN
    SELECT s.SampleNo, s.SampleName,
           IFNULL((SELECT MIN(l.LookupTitle) FROM Audit_CallRecord c JOIN sam_System_CodeList l ON l.LookUpNo = c.LineOfBusinessNo
                    WHERE c.SampleNo = s.SampleNo), 'All') AS LOB,
           (SELECT COUNT(*) FROM Audit_CallRecord c WHERE c.SampleNo = s.SampleNo) AS Calls
      FROM sam_Sample s
      JOIN sam_System_CodeList y ON y.LookUpCategory = 'SampleType' AND y.LookupTitle = 'SOBI' AND s.SampleTypeNo = IFNULL(y.LookupValue, y.LookUpNo)
     WHERE s.Deleted = 0 AND (IFNULL(Status, '1') <> '1' OR s.Status = 1)
     ORDER BY s.SampleName, s.SampleNo;
  ELSEIF OptionNo = '2' THEN
    SELECT CASE IFNULL(ReportPeriod, '1') WHEN '2' THEN 'Rolling 3 Months' WHEN '3' THEN 'YTD' WHEN '4' THEN 'Rolling 12 Months' ELSE 'Monthly' END AS Period,
           DATE_FORMAT(fm, '%Y-%m-01') AS FromMonth, DATE_FORMAT(m.ReportMonth, '%Y-%m-01') AS ToMonth,
           COUNT(c.UniqueCallNo) AS Reviewed, IFNULL(SUM(c.ErrorCount = 0), 0) AS Passed, IFNULL(SUM(c.ErrorCount > 0), 0) AS Failed,
           CONCAT(FORMAT(IFNULL(100 * SUM(c.ErrorCount > 0) / COUNT(c.UniqueCallNo), 0), 2), '%') AS ErrorRate,
           CONCAT(FORMAT(IFNULL(AVG(c.Score), 0), 2), '%') AS OverallScore
      FROM (SELECT DISTINCT x.ReportMonth,
                   CASE IFNULL(ReportPeriod, '1') WHEN '2' THEN DATE_SUB(x.ReportMonth, INTERVAL 2 MONTH)
                        WHEN '3' THEN MAKEDATE(YEAR(x.ReportMonth), 1) WHEN '4' THEN DATE_SUB(x.ReportMonth, INTERVAL 11 MONTH)
                        ELSE x.ReportMonth END AS fm
              FROM Audit_CallRecord x WHERE x.SampleNo = SampleNo AND YEAR(x.ReportMonth) = ReportYear) m
      LEFT JOIN Audit_CallRecord c ON c.SampleNo = SampleNo AND c.ReportMonth BETWEEN m.fm AND m.ReportMonth
     GROUP BY m.ReportMonth, m.fm ORDER BY m.ReportMonth;
  ELSEIF OptionNo = '3' THEN
    SELECT c.UniqueCallNo, c.UCK, a.UserName AS Advocate, DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate,
           c.Score AS Score, c.ErrorCount AS Errors
      FROM Audit_CallRecord c LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
     WHERE c.SampleNo = SampleNo AND c.ReportMonth = DATE(ReportMonth) ORDER BY c.CallDate, c.UniqueCallNo;
  ELSEIF OptionNo = '4' THEN
    SELECT '1' AS LookupNo, 'Monthly' AS LookupTitle UNION ALL SELECT '2', 'Rolling 3 Months'
    UNION ALL SELECT '3', 'YTD' UNION ALL SELECT '4', 'Rolling 12 Months';
  ELSEIF OptionNo = '5' THEN
    SELECT DISTINCT YEAR(c.ReportMonth) AS LookupNo, YEAR(c.ReportMonth) AS LookupTitle FROM Audit_CallRecord c ORDER BY LookupNo DESC;
  ELSEIF OptionNo = '6' THEN
    SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS LookupNo, DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS LookupTitle
      FROM Audit_CallRecord c ORDER BY LookupNo DESC;
  ELSEIF OptionNo = '7' THEN
    SELECT IF(n.k = 1, 1, 0) AS IND, c.UCK, DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate, a.UserName AS Advocate,
           q.UserName AS Auditor, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth, s.SampleName AS Sample,
           c.Score AS Score, c.ErrorCount AS Errors, n.k AS ErrorNo, c.ErrorTitle, c.SOPTitle, c.Comment,
           c.StageNo AS Stage, (SELECT l.LookupTitle FROM sam_System_CodeList l WHERE l.LookUpNo = c.LineOfBusinessNo) AS LOB,
           IF(c.Leveraged, 'PG-L', '') AS PGL, DATE_FORMAT(c.ClosedDate, '%Y-%m-%d') AS ClosedDate
      FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
      JOIN (SELECT 1 k UNION SELECT 2 UNION SELECT 3 UNION SELECT 4 UNION SELECT 5) n ON n.k <= c.ErrorCount
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo LEFT JOIN sam_User q ON q.UserNo = c.AuditorNo
     WHERE c.SampleNo = SampleNo AND c.ReportMonth BETWEEN f AND t
     ORDER BY c.CallDate, c.UniqueCallNo, n.k;
  ELSEIF OptionNo = '8' THEN
    SELECT c.ErrorTitle AS Error, COUNT(*) AS Calls, SUM(c.ErrorCount) AS Errors
      FROM Audit_CallRecord c WHERE c.SampleNo = SampleNo AND c.ReportMonth BETWEEN f AND t AND c.ErrorTitle IS NOT NULL
     GROUP BY c.ErrorTitle ORDER BY Calls DESC, c.ErrorTitle;
  ELSEIF OptionNo = '9' THEN
    SELECT c.UCK, DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate, a.UserName AS Advocate, c.Comment
      FROM Audit_CallRecord c LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
     WHERE c.SampleNo = SampleNo AND c.ReportMonth BETWEEN f AND t AND c.Comment IS NOT NULL
     ORDER BY c.CallDate, c.UniqueCallNo;
  ELSEIF OptionNo = '10' THEN
    SELECT c.SOPTitle AS SOP, COUNT(*) AS Calls
      FROM Audit_CallRecord c WHERE c.SampleNo = SampleNo AND c.ReportMonth BETWEEN f AND t AND c.SOPTitle IS NOT NULL
     GROUP BY c.SOPTitle ORDER BY Calls DESC, c.SOPTitle;
  END IF;
END //

DELIMITER ;
