USE smart;
DELIMITER //

-- PG export. OptionNo 10: the sample types (LookupNo/LookupTitle). Otherwise the audited calls
-- of the sample type's samples in the report month ('yyyy-mm-01'), grouped by OptionNo:
-- 1 one row per call, 2 per advocate, 3 per sample.
CREATE PROCEDURE sam20_PGExport(IN OptionNo VARCHAR(10), IN SampleTypeNo VARCHAR(20), IN ReportMonth VARCHAR(30))
BEGIN
  IF OptionNo = '10' THEN
    SELECT IFNULL(t.LookupValue, t.LookUpNo) AS LookupNo, t.LookupTitle
      FROM sam_System_CodeList t
     WHERE t.LookUpCategory = 'SampleType' AND t.Status = 1 AND t.Deleted = 0
     ORDER BY t.SortOrder, t.LookUpNo;
  ELSEIF OptionNo = '1' THEN
    SELECT c.UCK, s.SampleName AS Sample, a.UserName AS Advocate, q.UserName AS Auditor,
           DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate, c.Score AS Score, c.ErrorCount AS Errors
      FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo LEFT JOIN sam_User q ON q.UserNo = c.AuditorNo
     WHERE s.SampleTypeNo = SampleTypeNo AND c.ReportMonth = DATE(ReportMonth)
     ORDER BY c.CallDate, c.UniqueCallNo;
  ELSEIF OptionNo = '2' THEN
    SELECT a.UserName AS Advocate, COUNT(*) AS Calls, ROUND(AVG(c.Score), 2) AS AverageScore, SUM(c.ErrorCount) AS Errors
      FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
     WHERE s.SampleTypeNo = SampleTypeNo AND c.ReportMonth = DATE(ReportMonth)
     GROUP BY c.AdvocateNo, a.UserName ORDER BY a.UserName;
  ELSE
    SELECT s.SampleName AS Sample, COUNT(*) AS Calls, ROUND(AVG(c.Score), 2) AS AverageScore, SUM(c.ErrorCount) AS Errors
      FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
     WHERE s.SampleTypeNo = SampleTypeNo AND c.ReportMonth = DATE(ReportMonth)
     GROUP BY s.SampleNo, s.SampleName ORDER BY s.SampleName;
  END IF;
END //

DELIMITER ;
