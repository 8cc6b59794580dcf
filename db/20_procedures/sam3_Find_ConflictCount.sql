USE smart;
DELIMITER //

-- uc_MyScheduleConflict: the user's active sessions (as auditor or advocate) that overlap another active session
-- of the user.
CREATE PROCEDURE sam3_Find_ConflictCount(IN UserNo INT)
BEGIN
  SELECT e.SessionNo, e.SessionDate, TIME_FORMAT(e.StartTime, '%H:%i') AS StartTime, TIME_FORMAT(e.StopTime, '%H:%i') AS StopTime,
         a.UserName AS AuditorName, v.UserName AS AdvocateName, s.SampleName
    FROM sam_Session e
    LEFT JOIN sam_User a ON a.UserNo = e.AuditorNo LEFT JOIN sam_User v ON v.UserNo = e.AdvocateNo LEFT JOIN sam_Sample s ON s.SampleNo = e.SampleNo
   WHERE e.Status = 1 AND (e.AuditorNo = UserNo OR e.AdvocateNo = UserNo)
     AND EXISTS (SELECT 1 FROM sam_Session o WHERE o.Status = 1 AND o.SessionNo <> e.SessionNo AND o.SessionDate = e.SessionDate
                    AND (o.AuditorNo = UserNo OR o.AdvocateNo = UserNo) AND o.StartTime < e.StopTime AND o.StopTime > e.StartTime)
   ORDER BY e.SessionDate, e.StartTime, e.SessionNo;
END //

DELIMITER ;
