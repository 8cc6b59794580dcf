USE smart;
DELIMITER //

-- Site.master setUserName: the user's name for a user number.
CREATE PROCEDURE p11_Read_UserNo(IN `Option` VARCHAR(20), IN UserNo VARCHAR(20))
BEGIN
  IF `Option` = 'UserNo' THEN
    SELECT u.UserName FROM sam_User u WHERE u.UserNo = UserNo;
  END IF;
END //

DELIMITER ;
