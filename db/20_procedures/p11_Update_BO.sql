USE smart;
DELIMITER //

-- p11_QM_Review: the QM reassigns a case to a BO team and BO member.
CREATE PROCEDURE p11_Update_BO(IN BONo VARCHAR(20), IN BOTeamNo VARCHAR(20), IN UniqueInstanceNo VARCHAR(20))
BEGIN
  UPDATE p11_IntakeForm i
     SET i.BONo = IFNULL(NULLIF(BONo, ''), 0), i.BOTeamNo = IFNULL(NULLIF(BOTeamNo, ''), 0), i.UpdatedDate = NOW()
   WHERE i.UniqueInstanceNo = UniqueInstanceNo;
END //

DELIMITER ;
