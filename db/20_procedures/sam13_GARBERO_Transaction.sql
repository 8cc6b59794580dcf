USE smart;
DELIMITER //

-- Advocate teams (supervisor groups) and their advocates. Options:
--   DDD directors, MDD managers of DirectorNo (0 = all), each list led by (0, All);
--   TL current teams by DirectorNo, ManagerNo (0 = all) and supervisor Name; TD one team;
--   TI add a team, TU change one, TX delete one; FT future teams, FTU change a future team's date;
--   UL active users (the supervisor, manager and director lists);
--   AL a team's current advocates, FA its future ones, CL advocates that may join it (Search);
--   AI add an advocate from EffectiveDate, AR remove a current one, FR a future one, FU re-date it;
--   CE count users with EmployeeID or NTID; NU register a new advocate user into the team.
-- Dates come as text (m/d/yyyy or yyyy-mm-dd).
CREATE PROCEDURE sam13_GARBERO_Transaction(IN `Option` VARCHAR(10), IN DirectorNo VARCHAR(20), IN ManagerNo VARCHAR(20),
  IN SupervisorNo VARCHAR(20), IN SupervisorGroupNo VARCHAR(20), IN Name VARCHAR(100), IN EffectiveDate VARCHAR(30),
  IN AdvocateNo VARCHAR(20), IN SGAdvocateNo VARCHAR(20), IN Search VARCHAR(100), IN AdminNo VARCHAR(20),
  IN UserName VARCHAR(100), IN NTID VARCHAR(50), IN EmployeeID VARCHAR(50), IN Email VARCHAR(150))
