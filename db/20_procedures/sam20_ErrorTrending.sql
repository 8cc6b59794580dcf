USE smart;
DELIMITER //

-- Error trending: for a sample group, the errors charged per report month (FromDate to ToDate,
-- 'YYYY-MM') and error code, with how many of them were removed.
CREATE PROCEDURE sam20_ErrorTrending(IN SampleGroupNo VARCHAR(20), IN FromDate VARCHAR(30), IN ToDate VARCHAR(30))
BEGIN
  DECLARE vFrom DATE DEFAULT STR_TO_DATE(CONCAT(FromDate, '-01'), '%Y-%m-%d');
  DECLARE vTo DATE DEFAULT STR_TO_DATE(CONCAT(ToDate, '-01'), '%Y-%m-%d');
  SELECT DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth, e.ErrorCode, ec.ErrorDetail,
         COUNT(*) AS ErrorsCharged, SUM(e.Removed = 1) AS ErrorsRemoved, SUM(e.Removed = 0) AS Errors
    FROM Audit_CallError e
    JOIN Audit_CallRecord c ON c.UniqueCallNo = e.UniqueCallNo
    LEFT JOIN sam_ErrorCode ec ON ec.ErrorCode = e.ErrorCode
   WHERE c.Deleted = 0 AND c.SampleGroupNo = NULLIF(SampleGroupNo, '') AND c.ReportMonth BETWEEN vFrom AND vTo
   GROUP BY c.ReportMonth, e.ErrorCode, ec.ErrorDetail
   ORDER BY c.ReportMonth, e.ErrorCode;
END //

DELIMITER ;
