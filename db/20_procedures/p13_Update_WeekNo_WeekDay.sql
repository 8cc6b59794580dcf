USE smart;
DELIMITER //

-- The sample-date calendar (p13_Update_Sample_Date.aspx). Options: Select (and any other) the days of
-- ReportMonth ('yyyy-MM' or a date in it); Update a day's date, week number and working-day number
-- (a value that is not a date or number leaves that one as it is); Insert the
-- month after the last one (or this month when there is none): week numbers from 1 (weeks start
-- on Monday), WeekDay 1-5 for Monday-Friday and 0 for weekends and schedule close dates.
CREATE PROCEDURE p13_Update_WeekNo_WeekDay(IN `Option` VARCHAR(20), IN ReportMonth VARCHAR(30), IN UniqueNo INT,
  IN SampleDate VARCHAR(30), IN WeekNo VARCHAR(20), IN WeekDay VARCHAR(20))
BEGIN
  DECLARE vMonth, vDay DATE;
  DECLARE vDate DATE;
  SET vMonth = CASE WHEN ReportMonth REGEXP '^[0-9]{4}-[0-9]{2}' THEN STR_TO_DATE(CONCAT(LEFT(ReportMonth, 7), '-01'), '%Y-%m-%d')
                    WHEN ReportMonth REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN DATE_FORMAT(STR_TO_DATE(ReportMonth, '%m/%d/%Y'), '%Y-%m-01') END;
  IF `Option` = 'Update' THEN
    SET vDate = CASE WHEN SampleDate REGEXP '^[0-9]{4}-[0-9]{1,2}-[0-9]{1,2}$' THEN STR_TO_DATE(SampleDate, '%Y-%m-%d')
                    WHEN SampleDate REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN STR_TO_DATE(SampleDate, '%m/%d/%Y') END;
    UPDATE p13_SampleDate d SET d.SampleDate = IFNULL(vDate, d.SampleDate), d.WeekNo = IF(TRIM(WeekNo) REGEXP '^[0-9]+$', TRIM(WeekNo), d.WeekNo),
           d.WeekDay = IF(TRIM(WeekDay) REGEXP '^[0-9]+$', TRIM(WeekDay), d.WeekDay)
     WHERE d.UniqueNo = UniqueNo;
  ELSEIF `Option` = 'Insert' THEN
    SELECT IFNULL(MAX(d.ReportMonth) + INTERVAL 1 MONTH, DATE_FORMAT(CURDATE(), '%Y-%m-01')) INTO vMonth FROM p13_SampleDate d;
    SET vDay = vMonth;
    WHILE vDay < vMonth + INTERVAL 1 MONTH DO
      INSERT INTO p13_SampleDate (ReportMonth, SampleDate, WeekNo, WeekDay)
      VALUES (vMonth, vDay, FLOOR((DAY(vDay) - 1 + WEEKDAY(vMonth)) / 7) + 1,
              IF(WEEKDAY(vDay) > 4 OR EXISTS (SELECT 1 FROM sam_ScheduleCloseDate c WHERE c.CloseDate = vDay), 0, WEEKDAY(vDay) + 1));
      SET vDay = vDay + INTERVAL 1 DAY;
    END WHILE;
  ELSE
    SELECT d.UniqueNo, d.SampleDate, DAYNAME(d.SampleDate) AS DayName, d.WeekNo, d.WeekDay
      FROM p13_SampleDate d WHERE d.ReportMonth = vMonth ORDER BY d.SampleDate;
  END IF;
END //

DELIMITER ;
