USE smart;
DELIMITER //

-- login.aspx: one row always; ReturnMessage is 'Success' or the reason the NT id is refused.
CREATE PROCEDURE sam3_PWDVerification(IN NTID VARCHAR(50))
BEGIN
  DECLARE vUserNo INT DEFAULT NULL;
  DECLARE vStatus TINYINT DEFAULT NULL;
  SELECT u.UserNo, u.CurrentStatus INTO vUserNo, vStatus FROM sam_User u WHERE u.NTID = NTID LIMIT 1;
  IF vUserNo IS NULL THEN
    SELECT 0 AS ReturnUserNo, CONCAT('Your ID (', IFNULL(NTID, ''), ') is not registered in SAM. Please contact your administrator.') AS ReturnMessage,
           0 AS ReturnUserJobTypeNo, '' AS ReturnUserName, '' AS ReturnEmail;
  ELSEIF vStatus = 0 THEN
    SELECT vUserNo AS ReturnUserNo, 'Your account is inactive. Please contact your administrator.' AS ReturnMessage,
           0 AS ReturnUserJobTypeNo, '' AS ReturnUserName, '' AS ReturnEmail;
  ELSE
    INSERT INTO sam_LogRecord (UserNo, DateLogin) VALUES (vUserNo, NOW());
    SELECT u.UserNo AS ReturnUserNo, 'Success' AS ReturnMessage, u.UserTypeNo AS ReturnUserJobTypeNo,
           u.UserName AS ReturnUserName, IFNULL(u.Email, '') AS ReturnEmail
      FROM sam_User u WHERE u.UserNo = vUserNo;
  END IF;
END //

DELIMITER ;
