USE smart;
DELIMITER //

-- PG enterprise report. Option Year: the years of the audited calls; MonthList: the twelve months
-- of ReportYear, newest first (value 'MM/dd/yyyy', as the page's month arithmetic writes them);
-- LOB: '-- All --' (0) and the lines of business. Report: per sample, the calls of the report
-- months FromMonth..ToMonth ('MM/dd/yyyy') and line of business (0 = all): 19 columns, percentages
-- as 'n.nn %'. Month / Quarter: the same calls by month / quarter. Summary: the error rate,
-- overall score and accuracy goal of all those calls, as fractions.
CREATE PROCEDURE Sam20_PG_EnterpriseReport(IN `Option` VARCHAR(20), IN ReportYear VARCHAR(10), IN FromMonth VARCHAR(30),
                                           IN ToMonth VARCHAR(30), IN LineOfBusinessNo VARCHAR(20))
BEGIN
  DECLARE f DATE DEFAULT STR_TO_DATE(FromMonth, '%m/%d/%Y');
  DECLARE t DATE DEFAULT STR_TO_DATE(ToMonth, '%m/%d/%Y');
  IF `Option` = 'Year' THEN
    SELECT DISTINCT YEAR(c.ReportMonth) AS LookupNo, YEAR(c.ReportMonth) AS LookupTitle FROM Audit_CallRecord c ORDER BY LookupNo DESC;
  ELSEIF `Option` = 'MonthList' THEN
    SELECT DATE_FORMAT(d, '%m/%d/%Y') AS LookupNo, DATE_FORMAT(d, '%b %Y') AS LookupTitle
      FROM (SELECT DATE_ADD(MAKEDATE(IFNULL(ReportYear, YEAR(CURDATE())), 1), INTERVAL n MONTH) AS d
              FROM (SELECT 0 n UNION SELECT 1 UNION SELECT 2 UNION SELECT 3 UNION SELECT 4 UNION SELECT 5 UNION SELECT 6
                    UNION SELECT 7 UNION SELECT 8 UNION SELECT 9 UNION SELECT 10 UNION SELECT 11) m) y
     ORDER BY d DESC;
  ELSEIF `Option` = 'LOB' THEN
    SELECT '0' AS LookupNo, '-- All --' AS LookupTitle, 0 AS SortOrder, 0 AS k
    UNION ALL
    SELECT IFNULL(l.LookupValue, l.LookUpNo), l.LookupTitle, l.SortOrder, l.LookUpNo
      FROM sam_System_CodeList l WHERE l.LookUpCategory = 'LineOfBusiness' AND l.Status = 1 AND l.Deleted = 0
     ORDER BY SortOrder, k;
  ELSE
    DROP TEMPORARY TABLE IF EXISTS tmp_PGEnterprise;
    CREATE TEMPORARY TABLE tmp_PGEnterprise AS
      SELECT c.*, s.SampleName, s.SampleGroupNo AS GroupNo, s.SampleTypeNo AS TypeNo, s.SampleSize
        FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
       WHERE c.ReportMonth BETWEEN f AND t
         AND (IFNULL(LineOfBusinessNo, '0') IN ('0', '') OR c.LineOfBusinessNo = LineOfBusinessNo);
    IF `Option` = 'Summary' THEN
      SELECT IFNULL(SUM(p.ErrorCount > 0) / COUNT(*), 0) AS ErrorRate, IFNULL(AVG(p.Score) / 100, 0) AS OverallScore,
             IFNULL(AVG(p.AccuracyGoal) / 100, 0) AS AccuracyGoal
        FROM tmp_PGEnterprise p;
    ELSEIF `Option` IN ('Month', 'Quarter') THEN
      SELECT CASE `Option` WHEN 'Month' THEN DATE_FORMAT(p.ReportMonth, '%b %Y') ELSE CONCAT(YEAR(p.ReportMonth), ' Q', QUARTER(p.ReportMonth)) END AS Period,
             COUNT(*) AS Calls, SUM(p.ErrorCount > 0) AS CallsWithErrors,
             CONCAT(FORMAT(100 * SUM(p.ErrorCount > 0) / COUNT(*), 2), ' %') AS ErrorRate,
             CONCAT(FORMAT(IFNULL(AVG(p.Score), 0), 2), ' %') AS OverallScore
        FROM tmp_PGEnterprise p
       GROUP BY 1, CASE `Option` WHEN 'Month' THEN p.ReportMonth ELSE QUARTER(p.ReportMonth) END
       ORDER BY MIN(p.ReportMonth);
    ELSE
      SELECT p.SampleNo, p.SampleName,
             (SELECT MIN(g.LookupTitle) FROM sam_System_CodeList g WHERE g.LookUpCategory = 'SampleGroup' AND p.GroupNo = IFNULL(g.LookupValue, g.LookUpNo)) AS SampleGroup,
             (SELECT MIN(y.LookupTitle) FROM sam_System_CodeList y WHERE y.LookUpCategory = 'SampleType' AND p.TypeNo = IFNULL(y.LookupValue, y.LookUpNo)) AS SampleType,
             COUNT(*) AS Calls, SUM(p.StageNo = 8) AS Closed, SUM(p.StageNo NOT IN (8, 10)) AS Outstanding,
             SUM(p.Leveraged) AS Leveraged, SUM(p.ManualEntry) AS ManualEntry, SUM(p.ErrorCount) AS Errors,
             SUM(p.ErrorCount > 0) AS CallsWithErrors,
             CONCAT(FORMAT(100 * SUM(p.ErrorCount > 0) / COUNT(*), 2), ' %') AS ErrorRate,
             CONCAT(FORMAT(IFNULL(AVG(p.Score), 0), 2), ' %') AS OverallScore,
             CONCAT(FORMAT(AVG(p.AccuracyGoal), 2), ' %') AS AccuracyGoal,
             IFNULL(MIN(p.SampleSize), 0) AS SampleSize, SUM(p.StageNo = 10) AS Skipped, SUM(p.GSPOffice) AS GSPOffice,
             COUNT(DISTINCT p.AdvocateNo) AS Advocates, IFNULL(MIN(p.ErrorTitle), '') AS TopError
        FROM tmp_PGEnterprise p
       GROUP BY p.SampleNo, p.SampleName, p.GroupNo, p.TypeNo
       ORDER BY p.SampleName, p.SampleNo;
    END IF;
    DROP TEMPORARY TABLE tmp_PGEnterprise;
  END IF;
END //

DELIMITER ;
