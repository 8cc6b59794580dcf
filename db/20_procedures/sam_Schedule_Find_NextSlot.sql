USE smart;
DELIMITER //

-- ScheduleConflict.aspx: moves the session to the first time, from its own start on (14 days ahead), when both its
-- auditor and advocate are free for its whole length.
CREATE PROCEDURE sam_Schedule_Find_NextSlot(IN SessionNo INT)
BEGIN
  DECLARE vAud, vAdv, vLen INT;
  DECLARE vDate, vNewDate DATE;
  DECLARE vStart, vNewStart TIME;
  SELECT e.AuditorNo, e.AdvocateNo, TIME_TO_SEC(e.StopTime) - TIME_TO_SEC(e.StartTime), e.SessionDate, e.StartTime
    INTO vAud, vAdv, vLen, vDate, vStart FROM sam_Session e WHERE e.SessionNo = SessionNo;
  CALL sam10_FreeBlocks(vAud, vAdv, vDate, 14, SessionNo);
  SELECT b.BlockDate, IF(b.BlockDate = vDate, GREATEST(b.StartTime, vStart), b.StartTime) INTO vNewDate, vNewStart
    FROM tmp_Block b
   WHERE TIME_TO_SEC(b.StopTime) - TIME_TO_SEC(IF(b.BlockDate = vDate, GREATEST(b.StartTime, vStart), b.StartTime)) >= vLen
   ORDER BY b.BlockDate, b.StartTime LIMIT 1;
  IF vNewDate IS NOT NULL THEN
    UPDATE sam_Session e SET e.SessionDate = vNewDate, e.StartTime = vNewStart, e.StopTime = ADDTIME(vNewStart, SEC_TO_TIME(vLen))
     WHERE e.SessionNo = SessionNo;
  END IF;
END //

DELIMITER ;
