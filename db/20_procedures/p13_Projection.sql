USE smart;
DELIMITER //

-- p13_AdjustProjection.aspx. Options: Search projected samples by number or name (empty: all);
-- Select a sample's daily projection for ReportMonth; Update one day's projected sample size (not a number: unchanged).
CREATE PROCEDURE p13_Projection(IN `Option` VARCHAR(20), IN Search VARCHAR(150), IN SampleNo INT, IN ReportMonth VARCHAR(30),
  IN UniqueNo INT, IN DayNo INT, IN SampleSize VARCHAR(20))
BEGIN
  DECLARE vMonth DATE;
  SET vMonth = CASE WHEN ReportMonth REGEXP '^[0-9]{4}-[0-9]{2}' THEN STR_TO_DATE(CONCAT(LEFT(ReportMonth, 7), '-01'), '%Y-%m-%d')
                    WHEN ReportMonth REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN DATE_FORMAT(STR_TO_DATE(ReportMonth, '%m/%d/%Y'), '%Y-%m-01') END;
  IF `Option` = 'Search' THEN
    SELECT s.SampleNo, s.SampleName, s.MonthlySampleSize
      FROM p13_Sample s
     WHERE s.Status = 1 AND (IFNULL(TRIM(Search), '') = '' OR CAST(s.SampleNo AS CHAR) = TRIM(Search)
                             OR s.SampleName LIKE CONCAT('%', TRIM(Search), '%'))
     ORDER BY s.SampleNo;
  ELSEIF `Option` = 'Select' THEN
    SELECT p.UniqueNo, p.DayNo, p.SampleDate, d.WeekNo, d.WeekDay, p.SampleSize
      FROM p13_Projection p LEFT JOIN p13_SampleDate d ON d.SampleDate = p.SampleDate
     WHERE p.SampleNo = SampleNo AND p.ReportMonth = vMonth
     ORDER BY p.SampleDate;
  ELSEIF `Option` = 'Update' THEN
    UPDATE p13_Projection p SET p.SampleSize = IF(TRIM(SampleSize) REGEXP '^[0-9]+$', TRIM(SampleSize), p.SampleSize) WHERE p.UniqueNo = UniqueNo AND p.DayNo = DayNo;
  END IF;
END //

DELIMITER ;
