USE smart;
DELIMITER //

-- advocateschedule.aspx: the sessions just saved, of the sample in the week of ScheduleDate.
CREATE PROCEDURE sam10_Read_WeekSchedule_Final(IN AuditorNo INT, IN SampleNo VARCHAR(20), IN ScheduleDate VARCHAR(30))
BEGIN
  CALL sam10_Read_WeekSchedule(AuditorNo, SampleNo, ScheduleDate, 1);
END //

DELIMITER ;
