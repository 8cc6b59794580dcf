USE smart;
DELIMITER //

-- The auditor's saved sessions of a sample: in the week of ScheduleDate (M/d/yyyy), or without a date from this
-- week on.
CREATE PROCEDURE sam10_Read_WeekSchedule(IN AuditorNo INT, IN SampleNo VARCHAR(20), IN ScheduleDate VARCHAR(30), IN OptionNo INT)
BEGIN
  DECLARE vMon DATE DEFAULT STR_TO_DATE(SUBSTRING_INDEX(TRIM(ScheduleDate), ' ', 1), '%m/%d/%Y');
  SET vMon = IFNULL(vMon, CURDATE());
  SET vMon = vMon - INTERVAL WEEKDAY(vMon) DAY;
  SELECT u.UserName AS AdvocateName, e.SessionDate, CONCAT(TIME_FORMAT(e.StartTime, '%H:%i'), ' - ', TIME_FORMAT(e.StopTime, '%H:%i')) AS SessionTime,
         e.Completed, s.SampleName, e.SessionNo
    FROM sam_Session e LEFT JOIN sam_User u ON u.UserNo = e.AdvocateNo LEFT JOIN sam_Sample s ON s.SampleNo = e.SampleNo
   WHERE e.AuditorNo = AuditorNo AND e.SampleNo = SampleNo AND e.Status = 1 AND e.SessionDate >= vMon
     AND (IFNULL(ScheduleDate, '') = '' OR e.SessionDate < vMon + INTERVAL 7 DAY)
   ORDER BY e.SessionDate, e.StartTime;
END //

DELIMITER ;
