USE smart;
DELIMITER //

-- A user's week table: an hour a row over the user's working hours, a column a day (Mon..Sun) saying Session,
-- Staged, Off (time off), Open (working) or nothing. The user is AdvocateNo, or AuditorNo when AdvocateNo is 0.
-- The week: that of ScheduleDate (M/d/yyyy); without one, this week plus the RangeType code's LookupValue weeks
-- (uc_MyWeekTable; sam5_System_CodeList lists that LookupValue as the code's number).
CREATE PROCEDURE sam10_Find_AuditorWeekTable(IN AuditorNo INT, IN AdvocateNo INT, IN ScheduleDate VARCHAR(30), IN RangeType INT)
BEGIN
  DECLARE vUser INT DEFAULT IF(IFNULL(AdvocateNo, 0) > 0, AdvocateNo, AuditorNo);
  DECLARE vMon DATE DEFAULT STR_TO_DATE(SUBSTRING_INDEX(TRIM(ScheduleDate), ' ', 1), '%m/%d/%Y');
  DECLARE vLo, vHi INT;
  DECLARE vZone VARCHAR(10);
  IF vMon IS NULL THEN
    SET vMon = CURDATE() + INTERVAL 7 * IFNULL((SELECT CAST(c.LookupValue AS SIGNED) FROM sam_System_CodeList c WHERE c.LookUpCategory = 'RangeType' AND IFNULL(c.LookupValue, c.LookUpNo) = RangeType), 0) DAY;
  END IF;
  SET vMon = vMon - INTERVAL WEEKDAY(vMon) DAY;
  SELECT HOUR(MIN(w.StartTime)), HOUR(SUBTIME(MAX(w.StopTime), '00:00:01')), MAX(w.TimeZone) INTO vLo, vHi, vZone
    FROM sam_UserWeekTable w WHERE w.UserNo = vUser;
  SELECT CONCAT(LPAD(c.h, 2, '0'), ':00') AS `Time`,
         MAX(IF(c.k = 0, c.st, NULL)) AS Mon, MAX(IF(c.k = 1, c.st, NULL)) AS Tue, MAX(IF(c.k = 2, c.st, NULL)) AS Wed,
         MAX(IF(c.k = 3, c.st, NULL)) AS Thu, MAX(IF(c.k = 4, c.st, NULL)) AS Fri, MAX(IF(c.k = 5, c.st, NULL)) AS Sat,
         MAX(IF(c.k = 6, c.st, NULL)) AS Sun, vZone AS TimeZone
    FROM (SELECT h.seq AS h, d.seq AS k,
            CASE WHEN EXISTS (SELECT 1 FROM sam_Session s WHERE s.Status = 1 AND (s.AuditorNo = vUser OR s.AdvocateNo = vUser) AND s.SessionDate = vMon + INTERVAL d.seq DAY
                                 AND s.StartTime < SEC_TO_TIME(h.seq * 3600 + 3600) AND s.StopTime > SEC_TO_TIME(h.seq * 3600)) THEN 'Session'
                 WHEN EXISTS (SELECT 1 FROM sam_StagingTable s WHERE (s.AuditorNo = vUser OR s.AdvocateNo = vUser) AND s.SessionDate = vMon + INTERVAL d.seq DAY
                                 AND s.StartTime < SEC_TO_TIME(h.seq * 3600 + 3600) AND s.StopTime > SEC_TO_TIME(h.seq * 3600)) THEN 'Staged'
                 WHEN EXISTS (SELECT 1 FROM sam_PTOTable p WHERE p.UserNo = vUser AND p.PTODate = vMon + INTERVAL d.seq DAY
                                 AND p.StartTime < SEC_TO_TIME(h.seq * 3600 + 3600) AND p.StopTime > SEC_TO_TIME(h.seq * 3600)) THEN 'Off'
                 WHEN EXISTS (SELECT 1 FROM sam_UserWeekTable w WHERE w.UserNo = vUser AND w.WeekDay = d.seq + 1
                                 AND w.StartTime < SEC_TO_TIME(h.seq * 3600 + 3600) AND w.StopTime > SEC_TO_TIME(h.seq * 3600)) THEN 'Open'
                 ELSE '' END AS st
            FROM seq_0_to_23 h, seq_0_to_6 d WHERE h.seq BETWEEN vLo AND vHi) c
   GROUP BY c.h ORDER BY c.h;
END //

DELIMITER ;
