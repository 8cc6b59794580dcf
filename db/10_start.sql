-- What the start needs: users and their sign-in check, the code list, menus and their
-- assignment to users, the logout record.
USE smart;

CREATE TABLE sam_System_CodeList (
  LookUpNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  LookUpCategory VARCHAR(100) NOT NULL,
  LookupTitle VARCHAR(255) NOT NULL,
  LookupValue VARCHAR(255) NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  KEY (LookUpCategory)
);

CREATE TABLE sam_User (
  UserNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserName VARCHAR(100) NOT NULL,
  NTID VARCHAR(50) NOT NULL,
  EmployeeID VARCHAR(50) NULL,
  Email VARCHAR(150) NULL,
  UserTypeNo INT NOT NULL DEFAULT 0,
  TeamNo INT NOT NULL DEFAULT 0,
  OfficeNo INT NOT NULL DEFAULT 0,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  UNIQUE KEY (NTID)
);

CREATE TABLE sam_Menu (
  MenuNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  MenuTitle VARCHAR(150) NOT NULL,
  PageName VARCHAR(255) NOT NULL,
  MenuGroupNo INT NOT NULL DEFAULT 0,
  ApplicationNo INT NOT NULL DEFAULT 1,
  SortOrder INT NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1
);

CREATE TABLE sam_UserMenu (
  UserNo INT NOT NULL,
  MenuNo INT NOT NULL,
  AdminNo INT NULL,
  DateAssigned DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (UserNo, MenuNo)
);

CREATE TABLE sam_LogRecord (
  LogNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserNo INT NOT NULL,
  DateLogin DATETIME NULL,
  DateLogout DATETIME NULL
);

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

-- Site.master setUserName: the user's name for a user number.
CREATE PROCEDURE p11_Read_UserNo(IN `Option` VARCHAR(20), IN UserNo VARCHAR(20))
BEGIN
  IF `Option` = 'UserNo' THEN
    SELECT u.UserName FROM sam_User u WHERE u.UserNo = UserNo;
  END IF;
END //

-- Users and their menus. Options: 1 search users; 3 a user's assigned menus; 13 the menus not
-- assigned to a user; 11 remove a menu from a user; 12 add a menu to a user. MenuGroupNo and
-- ApplicationNo 0 (or none) mean all.
CREATE PROCEDURE sam7_User_Transaction(IN `Option` VARCHAR(10), IN UserNo INT, IN MenuNo INT, IN AdminNo INT,
  IN MenuGroupNo INT, IN ApplicationNo INT, IN UserName VARCHAR(100), IN TeamNo INT, IN UserTypeNo INT,
  IN OfficeNo INT, IN CurrentStatus INT)
BEGIN
  IF `Option` = '1' THEN
    SELECT u.UserNo, u.UserName, u.NTID, u.EmployeeID, u.Email, u.UserTypeNo, u.TeamNo, u.OfficeNo, u.CurrentStatus
      FROM sam_User u
     WHERE (IFNULL(TRIM(UserName), '') = '' OR u.UserName LIKE CONCAT('%', TRIM(UserName), '%'))
       AND (IFNULL(TeamNo, 0) = 0 OR u.TeamNo = TeamNo)
       AND (IFNULL(UserTypeNo, 0) = 0 OR u.UserTypeNo = UserTypeNo)
       AND (IFNULL(OfficeNo, 0) = 0 OR u.OfficeNo = OfficeNo)
       AND (CurrentStatus IS NULL OR u.CurrentStatus = CurrentStatus)
     ORDER BY u.UserName;
  ELSEIF `Option` = '3' OR `Option` = '13' THEN
    SELECT m.MenuNo, m.MenuTitle, m.PageName, m.MenuGroupNo, g.LookupTitle AS MenuGroup, m.ApplicationNo
      FROM sam_Menu m
      LEFT JOIN sam_System_CodeList g ON g.LookUpCategory = 'MenuGroup' AND g.LookUpNo = m.MenuGroupNo
     WHERE m.Status = 1
       AND (IFNULL(MenuGroupNo, 0) = 0 OR m.MenuGroupNo = MenuGroupNo)
       AND (IFNULL(ApplicationNo, 0) = 0 OR m.ApplicationNo = ApplicationNo)
       AND (EXISTS (SELECT 1 FROM sam_UserMenu um WHERE um.UserNo = UserNo AND um.MenuNo = m.MenuNo)) = (`Option` = '3')
     ORDER BY g.SortOrder, m.MenuGroupNo, m.SortOrder, m.MenuTitle;
  ELSEIF `Option` = '11' THEN
    DELETE FROM sam_UserMenu WHERE sam_UserMenu.UserNo = UserNo AND sam_UserMenu.MenuNo = MenuNo;
  ELSEIF `Option` = '12' THEN
    INSERT IGNORE INTO sam_UserMenu (UserNo, MenuNo, AdminNo) VALUES (UserNo, MenuNo, AdminNo);
  END IF;
END //

DELIMITER ;

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, SortOrder) VALUES
  (1, 'MenuGroup', 'Administration', 1),
  (2, 'MenuGroup', 'Setup', 2),
  (3, 'MenuGroup', 'Review', 3),
  (4, 'MenuGroup', 'Reports', 4);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (1, 'Admin User', 'admin', 'E0001', 'admin@example.com', 1, 1),
  (2, 'Inactive User', 'inactive', 'E0002', 'inactive@example.com', 1, 0);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (1, 'Collapsible Menu', 'CollapsibleMenuPage.aspx', 1, 1, 1);
