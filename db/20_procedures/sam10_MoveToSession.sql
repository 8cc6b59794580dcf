USE smart;
DELIMITER //

-- advocateschedule.aspx, uc_AdvocateSchedule: saves the auditor's staged sessions of the sample into sessions.
CREATE PROCEDURE sam10_MoveToSession(IN AuditorNo INT, IN SampleNo VARCHAR(20), IN ScheduleDate VARCHAR(30), IN OptionNo INT)
BEGIN
  INSERT INTO sam_Session (SessionDate, StartTime, StopTime, AuditorNo, AdvocateNo, SampleNo)
  SELECT t.SessionDate, t.StartTime, t.StopTime, t.AuditorNo, t.AdvocateNo, t.SampleNo
    FROM sam_StagingTable t WHERE t.AuditorNo = AuditorNo AND t.SampleNo = SampleNo ORDER BY t.SessionDate, t.StartTime;
  DELETE FROM sam_StagingTable WHERE sam_StagingTable.AuditorNo = AuditorNo AND sam_StagingTable.SampleNo = SampleNo;
END //

DELIMITER ;
