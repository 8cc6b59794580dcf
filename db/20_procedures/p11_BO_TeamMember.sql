USE smart;
DELIMITER //

-- A case's back-office facts. BOLocation (UniqueInstanceNo): the location of the case's QR team
-- (else of its sample). GetBusinessType (UniqueInstanceNo): the case's business type.
-- BOLocationIntake (BOTeam): the location of that team.
CREATE PROCEDURE p11_BO_TeamMember(IN `Option` VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN BOTeam VARCHAR(20))
BEGIN
  IF `Option` = 'BOLocationIntake' THEN
    SELECT t.LocationNo FROM p11_Team t WHERE t.TeamNo = IFNULL(NULLIF(BOTeam, ''), 0);
  ELSEIF `Option` = 'BOLocation' THEN
    SELECT IF(IFNULL(t.LocationNo, 0) <> 0, t.LocationNo, s.LocationNo) AS LocationNo
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN p11_Team t ON t.TeamNo = i.QRTeamNo
     WHERE i.UniqueInstanceNo = IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  ELSEIF `Option` = 'GetBusinessType' THEN
    SELECT i.BusinessTypeNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  END IF;
END //

DELIMITER ;
