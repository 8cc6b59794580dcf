USE smart;
DELIMITER //

-- Directors, managers, supervisors and advocates of the supervisor groups. Options: D directors,
-- M managers of a director, S supervisors of a director and manager (as LookupNo/LookupTitle);
-- SGNo the group of a supervisor, manager and director; A a group's current advocates and F
-- advocates found by name (filtered by Search), each with its current group (SGNo; A without
-- SupervisorGroupNo lists every active user found); G a group's director, manager and supervisor;
-- SV assign an advocate to a group from today.
-- ActiveGroup 1 lists active groups, 0 inactive ones (ExternalUserEntry's 2, external users, the active ones).
CREATE PROCEDURE sys_UserList_All(IN `Option` VARCHAR(10), IN ActiveGroup VARCHAR(10), IN DirectorNo VARCHAR(20),
  IN ManagerNo VARCHAR(20), IN SupervisorNo VARCHAR(20), IN AdvocateNo VARCHAR(20), IN SupervisorGroupNo VARCHAR(20),
  IN Search VARCHAR(100))
BEGIN
  DECLARE vActive INT DEFAULT IF(IFNULL(ActiveGroup, '1') = '0', 0, 1);
  DECLARE vSearch VARCHAR(100) DEFAULT CONCAT('%', TRIM(IFNULL(Search, '')), '%');
  DECLARE vGroup INT;
  IF `Option` = 'D' THEN
    SELECT 0 AS LookupNo, '-- Select director --' AS LookupTitle, 0 AS s
    UNION
    SELECT DISTINCT u.UserNo, u.UserName, 1 FROM sam_SupervisorGroup g JOIN sam_User u ON u.UserNo = g.DirectorNo
     WHERE g.Status = vActive AND g.EffectiveDate <= CURDATE()
    ORDER BY s, LookupTitle;
  ELSEIF `Option` = 'M' THEN
    SELECT DISTINCT u.UserNo AS LookupNo, u.UserName AS LookupTitle
      FROM sam_SupervisorGroup g JOIN sam_User u ON u.UserNo = g.ManagerNo
     WHERE g.Status = vActive AND g.EffectiveDate <= CURDATE() AND g.DirectorNo = DirectorNo
     ORDER BY u.UserName;
  ELSEIF `Option` = 'S' THEN
    SELECT DISTINCT u.UserNo AS LookupNo, u.UserName AS LookupTitle
      FROM sam_SupervisorGroup g JOIN sam_User u ON u.UserNo = g.SupervisorNo
     WHERE g.Status = vActive AND g.EffectiveDate <= CURDATE() AND g.DirectorNo = DirectorNo AND g.ManagerNo = ManagerNo
     ORDER BY u.UserName;
  ELSEIF `Option` = 'SGNo' THEN
    SELECT MAX(g.SupervisorGroupNo) AS SupervisorGroupNo FROM sam_SupervisorGroup g
     WHERE g.Status = vActive AND g.EffectiveDate <= CURDATE()
       AND g.SupervisorNo = SupervisorNo AND g.ManagerNo = ManagerNo AND g.DirectorNo = DirectorNo;
  ELSEIF `Option` = 'A' OR `Option` = 'F' THEN
    SELECT u.UserNo, u.UserName AS Advocate, u.NTID, s.UserName AS Supervisor, IFNULL(a.SupervisorGroupNo, 0) AS SGNo
      FROM sam_User u
      LEFT JOIN sam_SupervisorGroupAdvocate a ON a.AdvocateNo = u.UserNo AND a.EffectiveDate <= CURDATE()
                AND (a.EndDate IS NULL OR a.EndDate > CURDATE())
      LEFT JOIN sam_SupervisorGroup g ON g.SupervisorGroupNo = a.SupervisorGroupNo
      LEFT JOIN sam_User s ON s.UserNo = g.SupervisorNo
     WHERE (u.UserName LIKE vSearch OR u.NTID LIKE vSearch)
       AND IF(`Option` = 'A', IF(SupervisorGroupNo IS NULL, u.CurrentStatus = 1, a.SupervisorGroupNo = SupervisorGroupNo),
              u.CurrentStatus = 1 AND TRIM(IFNULL(Search, '')) <> '')
     ORDER BY u.UserName;
  ELSEIF `Option` = 'G' THEN
    SELECT g.DirectorNo, g.ManagerNo, g.SupervisorNo FROM sam_SupervisorGroup g WHERE g.SupervisorGroupNo = SupervisorGroupNo;
  ELSEIF `Option` = 'SV' THEN
    SELECT MAX(g.SupervisorGroupNo) INTO vGroup FROM sam_SupervisorGroup g
     WHERE g.Status = 1 AND g.EffectiveDate <= CURDATE()
       AND g.SupervisorNo = SupervisorNo AND g.ManagerNo = ManagerNo AND g.DirectorNo = DirectorNo;
    IF vGroup IS NOT NULL AND IFNULL(AdvocateNo, '') <> '' THEN
      UPDATE sam_SupervisorGroupAdvocate a SET a.EndDate = CURDATE()
       WHERE a.AdvocateNo = AdvocateNo AND a.EffectiveDate <= CURDATE() AND (a.EndDate IS NULL OR a.EndDate > CURDATE());
      INSERT INTO sam_SupervisorGroupAdvocate (SupervisorGroupNo, AdvocateNo, EffectiveDate) VALUES (vGroup, AdvocateNo, CURDATE());
    END IF;
  END IF;
END //

DELIMITER ;
