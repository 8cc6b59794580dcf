USE smart;
DELIMITER //

-- Supervisor groups by NTID. Options: 1 groups whose supervisor, manager or director name holds
-- Name; 2 check an NTID (a manager or director) and 3 check a supervisor's NTID, one row OK/UserName;
-- 4 create a group from SupervisorNTID, ManagerNTID, DirectorNTID; 5 delete group SupervisorGroupNo.
CREATE PROCEDURE sam7_FindSupervisorGroup(IN `Option` VARCHAR(10), IN Name VARCHAR(100), IN NTID VARCHAR(50),
  IN SupervisorNTID VARCHAR(50), IN ManagerNTID VARCHAR(50), IN DirectorNTID VARCHAR(50), IN SupervisorGroupNo VARCHAR(20))
BEGIN
  DECLARE vUser INT;
  DECLARE vName VARCHAR(100);
  IF `Option` = '1' THEN
    SELECT g.SupervisorGroupNo, s.UserName AS Supervisor, s.NTID AS SupervisorNTID, m.UserName AS Manager,
           d.UserName AS Director, g.EffectiveDate,
           (SELECT COUNT(*) FROM sam_SupervisorGroupAdvocate a WHERE a.SupervisorGroupNo = g.SupervisorGroupNo
               AND a.EffectiveDate <= CURDATE() AND (a.EndDate IS NULL OR a.EndDate > CURDATE())) AS NoOfAdvocates
      FROM sam_SupervisorGroup g
      JOIN sam_User s ON s.UserNo = g.SupervisorNo
      LEFT JOIN sam_User m ON m.UserNo = g.ManagerNo
      LEFT JOIN sam_User d ON d.UserNo = g.DirectorNo
     WHERE g.Status = 1 AND CONCAT_WS(' ', s.UserName, m.UserName, d.UserName) LIKE CONCAT('%', TRIM(IFNULL(Name, '')), '%')
     ORDER BY s.UserName;
  ELSEIF `Option` = '2' OR `Option` = '3' THEN
    SELECT u.UserNo, u.UserName INTO vUser, vName FROM sam_User u WHERE u.NTID = TRIM(NTID) AND u.CurrentStatus = 1 LIMIT 1;
    IF vUser IS NULL THEN
      SELECT 'Not found' AS OK, '' AS UserName;
    ELSEIF `Option` = '3' AND EXISTS (SELECT 1 FROM sam_SupervisorGroup g WHERE g.SupervisorNo = vUser AND g.Status = 1) THEN
      SELECT 'Has a group' AS OK, vName AS UserName;
    ELSE
      SELECT 'OK' AS OK, vName AS UserName;
    END IF;
  ELSEIF `Option` = '4' THEN
    INSERT INTO sam_SupervisorGroup (SupervisorNo, ManagerNo, DirectorNo, EffectiveDate, Status)
    SELECT s.UserNo, m.UserNo, d.UserNo, CURDATE(), 1
      FROM sam_User s, sam_User m, sam_User d
     WHERE s.NTID = TRIM(SupervisorNTID) AND m.NTID = TRIM(ManagerNTID) AND d.NTID = TRIM(DirectorNTID);
  ELSEIF `Option` = '5' THEN
    DELETE FROM sam_SupervisorGroupAdvocate WHERE sam_SupervisorGroupAdvocate.SupervisorGroupNo = SupervisorGroupNo;
    DELETE FROM sam_SupervisorGroup WHERE sam_SupervisorGroup.SupervisorGroupNo = SupervisorGroupNo;
    SELECT ROW_COUNT() AS Deleted;
  END IF;
END //

DELIMITER ;
