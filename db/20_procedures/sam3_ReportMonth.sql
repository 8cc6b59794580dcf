USE smart;
DELIMITER //

-- Report months of the audited calls (sam_CallAudit), newest first: value 'yyyy-mm-01', text
-- 'yyyy-mm'. ReportMonth 'Today' (the only value the code sends) lists those up to this month.
CREATE PROCEDURE sam3_ReportMonth(IN ReportMonth VARCHAR(30))
BEGIN
  SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS LookupNo, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS LookupTitle
    FROM sam_CallAudit c
   WHERE IFNULL(ReportMonth, 'Today') <> 'Today' OR c.ReportMonth <= CURDATE()
   ORDER BY LookupNo DESC;
END //

DELIMITER ;
