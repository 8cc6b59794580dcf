USE smart;
DELIMITER //

-- advocateschedule.aspx, uc_AdvocateSchedule: per advocate of the sample, the sessions the staging schedule
-- lacks (SessionsPerWeek - staged). Option 1: only advocates who lack some; otherwise all.
CREATE PROCEDURE sam10_SessionMissing(IN AuditorNo INT, IN SampleNo VARCHAR(20), IN `Option` INT, IN ScheduleDate VARCHAR(30))
BEGIN
  SELECT x.AdvocateNo, x.AdvocateName, x.Missing FROM (
    SELECT a.AdvocateNo, u.UserName AS AdvocateName, s.SessionsPerWeek - COUNT(t.StagingNo) AS Missing
      FROM sam_Sample_Advocate a JOIN sam_Sample_Schedule s ON s.SampleNo = a.SampleNo
      LEFT JOIN sam_User u ON u.UserNo = a.AdvocateNo
      LEFT JOIN sam_StagingTable t ON t.AuditorNo = AuditorNo AND t.SampleNo = a.SampleNo AND t.AdvocateNo = a.AdvocateNo
     WHERE a.SampleNo = SampleNo AND a.Status = 1
     GROUP BY a.AdvocateNo, u.UserName, s.SessionsPerWeek) x
   WHERE IFNULL(`Option`, 1) <> 1 OR x.Missing > 0
   ORDER BY x.AdvocateName;
END //

DELIMITER ;
