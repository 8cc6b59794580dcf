USE smart;
DELIMITER //

-- A supervisor's own team. Options: GSGN the current supervisor group of supervisor AdminNo.
CREATE PROCEDURE sam13_OMD_Transaction(IN `Option` VARCHAR(10), IN AdminNo VARCHAR(20))
BEGIN
  IF `Option` = 'GSGN' THEN
    SELECT MAX(g.SupervisorGroupNo) AS SupervisorGroupNo FROM sam_SupervisorGroup g
     WHERE g.SupervisorNo = AdminNo AND g.Status = 1 AND g.EffectiveDate <= CURDATE();
  END IF;
END //

DELIMITER ;
