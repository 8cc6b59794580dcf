USE smart;
DELIMITER //

-- Recalculates a sample's daily projection for ReportMonth: one row per calendar day of the month
-- (p13_SampleDate), the sample's monthly size spread evenly over the working days (WeekDay > 0),
-- the remainder one each to the first working days; other days 0.
CREATE PROCEDURE p13_Calculate_Projection(IN SampleNo VARCHAR(20), IN ReportMonth VARCHAR(30))
BEGIN
  DECLARE vMonth DATE;
  DECLARE vSample, vTotal, vDays INT;
  SET vMonth = CASE WHEN ReportMonth REGEXP '^[0-9]{4}-[0-9]{2}' THEN STR_TO_DATE(CONCAT(LEFT(ReportMonth, 7), '-01'), '%Y-%m-%d')
                    WHEN ReportMonth REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN DATE_FORMAT(STR_TO_DATE(ReportMonth, '%m/%d/%Y'), '%Y-%m-01') END;
  SELECT s.SampleNo, s.MonthlySampleSize INTO vSample, vTotal FROM p13_Sample s WHERE s.SampleNo = NULLIF(TRIM(SampleNo), '');
  IF vSample IS NOT NULL AND vMonth IS NOT NULL THEN
    SELECT COUNT(*) INTO vDays FROM p13_SampleDate d WHERE d.ReportMonth = vMonth AND d.WeekDay > 0;
    DELETE FROM p13_Projection WHERE p13_Projection.SampleNo = vSample AND p13_Projection.ReportMonth = vMonth;
    SET @n := 0;
    INSERT INTO p13_Projection (SampleNo, ReportMonth, DayNo, SampleDate, SampleSize)
    SELECT vSample, vMonth, DAY(x.SampleDate), x.SampleDate,
           IF(x.WeekDay > 0, FLOOR(vTotal / vDays) + IF(x.n <= vTotal MOD vDays, 1, 0), 0)
      FROM (SELECT d.SampleDate, d.WeekDay, IF(d.WeekDay > 0, @n := @n + 1, 0) AS n
              FROM p13_SampleDate d WHERE d.ReportMonth = vMonth ORDER BY d.SampleDate) x;
  END IF;
END //

DELIMITER ;
