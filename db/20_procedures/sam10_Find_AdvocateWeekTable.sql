USE smart;
DELIMITER //

-- advocateschedule.aspx, uc_AdvocateSchedule: the advocate's week table (see sam10_Find_AuditorWeekTable).
CREATE PROCEDURE sam10_Find_AdvocateWeekTable(IN AuditorNo INT, IN AdvocateNo INT, IN ScheduleDate VARCHAR(30))
BEGIN
  CALL sam10_Find_AuditorWeekTable(AuditorNo, AdvocateNo, ScheduleDate, NULL);
END //

DELIMITER ;
