USE smart;
DELIMITER //

-- uc_MyScheduleConflict: blocks from ScheduleDate (M/d/yyyy) where both the session's auditor and advocate are
-- free long enough for the session. OptionNo 2: that day only; otherwise OptionNo days.
CREATE PROCEDURE sam3_Find_OpenBlock_Both(IN SessionNo INT, IN ScheduleDate VARCHAR(30), IN OptionNo INT)
BEGIN
  DECLARE vAud, vAdv, vLen INT;
  DECLARE vDate DATE;
  DECLARE CONTINUE HANDLER FOR 1411, 1292 BEGIN END;
  SELECT e.AuditorNo, e.AdvocateNo, TIME_TO_SEC(e.StopTime) - TIME_TO_SEC(e.StartTime) INTO vAud, vAdv, vLen FROM sam_Session e WHERE e.SessionNo = SessionNo;
  SET vDate = STR_TO_DATE(SUBSTRING_INDEX(TRIM(ScheduleDate), ' ', 1), '%m/%d/%Y');
  CALL sam10_FreeBlocks(vAud, vAdv, vDate, IF(OptionNo = 2, 1, IFNULL(OptionNo, 1)), SessionNo);
  SELECT b.BlockDate AS `Date`, TIME_FORMAT(b.StartTime, '%H:%i') AS StartTime, TIME_FORMAT(b.StopTime, '%H:%i') AS StopTime
    FROM tmp_Block b WHERE TIME_TO_SEC(b.StopTime) - TIME_TO_SEC(b.StartTime) >= vLen
   ORDER BY b.BlockDate, b.StartTime;
END //

DELIMITER ;
