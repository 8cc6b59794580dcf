USE smart;
DELIMITER //

-- The other reports. OptionNo 8: the sample groups (LookupNo is the group's number), 9 the same
-- after a heading row; 10: the
-- lines of business, '-- All --' (0) first. Overall score by sample (ReportTypeNo is an
-- OtherReportType code: value 0 regular calls, 1 PG-leveraged calls, 9 all of them; LOB 0 = all):
-- 1 one row per sample of the group for ReportMonth ('yyyy-mm-01') and ReportOption (Monthly the
-- month, YTD January to it, Rolling3 it and the two months after); 2 one row per report month;
-- 3 the calls of one sample (SampleNo) in the month, Leveraged 0 / 1 / 9 (all).
CREATE PROCEDURE sam20_OtherReport(IN OptionNo VARCHAR(10), IN ReportMonth VARCHAR(30), IN ReportOption VARCHAR(20),
                                   IN SampleGroupNo VARCHAR(20), IN LOB VARCHAR(20), IN ReportTypeNo VARCHAR(20),
                                   IN SampleNo VARCHAR(20), IN Leveraged VARCHAR(5))
BEGIN
  DECLARE m DATE DEFAULT DATE(NULLIF(ReportMonth, ''));
  DECLARE lev VARCHAR(5) DEFAULT IFNULL((SELECT r.LookupValue FROM sam_System_CodeList r
                                          WHERE r.LookUpCategory = 'OtherReportType' AND r.LookUpNo = ReportTypeNo), '9');
  IF OptionNo = '9' THEN
    SELECT '-- Select Sample Group --' AS LookupTitle, '' AS LookupNo, -1 AS SortOrder, 0 AS SortNo
    UNION ALL
    SELECT g.LookupTitle, IFNULL(g.LookupValue, g.LookUpNo), g.SortOrder, g.LookUpNo
      FROM sam_System_CodeList g
     WHERE g.LookUpCategory = 'SampleGroup' AND g.Status = 1 AND g.Deleted = 0
     ORDER BY SortOrder, SortNo;
  ELSEIF OptionNo = '8' THEN
    SELECT IFNULL(g.LookupValue, g.LookUpNo) AS LookupNo, g.LookupTitle
      FROM sam_System_CodeList g
     WHERE g.LookUpCategory = 'SampleGroup' AND g.Status = 1 AND g.Deleted = 0
     ORDER BY g.SortOrder, g.LookUpNo;
  ELSEIF OptionNo = '10' THEN
    SELECT '0' AS LookupNo, '-- All --' AS LookupTitle, 0 AS SortOrder, 0 AS k
    UNION ALL
    SELECT IFNULL(l.LookupValue, l.LookUpNo), l.LookupTitle, l.SortOrder, l.LookUpNo
      FROM sam_System_CodeList l WHERE l.LookUpCategory = 'LineOfBusiness' AND l.Status = 1 AND l.Deleted = 0
     ORDER BY SortOrder, k;
  ELSEIF OptionNo = '3' THEN
    SELECT c.UniqueCallNo, c.UCK, a.UserName AS Advocate, DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate,
           c.Score AS Score, c.Leveraged + 0 AS Leveraged, c.ErrorCount AS Errors
      FROM Audit_CallRecord c LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
     WHERE c.SampleNo = SampleNo AND c.ReportMonth = m AND (IFNULL(Leveraged, '9') = '9' OR c.Leveraged = Leveraged)
     ORDER BY c.CallDate, c.UniqueCallNo;
  ELSE
    DROP TEMPORARY TABLE IF EXISTS tmp_OtherReport;
    CREATE TEMPORARY TABLE tmp_OtherReport AS
      SELECT c.*, s.SampleName, s.SampleSize
        FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
       WHERE s.SampleGroupNo = SampleGroupNo
         AND (IFNULL(LOB, '0') IN ('0', '') OR c.LineOfBusinessNo = LOB)
         AND (lev = '9' OR c.Leveraged = lev)
         AND (OptionNo = '2' OR c.ReportMonth BETWEEN CASE ReportOption WHEN 'YTD' THEN MAKEDATE(YEAR(m), 1) ELSE m END
                                                  AND CASE ReportOption WHEN 'Rolling3' THEN DATE_ADD(m, INTERVAL 2 MONTH) ELSE m END);
    IF OptionNo = '2' THEN
      SELECT DATE_FORMAT(o.ReportMonth, '%Y-%m') AS ReportMonth, COUNT(DISTINCT o.SampleNo) AS Samples, COUNT(*) AS Reviewed,
             SUM(o.ErrorCount = 0) AS Passed, SUM(o.ErrorCount > 0) AS Failed, SUM(o.ErrorCount) AS Errors,
             SUM(o.StageNo = 10) AS Skipped, SUM(o.StageNo = 8) AS Closed,
             CONCAT(FORMAT(100 * SUM(o.ErrorCount > 0) / COUNT(*), 2), '%') AS ErrorRate,
             CONCAT(FORMAT(IFNULL(AVG(o.Score), 0), 2), '%') AS OverallScore,
             COUNT(DISTINCT o.AdvocateNo) AS Advocates, COUNT(DISTINCT o.AuditorNo) AS Auditors,
             lev AS Leveraged, SUM(o.ManualEntry) AS ManualEntry, SUM(o.GSPOffice) AS GSPOffice
        FROM tmp_OtherReport o GROUP BY o.ReportMonth ORDER BY o.ReportMonth DESC;
    ELSE
      SELECT o.SampleNo, o.SampleName, IFNULL(MIN(o.SampleSize), 0) AS SampleSize, COUNT(*) AS Reviewed,
             (SELECT MIN(l.LookupTitle) FROM sam_System_CodeList l WHERE l.LookUpNo = MIN(o.LineOfBusinessNo)) AS LOB,
             SUM(o.ErrorCount = 0) AS Passed, SUM(o.ErrorCount > 0) AS Failed, SUM(o.ErrorCount) AS Errors,
             SUM(o.ErrorCount > 0) AS CallsWithErrors, SUM(o.StageNo = 10) AS Skipped,
             CONCAT(FORMAT(100 * SUM(o.ErrorCount > 0) / COUNT(*), 2), '%') AS ErrorRate,
             CONCAT(FORMAT(IFNULL(AVG(o.Score), 0), 2), '%') AS OverallScore,
             COUNT(DISTINCT o.AdvocateNo) AS Advocates, COUNT(DISTINCT o.AuditorNo) AS Auditors,
             lev AS Leveraged, IFNULL(GROUP_CONCAT(DISTINCT o.Vendor ORDER BY o.Vendor), '') AS Vendors
        FROM tmp_OtherReport o GROUP BY o.SampleNo, o.SampleName ORDER BY o.SampleName, o.SampleNo;
    END IF;
    DROP TEMPORARY TABLE tmp_OtherReport;
  END IF;
END //

DELIMITER ;
