USE smart;
DELIMITER //

-- uc_MyScheduleConflict: moves the session to SessionDate (M/d/yyyy) at StartTime (H:mm), keeping its length.
CREATE PROCEDURE sam3_Change_SessionTime(IN SessionNo INT, IN SessionDate VARCHAR(30), IN StartTime VARCHAR(10))
BEGIN
  UPDATE sam_Session e
     SET e.StopTime = ADDTIME(TIME(StartTime), TIMEDIFF(e.StopTime, e.StartTime)), e.StartTime = TIME(StartTime),
         e.SessionDate = STR_TO_DATE(SUBSTRING_INDEX(TRIM(SessionDate), ' ', 1), '%m/%d/%Y')
   WHERE e.SessionNo = SessionNo AND STR_TO_DATE(SUBSTRING_INDEX(TRIM(SessionDate), ' ', 1), '%m/%d/%Y') IS NOT NULL;
END //

DELIMITER ;
