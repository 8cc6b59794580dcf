USE smart;
DELIMITER //

-- The daily review extract: the call audits of a report month ('YYYY-MM') and sample group, day by
-- day (audit date), with their score and errors.
CREATE PROCEDURE sam20_DailyReview(IN ReportMonth VARCHAR(30), IN SampleGroupNo VARCHAR(20))
BEGIN
  DECLARE vMonth DATE DEFAULT STR_TO_DATE(CONCAT(ReportMonth, '-01'), '%Y-%m-%d');
  SELECT DATE_FORMAT(c.AuditDate, '%Y-%m-%d') AS ReviewDate, c.UniqueCallNo, s.SampleName, a.UserName AS AuditorName,
         v.UserName AS AdvocateName, DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate, c.Score,
         (SELECT COUNT(*) FROM Audit_CallError e WHERE e.UniqueCallNo = c.UniqueCallNo AND e.Removed = 0) AS Errors
    FROM Audit_CallRecord c
    LEFT JOIN sam_Sample s ON s.SampleNo = c.SampleNo
    LEFT JOIN sam_User a ON a.UserNo = c.AuditorNo
    LEFT JOIN sam_User v ON v.UserNo = c.AdvocateNo
   WHERE c.Deleted = 0 AND c.ReportMonth = vMonth AND c.SampleGroupNo = NULLIF(SampleGroupNo, '')
   ORDER BY c.AuditDate, c.UniqueCallNo;
END //

DELIMITER ;
