USE smart;
DELIMITER //

-- Sends a case's notification mail by putting it in the outbox (p11_Notification table).
-- Delivery 48Hour: to the active members of the case's QR team, that the case is open over 48 hours.
CREATE PROCEDURE p11_Notification(IN Delivery VARCHAR(50), IN UniqueInstanceNo VARCHAR(20))
BEGIN
  DECLARE vCase INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  IF Delivery = '48Hour' THEN
    INSERT INTO p11_Notification (Delivery, UniqueInstanceNo, MailTo, Subject, Body, CreatedDate)
    SELECT '48Hour', i.UniqueInstanceNo,
           (SELECT GROUP_CONCAT(DISTINCT u.Email ORDER BY u.Email SEPARATOR ';') FROM p11_TeamMember m
              JOIN sam_User u ON u.UserNo = m.UserNo
             WHERE m.TeamNo = i.QRTeamNo AND m.CurrentStatus = 1 AND m.Deleted = 0 AND u.Email IS NOT NULL),
           CONCAT('Case ', i.UniqueInstanceNo, ' open more than 48 hours'),
           CONCAT('Case ', i.UniqueInstanceNo, ' (', s.SampleTitle, ') was created ', DATE_FORMAT(i.CreatedDate, '%Y-%m-%d %H:%i'),
                  ' and is still open at audit stage ', i.StageNo, '.'),
           NOW()
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
     WHERE i.UniqueInstanceNo = vCase;
  END IF;
END //

DELIMITER ;
