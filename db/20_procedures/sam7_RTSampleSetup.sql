USE smart;
DELIMITER //

-- RTSampleSetup. Options: 1 the samples of a type (0 = all); 2 a sample's advocates (Ready = the
-- weekly schedule has exactly two days); 3 the advocates to add (AdvocateTypeNo 0: active users
-- with no assignment at all; 1: active users not in the sample whose name or NT id has Search);
-- 4 add an advocate with an auditor; 5 an assignment's profile; 6 remove an assignment; 7 the
-- auditors to choose (0 = none chosen); 8 change an assignment's auditor; 9 set a weekday's time;
-- 10 clear a weekday; 11 an assignment's seven weekdays; 12 schedule the sample's sessions for
-- the next 14 days from the weekly schedules.
CREATE PROCEDURE sam7_RTSampleSetup(IN `Option` VARCHAR(10), IN SampleTypeNo INT, IN SampleNo INT,
  IN Search VARCHAR(100), IN AdvocateTypeNo INT, IN AdvocateNo INT, IN AuditorNo INT, IN AssignmentNo INT,
  IN UniqueNo INT, IN WeekdayNo INT, IN TimeNo INT)
BEGIN
  IF `Option` = '1' THEN
    SELECT s.SampleNo, s.SampleName, t.LookupTitle AS SampleType,
           (SELECT COUNT(*) FROM sam_SampleAdvocate a WHERE a.SampleNo = s.SampleNo AND a.Deleted = 0) AS Advocates
      FROM sam_Sample s
      LEFT JOIN sam_System_CodeList t ON t.LookUpCategory = 'SampleType' AND t.LookUpNo = s.SampleTypeNo
     WHERE s.Deleted = 0 AND s.Status = 1 AND (IFNULL(SampleTypeNo, 0) = 0 OR s.SampleTypeNo = SampleTypeNo)
     ORDER BY s.SampleName;
  ELSEIF `Option` = '2' THEN
    SELECT a.AssignmentNo, a.AdvocateNo, u.UserName AS AdvocateName, au.UserName AS AuditorName,
           (SELECT COUNT(*) FROM sam_RTSchedule r WHERE r.AssignmentNo = a.AssignmentNo) AS Weekdays,
           IF((SELECT COUNT(*) FROM sam_RTSchedule r WHERE r.AssignmentNo = a.AssignmentNo) = 2, 1, 0) AS Ready
      FROM sam_SampleAdvocate a JOIN sam_User u ON u.UserNo = a.AdvocateNo
      LEFT JOIN sam_User au ON au.UserNo = a.AuditorNo
     WHERE a.SampleNo = SampleNo AND a.Deleted = 0 ORDER BY u.UserName;
  ELSEIF `Option` = '3' THEN
    SELECT u.UserNo AS AdvocateNo, u.UserName AS AdvocateName, u.NTID FROM sam_User u
     WHERE u.CurrentStatus = 1
       AND ((IFNULL(AdvocateTypeNo, 0) = 0 AND NOT EXISTS (SELECT 1 FROM sam_SampleAdvocate a WHERE a.AdvocateNo = u.UserNo AND a.Deleted = 0))
         OR (AdvocateTypeNo = 1 AND NOT EXISTS (SELECT 1 FROM sam_SampleAdvocate a WHERE a.SampleNo = SampleNo AND a.AdvocateNo = u.UserNo AND a.Deleted = 0)
             AND (IFNULL(TRIM(Search), '') = '' OR u.UserName LIKE CONCAT('%', TRIM(Search), '%') OR u.NTID LIKE CONCAT('%', TRIM(Search), '%'))))
     ORDER BY u.UserName;
  ELSEIF `Option` = '4' THEN
    INSERT INTO sam_SampleAdvocate (SampleNo, AdvocateNo, AuditorNo, AddedDate) VALUES (SampleNo, AdvocateNo, AuditorNo, NOW());
  ELSEIF `Option` = '5' THEN
    SELECT a.AssignmentNo, s.SampleName, u.UserName AS AdvocateName, u.NTID, a.AuditorNo, au.UserName AS AuditorName
      FROM sam_SampleAdvocate a JOIN sam_Sample s ON s.SampleNo = a.SampleNo JOIN sam_User u ON u.UserNo = a.AdvocateNo
      LEFT JOIN sam_User au ON au.UserNo = a.AuditorNo
     WHERE a.AssignmentNo = AssignmentNo;
  ELSEIF `Option` = '6' THEN
    UPDATE sam_SampleAdvocate a SET a.Deleted = 1, a.DeletedDate = NOW() WHERE a.AssignmentNo = AssignmentNo;
  ELSEIF `Option` = '7' THEN
    SELECT 0 AS LookupNo, '-- Select Auditor --' AS LookupTitle
    UNION ALL
    SELECT x.UserNo, x.UserName FROM (SELECT u.UserNo, u.UserName FROM sam_User u WHERE u.CurrentStatus = 1 ORDER BY u.UserName LIMIT 100000) x;
  ELSEIF `Option` = '8' THEN
    UPDATE sam_SampleAdvocate a SET a.AuditorNo = IFNULL(AuditorNo, a.AuditorNo) WHERE a.AssignmentNo = AssignmentNo;
  ELSEIF `Option` = '9' THEN
    INSERT INTO sam_RTSchedule (AssignmentNo, WeekdayNo, TimeNo) VALUES (AssignmentNo, WeekdayNo, TimeNo)
      ON DUPLICATE KEY UPDATE TimeNo = VALUES(TimeNo);
  ELSEIF `Option` = '10' THEN
    DELETE FROM sam_RTSchedule WHERE sam_RTSchedule.AssignmentNo = AssignmentNo AND sam_RTSchedule.WeekdayNo = WeekdayNo;
  ELSEIF `Option` = '11' THEN
    CREATE OR REPLACE TEMPORARY TABLE rt_week (UniqueNo INT, WeekdayNo INT, WeekdayName VARCHAR(100), TimeNo INT, Checked TINYINT(1), SortOrder INT);
    INSERT INTO rt_week
      SELECT IFNULL(r.UniqueNo, 0), c.LookupValue, c.LookupTitle, IFNULL(r.TimeNo, -1), r.UniqueNo IS NOT NULL, c.SortOrder
        FROM sam_System_CodeList c
        LEFT JOIN sam_RTSchedule r ON r.AssignmentNo = AssignmentNo AND r.WeekdayNo = c.LookupValue
       WHERE c.LookUpCategory = 'WeekDay' AND c.Status = 1;
    SELECT w.UniqueNo, w.WeekdayNo, w.WeekdayName, w.TimeNo, w.Checked FROM rt_week w ORDER BY w.SortOrder;
    DROP TEMPORARY TABLE rt_week;
  ELSEIF `Option` = '12' THEN
    INSERT IGNORE INTO sam_RTSession (SampleNo, AssignmentNo, AdvocateNo, AuditorNo, SessionDate, TimeNo)
      SELECT a.SampleNo, a.AssignmentNo, a.AdvocateNo, a.AuditorNo, CURDATE() + INTERVAL d.seq DAY, r.TimeNo
        FROM sam_SampleAdvocate a JOIN sam_RTSchedule r ON r.AssignmentNo = a.AssignmentNo
        JOIN seq_1_to_14 d ON WEEKDAY(CURDATE() + INTERVAL d.seq DAY) + 1 = r.WeekdayNo
       WHERE a.SampleNo = SampleNo AND a.Deleted = 0;
  END IF;
END //

DELIMITER ;
