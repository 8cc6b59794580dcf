USE smart;
DELIMITER //

-- advocateschedule.aspx, uc_AdvocateSchedule: the Monday of the week of ScheduleDate (M/d/yyyy); without a
-- date (or with one that is not a date), the Monday of next week - the next week to schedule.
CREATE PROCEDURE sam10_Monday(IN AuditorNo VARCHAR(20), IN SampleNo VARCHAR(20), IN ScheduleDate VARCHAR(30))
BEGIN
  DECLARE d DATE;
  DECLARE CONTINUE HANDLER FOR 1411, 1292 BEGIN END;
  SET d = STR_TO_DATE(SUBSTRING_INDEX(TRIM(ScheduleDate), ' ', 1), '%m/%d/%Y');
  IF d IS NULL THEN SET d = CURDATE() + INTERVAL 7 DAY; END IF;
  SELECT d - INTERVAL WEEKDAY(d) DAY AS Monday;
END //

DELIMITER ;
