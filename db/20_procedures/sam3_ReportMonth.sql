USE smart;
DELIMITER //

-- Report months (no heading row): with ReportMonth 'Today', the current month and every month
-- that has call audits, newest first; title 'YYYY-MM', value the month's first day.
CREATE PROCEDURE sam3_ReportMonth(IN ReportMonth VARCHAR(20))
BEGIN
  SELECT DATE_FORMAT(m.Month1, '%Y-%m') AS LookupTitle, DATE_FORMAT(m.Month1, '%Y-%m-%d') AS LookupNo
    FROM (SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS Month1 FROM Audit_CallRecord c
          UNION SELECT DATE_FORMAT(CURRENT_DATE, '%Y-%m-01')) m
   ORDER BY m.Month1 DESC;
END //

DELIMITER ;
