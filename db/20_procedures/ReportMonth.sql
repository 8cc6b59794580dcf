USE smart;
DELIMITER //

-- Report months for month lists. Option M: the months of the sample-date calendar
-- (p13_SampleDate), newest first, after a heading row. Option S: the months that have call
-- audits (Audit_CallRecord), newest first, after a heading row; the title is the month as the
-- reports take it ('YYYY-MM'), the value its first day.
CREATE PROCEDURE ReportMonth(IN `Option` VARCHAR(20))
BEGIN
  IF `Option` = 'M' THEN
    SELECT '-- Select Month --' AS LookupTitle, '' AS LookupNo, '9999-12-31' AS ReportMonth
    UNION ALL
    SELECT DISTINCT DATE_FORMAT(d.ReportMonth, '%Y-%m'), DATE_FORMAT(d.ReportMonth, '%Y-%m-01'), d.ReportMonth
      FROM p13_SampleDate d
     ORDER BY ReportMonth DESC;
  ELSEIF `Option` = 'S' THEN
    SELECT '-- Select Month --' AS LookupTitle, '' AS LookupNo, '9999-12-31' AS ReportMonth
    UNION ALL
    SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m'), DATE_FORMAT(c.ReportMonth, '%Y-%m-01'), c.ReportMonth
      FROM Audit_CallRecord c
     ORDER BY ReportMonth DESC;
  END IF;
END //

DELIMITER ;
