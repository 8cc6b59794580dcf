USE smart;
DELIMITER //

-- PG overall score. Option Month: report months of the audited calls ('yyyy-mm-01', newest
-- first); SampleType: the sample types; LOB: '-- All --' (0) and the lines of business. Otherwise
-- one row per sample of the sample type (and line of business, 0 = all) with its calls, errors
-- and scores over the report period (code list ReportPeriod, value 1 the month, 2 the rolling
-- three months to it, 3 the year to that month).
CREATE PROCEDURE sam20_PG_OverallScore(IN `Option` VARCHAR(20), IN ReportMonth VARCHAR(30), IN SampleTypeNo VARCHAR(20),
                                       IN LineOfBusinessNo VARCHAR(20), IN ReportPeriodNo VARCHAR(20))
BEGIN
  DECLARE m DATE DEFAULT DATE(NULLIF(ReportMonth, ''));
  DECLARE p VARCHAR(10) DEFAULT (SELECT IFNULL(r.LookupValue, '1') FROM sam_System_CodeList r
                                  WHERE r.LookUpCategory = 'ReportPeriod' AND r.LookUpNo = ReportPeriodNo);
  DECLARE m0 DATE DEFAULT CASE IFNULL(p, '1') WHEN '3' THEN MAKEDATE(YEAR(m), 1)
                                              WHEN '2' THEN DATE_SUB(m, INTERVAL 2 MONTH) ELSE m END;
  IF `Option` = 'Month' THEN
    SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS LookupNo, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS LookupTitle
      FROM Audit_CallRecord c ORDER BY LookupNo DESC;
  ELSEIF `Option` = 'SampleType' THEN
    SELECT IFNULL(t.LookupValue, t.LookUpNo) AS LookupNo, t.LookupTitle
      FROM sam_System_CodeList t
     WHERE t.LookUpCategory = 'SampleType' AND t.Status = 1 AND t.Deleted = 0 ORDER BY t.SortOrder, t.LookUpNo;
  ELSEIF `Option` = 'LOB' THEN
    SELECT '0' AS LookupNo, '-- All --' AS LookupTitle, 0 AS SortOrder, 0 AS n
    UNION ALL
    SELECT IFNULL(t.LookupValue, t.LookUpNo), t.LookupTitle, t.SortOrder, t.LookUpNo
      FROM sam_System_CodeList t
     WHERE t.LookUpCategory = 'LineOfBusiness' AND t.Status = 1 AND t.Deleted = 0 ORDER BY SortOrder, n;
  ELSE
    SELECT s.SampleNo, s.SampleName, COUNT(*) AS Calls, SUM(c.ErrorCount) AS Errors,
           ROUND(AVG(c.Score), 2) AS OverallScore,
           ROUND(100 * SUM(c.ErrorCount = 0) / COUNT(*), 2) AS Accuracy
      FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
     WHERE s.SampleTypeNo = SampleTypeNo AND c.ReportMonth BETWEEN m0 AND m
       AND (IFNULL(LineOfBusinessNo, '0') IN ('0', '') OR c.LineOfBusinessNo = LineOfBusinessNo)
     GROUP BY s.SampleNo, s.SampleName ORDER BY s.SampleName, s.SampleNo;
  END IF;
END //

DELIMITER ;
