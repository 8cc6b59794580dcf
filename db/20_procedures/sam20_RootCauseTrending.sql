USE smart;
DELIMITER //

-- Weekly root-cause trending for a sample group: the errors (not removed) of the audits made in
-- the four weeks from PickDate (MM/DD/YYYY or YYYY-MM-DD), per first root cause, week by week.
CREATE PROCEDURE sam20_RootCauseTrending(IN SampleGroupNo VARCHAR(20), IN PickDate VARCHAR(30))
BEGIN
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(PickDate, '%m/%d/%Y'), STR_TO_DATE(PickDate, '%Y-%m-%d'));
  SELECT IFNULL(rc.AttributeName, '(none)') AS RootCause,
         SUM(DATEDIFF(c.AuditDate, vFrom) DIV 7 = 0) AS Week1, SUM(DATEDIFF(c.AuditDate, vFrom) DIV 7 = 1) AS Week2,
         SUM(DATEDIFF(c.AuditDate, vFrom) DIV 7 = 2) AS Week3, SUM(DATEDIFF(c.AuditDate, vFrom) DIV 7 = 3) AS Week4,
         COUNT(*) AS Total
    FROM Audit_CallError e
    JOIN Audit_CallRecord c ON c.UniqueCallNo = e.UniqueCallNo
    LEFT JOIN sam_DriverRCAttribute rc ON rc.UniqueAttributeNo = e.RC1No
   WHERE e.Removed = 0 AND c.Deleted = 0 AND c.SampleGroupNo = NULLIF(SampleGroupNo, '')
     AND c.AuditDate >= vFrom AND c.AuditDate < DATE_ADD(vFrom, INTERVAL 28 DAY)
   GROUP BY rc.UniqueAttributeNo, rc.AttributeName
   ORDER BY Total DESC, RootCause;
END //

DELIMITER ;