BEGIN
  DECLARE vDate DATE DEFAULT CURDATE();
  DECLARE vUser INT;
  IF TRIM(IFNULL(EffectiveDate, '')) REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}' THEN
    SET vDate = STR_TO_DATE(SUBSTRING_INDEX(TRIM(EffectiveDate), ' ', 1), '%m/%d/%Y');
  ELSEIF TRIM(IFNULL(EffectiveDate, '')) REGEXP '^[0-9]{4}-[0-9]{1,2}-[0-9]{1,2}' THEN
    SET vDate = DATE(LEFT(TRIM(EffectiveDate), 10));
  END IF;
  IF `Option` = 'DDD' OR `Option` = 'MDD' THEN
    SELECT 0 AS LookupNo, '-- All --' AS LookupTitle, 0 AS s
    UNION
    SELECT DISTINCT u.UserNo, u.UserName, 1
      FROM sam_SupervisorGroup g JOIN sam_User u ON u.UserNo = IF(`Option` = 'DDD', g.DirectorNo, g.ManagerNo)
     WHERE g.Status = 1 AND (`Option` = 'DDD' OR IFNULL(DirectorNo, '0') IN ('', '0') OR g.DirectorNo = DirectorNo)
    ORDER BY s, LookupTitle;
  ELSEIF `Option` = 'TL' OR `Option` = 'FT' OR `Option` = 'TD' THEN
    SELECT g.SupervisorGroupNo, g.SupervisorNo, g.ManagerNo, g.DirectorNo, g.BackupSupervisorNo, g.BackupManagerNo,
           g.BackupDirectorNo, s.UserName AS Supervisor, m.UserName AS Manager, d.UserName AS Director,
           DATE_FORMAT(g.EffectiveDate, '%m/%d/%Y') AS EffectiveDate,
           (SELECT COUNT(*) FROM sam_SupervisorGroupAdvocate a WHERE a.SupervisorGroupNo = g.SupervisorGroupNo
               AND a.EffectiveDate <= CURDATE() AND (a.EndDate IS NULL OR a.EndDate > CURDATE())) AS NoOfAdvocates
      FROM sam_SupervisorGroup g
      LEFT JOIN sam_User s ON s.UserNo = g.SupervisorNo
      LEFT JOIN sam_User m ON m.UserNo = g.ManagerNo
      LEFT JOIN sam_User d ON d.UserNo = g.DirectorNo
     WHERE g.Status = 1
       AND CASE `Option`
           WHEN 'TD' THEN g.SupervisorGroupNo = SupervisorGroupNo
           WHEN 'FT' THEN g.EffectiveDate > CURDATE()
           ELSE g.EffectiveDate <= CURDATE()
                AND (IFNULL(DirectorNo, '0') IN ('', '0') OR g.DirectorNo = DirectorNo)
                AND (IFNULL(ManagerNo, '0') IN ('', '0') OR g.ManagerNo = ManagerNo)
                AND IFNULL(s.UserName, '') LIKE CONCAT('%', TRIM(IFNULL(Name, '')), '%') END
     ORDER BY s.UserName;
  ELSEIF `Option` = 'TI' THEN
    INSERT INTO sam_SupervisorGroup (SupervisorNo, ManagerNo, DirectorNo, EffectiveDate, Status, AdminNo)
    VALUES (SupervisorNo, NULLIF(ManagerNo, ''), NULLIF(DirectorNo, ''), vDate, 1, NULLIF(AdminNo, ''));
  ELSEIF `Option` = 'TU' THEN
    UPDATE sam_SupervisorGroup g SET g.SupervisorNo = IFNULL(NULLIF(SupervisorNo, ''), g.SupervisorNo),
           g.ManagerNo = NULLIF(ManagerNo, ''), g.DirectorNo = NULLIF(DirectorNo, ''), g.AdminNo = NULLIF(AdminNo, '')
     WHERE g.SupervisorGroupNo = SupervisorGroupNo;
  ELSEIF `Option` = 'FTU' THEN
    UPDATE sam_SupervisorGroup g SET g.EffectiveDate = vDate WHERE g.SupervisorGroupNo = SupervisorGroupNo;
  ELSEIF `Option` = 'TX' THEN
    DELETE FROM sam_SupervisorGroupAdvocate WHERE sam_SupervisorGroupAdvocate.SupervisorGroupNo = SupervisorGroupNo;
    DELETE FROM sam_SupervisorGroup WHERE sam_SupervisorGroup.SupervisorGroupNo = SupervisorGroupNo;
  ELSEIF `Option` = 'UL' THEN
    SELECT u.UserNo, u.UserName FROM sam_User u WHERE u.CurrentStatus = 1 ORDER BY u.UserName;
  ELSEIF `Option` = 'AL' OR `Option` = 'FA' THEN
    SELECT a.SGAdvocateNo, a.AdvocateNo, u.UserName AS Advocate, u.NTID, DATE_FORMAT(a.EffectiveDate, '%m/%d/%Y') AS EffectiveDate
      FROM sam_SupervisorGroupAdvocate a JOIN sam_User u ON u.UserNo = a.AdvocateNo
     WHERE a.SupervisorGroupNo = SupervisorGroupNo
       AND IF(`Option` = 'AL', a.EffectiveDate <= CURDATE() AND (a.EndDate IS NULL OR a.EndDate > CURDATE()), a.EffectiveDate > CURDATE())
     ORDER BY u.UserName;
  ELSEIF `Option` = 'CL' THEN
    SELECT u.UserNo, CONCAT(u.UserName, ' (', u.NTID, ')') AS UserName FROM sam_User u
     WHERE u.CurrentStatus = 1 AND (u.UserName LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%') OR u.NTID LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%'))
       AND NOT EXISTS (SELECT 1 FROM sam_SupervisorGroupAdvocate a WHERE a.AdvocateNo = u.UserNo AND a.SupervisorGroupNo = SupervisorGroupNo
                        AND (a.EndDate IS NULL OR a.EndDate > CURDATE()))
     ORDER BY u.UserName;
  ELSEIF `Option` = 'AI' OR `Option` = 'NU' THEN
    IF `Option` = 'NU' THEN
      INSERT INTO sam_User (UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES (UserName, NTID, EmployeeID, Email, 1, 1);
      SET vUser = LAST_INSERT_ID();
    ELSE
      SET vUser = NULLIF(AdvocateNo, '');
    END IF;
    IF vUser IS NOT NULL AND IFNULL(SupervisorGroupNo, '') <> '' THEN
      UPDATE sam_SupervisorGroupAdvocate a SET a.EndDate = vDate
       WHERE a.AdvocateNo = vUser AND a.EffectiveDate < vDate AND (a.EndDate IS NULL OR a.EndDate > vDate);
      DELETE FROM sam_SupervisorGroupAdvocate WHERE sam_SupervisorGroupAdvocate.AdvocateNo = vUser
         AND sam_SupervisorGroupAdvocate.EffectiveDate >= vDate;
      INSERT INTO sam_SupervisorGroupAdvocate (SupervisorGroupNo, AdvocateNo, EffectiveDate, AdminNo)
      VALUES (SupervisorGroupNo, vUser, vDate, NULLIF(AdminNo, ''));
    END IF;
  ELSEIF `Option` = 'AR' THEN
    UPDATE sam_SupervisorGroupAdvocate a SET a.EndDate = CURDATE() WHERE a.SGAdvocateNo = SGAdvocateNo;
  ELSEIF `Option` = 'FR' THEN
    UPDATE sam_SupervisorGroupAdvocate a JOIN sam_SupervisorGroupAdvocate f ON f.AdvocateNo = a.AdvocateNo AND f.SGAdvocateNo = SGAdvocateNo
       SET a.EndDate = NULL WHERE a.EndDate = f.EffectiveDate;
    DELETE FROM sam_SupervisorGroupAdvocate WHERE sam_SupervisorGroupAdvocate.SGAdvocateNo = SGAdvocateNo;
  ELSEIF `Option` = 'FU' THEN
    UPDATE sam_SupervisorGroupAdvocate a SET a.EffectiveDate = vDate WHERE a.SGAdvocateNo = SGAdvocateNo;
  ELSEIF `Option` = 'CE' THEN
    SELECT COUNT(*) AS UserCount FROM sam_User u WHERE u.EmployeeID = TRIM(EmployeeID) OR u.NTID = TRIM(NTID);
  END IF;
END //

DELIMITER ;
