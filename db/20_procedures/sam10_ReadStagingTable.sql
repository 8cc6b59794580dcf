USE smart;
DELIMITER //

-- advocateschedule.aspx: the auditor's staging schedule.
CREATE PROCEDURE sam10_ReadStagingTable(IN AuditorNo INT)
BEGIN
  SELECT u.UserName AS AdvocateName, t.SessionDate, CONCAT(TIME_FORMAT(t.StartTime, '%H:%i'), ' - ', TIME_FORMAT(t.StopTime, '%H:%i')) AS SessionTime,
         0 AS Completed, s.SampleName
    FROM sam_StagingTable t LEFT JOIN sam_User u ON u.UserNo = t.AdvocateNo LEFT JOIN sam_Sample s ON s.SampleNo = t.SampleNo
   WHERE t.AuditorNo = AuditorNo
   ORDER BY t.SessionDate, t.StartTime;
END //

DELIMITER ;
