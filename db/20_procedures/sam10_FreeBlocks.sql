USE smart;
DELIMITER //

-- Helper of the sam10/sam3 schedule procedures: the free blocks (10-minute steps) from FromDate for Days days
-- within the working hours (sam_UserWeekTable) of UserA and, if given, UserB, outside their active sessions
-- (but ExceptSessionNo), staged sessions and time off. Fills the temporary table tmp_Block(BlockDate, StartTime, StopTime).
CREATE PROCEDURE sam10_FreeBlocks(IN UserA INT, IN UserB INT, IN FromDate DATE, IN Days INT, IN ExceptSessionNo INT)
BEGIN
  DROP TEMPORARY TABLE IF EXISTS tmp_Free;
  DROP TEMPORARY TABLE IF EXISTS tmp_Block;
  CREATE TEMPORARY TABLE tmp_Free AS
  SELECT c.SlotDate, c.T0 AS SlotStart, c.i FROM (
    SELECT FromDate + INTERVAL d.seq DAY AS SlotDate, SEC_TO_TIME(n.seq * 600) AS T0, SEC_TO_TIME(n.seq * 600 + 600) AS T1, n.seq AS i
      FROM seq_0_to_143 n, seq_0_to_31 d WHERE d.seq < Days) c
   WHERE EXISTS (SELECT 1 FROM sam_UserWeekTable w WHERE w.UserNo = UserA AND w.WeekDay = WEEKDAY(c.SlotDate) + 1 AND w.StartTime <= c.T0 AND w.StopTime >= c.T1)
     AND (UserB IS NULL OR EXISTS (SELECT 1 FROM sam_UserWeekTable w WHERE w.UserNo = UserB AND w.WeekDay = WEEKDAY(c.SlotDate) + 1 AND w.StartTime <= c.T0 AND w.StopTime >= c.T1))
     AND NOT EXISTS (SELECT 1 FROM sam_Session s WHERE s.Status = 1 AND s.SessionNo <> IFNULL(ExceptSessionNo, 0) AND s.SessionDate = c.SlotDate
                        AND (s.AuditorNo IN (UserA, UserB) OR s.AdvocateNo IN (UserA, UserB)) AND s.StartTime < c.T1 AND s.StopTime > c.T0)
     AND NOT EXISTS (SELECT 1 FROM sam_StagingTable s WHERE s.SessionDate = c.SlotDate
                        AND (s.AuditorNo IN (UserA, UserB) OR s.AdvocateNo IN (UserA, UserB)) AND s.StartTime < c.T1 AND s.StopTime > c.T0)
     AND NOT EXISTS (SELECT 1 FROM sam_PTOTable p WHERE p.UserNo IN (UserA, UserB) AND p.PTODate = c.SlotDate AND p.StartTime < c.T1 AND p.StopTime > c.T0);
  CREATE TEMPORARY TABLE tmp_Block AS
  SELECT x.SlotDate AS BlockDate, MIN(x.SlotStart) AS StartTime, ADDTIME(MAX(x.SlotStart), '00:10:00') AS StopTime
    FROM (SELECT f.SlotDate, f.SlotStart, f.i - ROW_NUMBER() OVER (PARTITION BY f.SlotDate ORDER BY f.i) AS g FROM tmp_Free f) x
   GROUP BY x.SlotDate, x.g;
END //

DELIMITER ;
