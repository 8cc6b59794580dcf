USE smart;
DELIMITER //

-- ScheduleConflict.aspx: the user's active sessions on SessionDate (M/d/yyyy) in the role UserType.
CREATE PROCEDURE sam_Schedule_Conflict_Detail(IN UserNo INT, IN SessionDate VARCHAR(30), IN UserType VARCHAR(20))
BEGIN
  SELECT e.SessionNo, e.SessionDate, TIME_FORMAT(e.StartTime, '%H:%i') AS StartTime, TIME_FORMAT(e.StopTime, '%H:%i') AS StopTime,
         a.UserName AS AuditorName, v.UserName AS AdvocateName, s.SampleName
    FROM sam_Session e
    LEFT JOIN sam_User a ON a.UserNo = e.AuditorNo LEFT JOIN sam_User v ON v.UserNo = e.AdvocateNo LEFT JOIN sam_Sample s ON s.SampleNo = e.SampleNo
   WHERE e.Status = 1 AND e.SessionDate = STR_TO_DATE(SUBSTRING_INDEX(TRIM(SessionDate), ' ', 1), '%m/%d/%Y')
     AND IF(UserType = 'Advocate', e.AdvocateNo, e.AuditorNo) = UserNo
   ORDER BY e.StartTime, e.SessionNo;
END //

DELIMITER ;
