USE smart;
DELIMITER //

-- nc_MyTimeOff: half-hour blocks of the user's working hours on BreakDate (M/d/yyyy), a placeholder first.
-- Option 'Start': free start times from TimeBlockNo (H:mm); 'Stop': stop times after start TimeBlockNo up to
-- the end of the working hours or the next booked time off.
CREATE PROCEDURE sam2_TimeBlock(IN TimeBlockNo VARCHAR(10), IN BreakDate VARCHAR(30), IN UserNo INT, IN `Option` VARCHAR(10))
BEGIN
  DECLARE vDate DATE;
  DECLARE vFrom TIME DEFAULT TIME(NULLIF(TimeBlockNo, ''));
  DECLARE vEnd TIME;
  DECLARE CONTINUE HANDLER FOR 1411, 1292 BEGIN END;
  SET vDate = STR_TO_DATE(SUBSTRING_INDEX(TRIM(BreakDate), ' ', 1), '%m/%d/%Y');
  IF `Option` = 'Stop' THEN
    SELECT MIN(x.t) INTO vEnd FROM (
      SELECT w.StopTime AS t FROM sam_UserWeekTable w WHERE w.UserNo = UserNo AND w.WeekDay = WEEKDAY(vDate) + 1 AND w.StartTime <= vFrom AND w.StopTime > vFrom
      UNION ALL SELECT p.StartTime FROM sam_PTOTable p WHERE p.UserNo = UserNo AND p.PTODate = vDate AND p.StartTime > vFrom) x;
  END IF;
  SELECT y.LookupNo, y.LookupTitle FROM (
    SELECT '' AS LookupNo, '--' AS LookupTitle, -1 AS k
    UNION ALL
    SELECT TIME_FORMAT(SEC_TO_TIME(n.seq * 1800), '%H:%i'), TIME_FORMAT(SEC_TO_TIME(n.seq * 1800), '%H:%i'), n.seq
      FROM seq_0_to_48 n
     WHERE vDate IS NOT NULL AND vFrom IS NOT NULL AND (
           (`Option` = 'Start' AND SEC_TO_TIME(n.seq * 1800) >= vFrom
            AND EXISTS (SELECT 1 FROM sam_UserWeekTable w WHERE w.UserNo = UserNo AND w.WeekDay = WEEKDAY(vDate) + 1
                           AND w.StartTime <= SEC_TO_TIME(n.seq * 1800) AND w.StopTime >= SEC_TO_TIME(n.seq * 1800 + 1800))
            AND NOT EXISTS (SELECT 1 FROM sam_PTOTable p WHERE p.UserNo = UserNo AND p.PTODate = vDate
                               AND p.StartTime < SEC_TO_TIME(n.seq * 1800 + 1800) AND p.StopTime > SEC_TO_TIME(n.seq * 1800)))
        OR (`Option` = 'Stop' AND SEC_TO_TIME(n.seq * 1800) > vFrom AND SEC_TO_TIME(n.seq * 1800) <= vEnd))) y
   ORDER BY y.k;
END //

DELIMITER ;
