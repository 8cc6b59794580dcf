USE smart;
DELIMITER //

-- Director -> manager -> supervisor groups and their advocates (ExternalUserEntry). Lists give
-- LookupNo/LookupTitle. Options: D directors of an ActiveGroup ('-- Select --' 0 first); M managers of a director; S supervisors
-- of a director and manager; SGNo the group of a director, manager and supervisor (scalar); A the
-- advocates of a group (SupervisorGroupNo) or, without one, every advocate matching Search; F advocates
-- matching Search; G a group's director, manager and supervisor; SV assign an advocate to a group
-- (created as an ActiveGroup 2 group when it does not exist), leaving other groups of that ActiveGroup.
CREATE PROCEDURE sys_UserList_All(IN `Option` VARCHAR(10), IN ActiveGroup INT, IN DirectorNo INT, IN ManagerNo INT,
  IN SupervisorNo INT, IN SupervisorGroupNo INT, IN AdvocateNo INT, IN Search VARCHAR(100))
BEGIN
  DECLARE sg INT;
  DECLARE ag INT;
  IF `Option` = 'D' THEN
    SELECT 0 AS LookupNo, '-- Select --' AS LookupTitle, '' AS s
    UNION
    SELECT DISTINCT u.UserNo, u.UserName, u.UserName
      FROM sys_SupervisorGroup g JOIN sam_User u ON u.UserNo = g.DirectorNo
     WHERE g.ActiveGroup = ActiveGroup ORDER BY s;
  ELSEIF `Option` = 'M' THEN
    SELECT DISTINCT u.UserNo AS LookupNo, u.UserName AS LookupTitle
      FROM sys_SupervisorGroup g JOIN sam_User u ON u.UserNo = g.ManagerNo
     WHERE g.ActiveGroup = ActiveGroup AND g.DirectorNo = DirectorNo ORDER BY u.UserName;
  ELSEIF `Option` = 'S' THEN
    SELECT DISTINCT u.UserNo AS LookupNo, u.UserName AS LookupTitle
      FROM sys_SupervisorGroup g JOIN sam_User u ON u.UserNo = g.SupervisorNo
     WHERE g.ActiveGroup = ActiveGroup AND g.DirectorNo = DirectorNo AND g.ManagerNo = ManagerNo ORDER BY u.UserName;
  ELSEIF `Option` = 'SGNo' THEN
    SELECT g.SGNo FROM sys_SupervisorGroup g
     WHERE g.ActiveGroup = ActiveGroup AND g.DirectorNo = DirectorNo AND g.ManagerNo = ManagerNo
       AND g.SupervisorNo = SupervisorNo
     LIMIT 1;
  ELSEIF `Option` IN ('A', 'F') THEN
    SELECT a.UserNo, IFNULL(g.SGNo, 0) AS SGNo, a.UserName AS Advocate, a.NTID, s.UserName AS Supervisor
      FROM sam_User a
      LEFT JOIN (sys_SupervisorGroupMember m JOIN sys_SupervisorGroup g ON g.SGNo = m.SGNo AND g.ActiveGroup = ActiveGroup)
             ON m.AdvocateNo = a.UserNo
      LEFT JOIN sam_User s ON s.UserNo = g.SupervisorNo
     WHERE a.CurrentStatus = 1
       AND (SupervisorGroupNo IS NULL OR g.SGNo = SupervisorGroupNo)
       AND (ActiveGroup = 2 OR g.SGNo IS NOT NULL)
       AND (IFNULL(TRIM(Search), '') = '' OR a.UserName LIKE CONCAT('%', TRIM(Search), '%')
            OR a.NTID LIKE CONCAT('%', TRIM(Search), '%'))
       AND (a.UserTypeNo = 4 OR EXISTS (SELECT 1 FROM sam_UserRole r WHERE r.UserNo = a.UserNo AND r.UserTypeNo = 4 AND r.ApplicationNo = 1))
     ORDER BY a.UserName;
  ELSEIF `Option` = 'G' THEN
    SELECT g.DirectorNo, g.ManagerNo, g.SupervisorNo FROM sys_SupervisorGroup g
     WHERE g.SGNo = SupervisorGroupNo AND g.ActiveGroup = ActiveGroup;
  ELSEIF `Option` = 'SV' THEN
    SELECT g.SGNo, g.ActiveGroup INTO sg, ag FROM sys_SupervisorGroup g
     WHERE g.DirectorNo = DirectorNo AND g.ManagerNo = ManagerNo AND g.SupervisorNo = SupervisorNo
     ORDER BY g.ActiveGroup DESC LIMIT 1;
    IF sg IS NULL THEN
      INSERT INTO sys_SupervisorGroup (DirectorNo, ManagerNo, SupervisorNo, ActiveGroup)
      VALUES (DirectorNo, ManagerNo, SupervisorNo, 2);
      SET sg = LAST_INSERT_ID(), ag = 2;
    END IF;
    DELETE m FROM sys_SupervisorGroupMember m JOIN sys_SupervisorGroup g ON g.SGNo = m.SGNo
     WHERE m.AdvocateNo = AdvocateNo AND g.ActiveGroup = ag;
    INSERT INTO sys_SupervisorGroupMember (SGNo, AdvocateNo) VALUES (sg, AdvocateNo);
  END IF;
END //

DELIMITER ;
