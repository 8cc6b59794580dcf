USE smart;
DELIMITER //

-- The ATA extract: the call audits of a report month ('YYYY-MM') audited between FromDate and
-- ToDate (MM/DD/YYYY or YYYY-MM-DD), with their errors charged and removed.
CREATE PROCEDURE sam20_ATA_Extract(IN ReportMonth VARCHAR(30), IN FromDate VARCHAR(30), IN ToDate VARCHAR(30))
BEGIN
  DECLARE vMonth DATE DEFAULT STR_TO_DATE(CONCAT(ReportMonth, '-01'), '%Y-%m-%d');
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(FromDate, '%m/%d/%Y'), STR_TO_DATE(FromDate, '%Y-%m-%d'));
  DECLARE vTo DATE DEFAULT COALESCE(STR_TO_DATE(ToDate, '%m/%d/%Y'), STR_TO_DATE(ToDate, '%Y-%m-%d'));
  SELECT c.UniqueCallNo, s.SampleName, a.UserName AS AuditorName, v.UserName AS AdvocateName,
         DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate, DATE_FORMAT(c.AuditDate, '%Y-%m-%d') AS AuditDate, c.Score,
         (SELECT COUNT(*) FROM Audit_CallError e WHERE e.UniqueCallNo = c.UniqueCallNo) AS Errors,
         (SELECT COUNT(*) FROM Audit_CallError e WHERE e.UniqueCallNo = c.UniqueCallNo AND e.Removed = 1) AS ErrorsRemoved
    FROM Audit_CallRecord c
    LEFT JOIN sam_Sample s ON s.SampleNo = c.SampleNo
    LEFT JOIN sam_User a ON a.UserNo = c.AuditorNo
    LEFT JOIN sam_User v ON v.UserNo = c.AdvocateNo
   WHERE c.Deleted = 0 AND c.ReportMonth = vMonth AND DATE(c.AuditDate) BETWEEN vFrom AND vTo
   ORDER BY c.AuditDate, c.UniqueCallNo;
END //

DELIMITER ;
