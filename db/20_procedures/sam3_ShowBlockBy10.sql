USE smart;
DELIMITER //

-- uc_MyScheduleConflict: the start times, 10 minutes apart, in a block from StartTime to StopTime (H:mm).
CREATE PROCEDURE sam3_ShowBlockBy10(IN StartTime VARCHAR(10), IN StopTime VARCHAR(10))
BEGIN
  SELECT TIME_FORMAT(ADDTIME(TIME(StartTime), SEC_TO_TIME(n.seq * 600)), '%H:%i') AS StartTime
    FROM seq_0_to_143 n
   WHERE ADDTIME(TIME(StartTime), SEC_TO_TIME(n.seq * 600)) < TIME(StopTime)
   ORDER BY n.seq;
END //

DELIMITER ;
