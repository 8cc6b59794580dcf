USE smart;
DELIMITER //

-- An advocate's recorded supervisor. Options: S (or none) the record of UserNo with names;
-- I add or refresh it from the advocate's current supervisor group; D delete it.
CREATE PROCEDURE sam7_FindAdvocateSupervisor(IN UserNo VARCHAR(20), IN `Option` VARCHAR(10))
BEGIN
  IF `Option` = 'I' THEN
    DELETE FROM sam_AdvocateSupervisor WHERE sam_AdvocateSupervisor.UserNo = UserNo;
    INSERT INTO sam_AdvocateSupervisor (UserNo, SupervisorGroupNo, SupervisorNo, ManagerNo, DirectorNo)
    SELECT a.AdvocateNo, g.SupervisorGroupNo, g.SupervisorNo, g.ManagerNo, g.DirectorNo
      FROM sam_SupervisorGroupAdvocate a JOIN sam_SupervisorGroup g ON g.SupervisorGroupNo = a.SupervisorGroupNo
     WHERE a.AdvocateNo = UserNo AND a.EffectiveDate <= CURDATE() AND (a.EndDate IS NULL OR a.EndDate > CURDATE())
     ORDER BY a.EffectiveDate DESC LIMIT 1;
  ELSEIF `Option` = 'D' THEN
    DELETE FROM sam_AdvocateSupervisor WHERE sam_AdvocateSupervisor.UserNo = UserNo;
  ELSE
    SELECT r.UserNo, u.UserName AS Advocate, r.SupervisorGroupNo, s.UserName AS Supervisor, m.UserName AS Manager,
           d.UserName AS Director, r.DateUpdated
      FROM sam_AdvocateSupervisor r
      JOIN sam_User u ON u.UserNo = r.UserNo
      LEFT JOIN sam_User s ON s.UserNo = r.SupervisorNo
      LEFT JOIN sam_User m ON m.UserNo = r.ManagerNo
      LEFT JOIN sam_User d ON d.UserNo = r.DirectorNo
     WHERE r.UserNo = UserNo;
  END IF;
END //

DELIMITER ;
