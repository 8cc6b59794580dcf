USE smart;
DELIMITER //

-- advocateschedule.aspx, uc_AdvocateSchedule: generates the auditor's staging schedule for a sample in the week
-- of ScheduleDate: for each of the sample's advocates, up to SessionsPerWeek sessions of SessionMinutes, one a
-- day, at the first time both are working and free. MyMessage: 'Go', or why nothing was generated.
CREATE PROCEDURE sam10_Find_WeekSchedule(IN AuditorNo INT, IN SampleNo VARCHAR(20), IN ScheduleDate VARCHAR(30))
BEGIN
  DECLARE vMon DATE;
  DECLARE vN, vMin, vPlaced, vDay, vAdv INT;
  DECLARE vStart TIME;
  DECLARE done INT DEFAULT 0;
  DECLARE cur CURSOR FOR SELECT a.AdvocateNo FROM sam_Sample_Advocate a WHERE a.SampleNo = SampleNo AND a.Status = 1 ORDER BY a.AdvocateNo;
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  DECLARE CONTINUE HANDLER FOR 1411, 1292 BEGIN END;
  SET vMon = STR_TO_DATE(SUBSTRING_INDEX(TRIM(ScheduleDate), ' ', 1), '%m/%d/%Y');
  SET vMon = vMon - INTERVAL WEEKDAY(vMon) DAY;
  DELETE FROM sam_StagingTable WHERE sam_StagingTable.AuditorNo = AuditorNo;
  IF vMon IS NULL THEN
    SELECT 'Please enter a valid start date.' AS MyMessage;
  ELSEIF NOT EXISTS (SELECT 1 FROM sam_Sample_Advocate a WHERE a.SampleNo = SampleNo AND a.Status = 1) THEN
    SELECT 'No advocates are assigned to this sample.' AS MyMessage;
  ELSEIF EXISTS (SELECT 1 FROM sam_Session s WHERE s.SampleNo = SampleNo AND s.AuditorNo = AuditorNo AND s.Status = 1
                    AND s.SessionDate BETWEEN vMon AND vMon + INTERVAL 6 DAY) THEN
    SELECT CONCAT('The week of ', DATE_FORMAT(vMon, '%m/%d/%Y'), ' is already scheduled for this sample.') AS MyMessage;
  ELSE
    SELECT s.SessionsPerWeek, s.SessionMinutes INTO vN, vMin FROM sam_Sample_Schedule s WHERE s.SampleNo = SampleNo;
    OPEN cur;
    adv: LOOP
      FETCH cur INTO vAdv;
      IF done THEN LEAVE adv; END IF;
      SET vPlaced = 0, vDay = 0;
      WHILE vDay < 7 AND vPlaced < vN DO
        CALL sam10_FreeBlocks(AuditorNo, vAdv, vMon + INTERVAL vDay DAY, 1, 0);
        SELECT MIN(b.StartTime) INTO vStart FROM tmp_Block b WHERE TIME_TO_SEC(b.StopTime) - TIME_TO_SEC(b.StartTime) >= vMin * 60;
        IF vStart IS NOT NULL THEN
          INSERT INTO sam_StagingTable (AuditorNo, SampleNo, AdvocateNo, SessionDate, StartTime, StopTime)
          VALUES (AuditorNo, SampleNo, vAdv, vMon + INTERVAL vDay DAY, vStart, ADDTIME(vStart, SEC_TO_TIME(vMin * 60)));
          SET vPlaced = vPlaced + 1;
        END IF;
        SET vDay = vDay + 1;
      END WHILE;
    END LOOP;
    CLOSE cur;
    SELECT 'Go' AS MyMessage;
  END IF;
END //

DELIMITER ;
