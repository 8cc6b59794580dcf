USE smart;
DELIMITER //

-- SampleSetup. Options: 2 the samples by group, status (-1 all), office, level (0 all) and search
-- text; 1 one sample's profile (none given: the newest, as after adding one); 3 update a profile; 4 add a sample.
CREATE PROCEDURE sam6_SampleSetup(IN `Option` VARCHAR(10), IN SampleNo VARCHAR(20), IN SampleGroupNo INT,
  IN CurrentStatus INT, IN OfficeNo INT, IN SampleLevelNo INT, IN Search VARCHAR(100),
  IN SampleName VARCHAR(100), IN SampleTypeNo INT, IN SampleSize VARCHAR(20), IN AuditPerAdvocate VARCHAR(20),
  IN DailyLimit VARCHAR(20), IN Description VARCHAR(255), IN StartDate VARCHAR(20), IN EndDate VARCHAR(20),
  IN OfficeContact VARCHAR(100), IN Priority VARCHAR(20), IN OfficeQueue VARCHAR(100))
BEGIN
  IF `Option` = '2' THEN
    SELECT s.SampleNo, s.SampleName, g.LookupTitle AS SampleGroup, o.LookupTitle AS Office,
           l.LookupTitle AS SampleLevel, s.SampleSize, s.Status AS CurrentStatus
      FROM sam_Sample s
      LEFT JOIN sam_System_CodeList g ON g.LookUpCategory = 'SampleGroup' AND IFNULL(g.LookupValue, g.LookUpNo) = s.SampleGroupNo
      LEFT JOIN sam_System_CodeList o ON o.LookUpCategory = 'Office' AND o.LookUpNo = s.OfficeNo
      LEFT JOIN sam_System_CodeList l ON l.LookUpCategory = 'Level' AND l.LookUpNo = s.SampleLevelNo
     WHERE s.Deleted = 0
       AND (IFNULL(SampleGroupNo, 0) = 0 OR s.SampleGroupNo = SampleGroupNo)
       AND (IFNULL(CurrentStatus, -1) = -1 OR s.Status = CurrentStatus)
       AND (IFNULL(OfficeNo, 0) = 0 OR s.OfficeNo = OfficeNo)
       AND (IFNULL(SampleLevelNo, 0) = 0 OR s.SampleLevelNo = SampleLevelNo)
       AND (IFNULL(TRIM(Search), '') = '' OR s.SampleName LIKE CONCAT('%', TRIM(Search), '%'))
     ORDER BY s.SampleName;
  ELSEIF `Option` = '1' THEN
    SELECT s.SampleNo, s.SampleName, s.SampleGroupNo, s.SampleTypeNo, s.SampleSize, s.AuditPerAdvocate,
           s.DailyLimit, s.Description, DATE_FORMAT(s.StartDate, '%Y-%m-%d') AS StartDate,
           DATE_FORMAT(s.EndDate, '%Y-%m-%d') AS EndDate, s.OfficeNo, s.OfficeContact, s.Priority,
           (SELECT MIN(b.TeamNo) FROM sam_BuddyGroupSample b WHERE b.SampleNo = s.SampleNo AND b.CurrentStatus = 1) AS BuddyGroupNo,
           s.SampleLevelNo, s.OfficeQueue, s.Status AS CurrentStatus
      FROM sam_Sample s WHERE s.SampleNo = SampleNo OR (IFNULL(SampleNo, '') = '' AND s.SampleNo = (SELECT MAX(m.SampleNo) FROM sam_Sample m));
  ELSEIF `Option` = '3' THEN
    UPDATE sam_Sample s SET s.SampleName = SampleName, s.SampleGroupNo = IFNULL(SampleGroupNo, 0),
           s.SampleTypeNo = IFNULL(SampleTypeNo, 0), s.SampleSize = NULLIF(TRIM(SampleSize), ''), s.AuditPerAdvocate = NULLIF(TRIM(AuditPerAdvocate), ''),
           s.DailyLimit = NULLIF(TRIM(DailyLimit), ''), s.Description = Description, s.StartDate = NULLIF(TRIM(StartDate), ''), s.EndDate = NULLIF(TRIM(EndDate), ''),
           s.OfficeNo = IFNULL(OfficeNo, 0), s.OfficeContact = OfficeContact, s.Priority = NULLIF(TRIM(Priority), ''),
           s.SampleLevelNo = IFNULL(SampleLevelNo, 0), s.OfficeQueue = OfficeQueue, s.Status = IFNULL(CurrentStatus, 0)
     WHERE s.SampleNo = SampleNo;
  ELSEIF `Option` = '4' THEN
    INSERT INTO sam_Sample (SampleName, SampleGroupNo, SampleTypeNo, SampleSize, AuditPerAdvocate, DailyLimit,
           Description, StartDate, EndDate, OfficeNo, OfficeContact, Priority, SampleLevelNo, OfficeQueue, Status)
    VALUES (SampleName, IFNULL(SampleGroupNo, 0), IFNULL(SampleTypeNo, 0), NULLIF(TRIM(SampleSize), ''), NULLIF(TRIM(AuditPerAdvocate), ''),
           NULLIF(TRIM(DailyLimit), ''), Description, NULLIF(TRIM(StartDate), ''), NULLIF(TRIM(EndDate), ''), IFNULL(OfficeNo, 0), OfficeContact,
           NULLIF(TRIM(Priority), ''), IFNULL(SampleLevelNo, 0),
           OfficeQueue, IFNULL(CurrentStatus, 1));
  END IF;
END //

DELIMITER ;
