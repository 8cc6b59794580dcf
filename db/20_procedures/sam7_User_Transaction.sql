USE smart;
DELIMITER //

-- Users and their menus and roles.
--  1 search users (ReturnMessage '1000' when more than 1000 match; the first 1000 are listed)
--  2 one user's profile; 4 add a user (ReturnMessage = the new UserNo or why not, ReturnFullName);
--  5 update a profile; 6 the job types with Checked where the user has that role in ApplicationNo;
--  7 give a role; 8 take a role away
--  3 a user's assigned menus; 13 the menus not assigned to a user; 11 remove a menu from a user;
--  12 add a menu to a user; 14 the menu groups of an application (0 = all first).
--  S search users of a job type (UserTypeNo) by SearchText; D one of them; U update it.
-- MenuGroupNo, ApplicationNo, TeamNo, UserTypeNo, OfficeNo 0 (or none) mean all.
CREATE PROCEDURE sam7_User_Transaction(IN `Option` VARCHAR(10), IN UserNo INT, IN MenuNo INT, IN AdminNo INT,
  IN MenuGroupNo INT, IN ApplicationNo INT, IN UserName VARCHAR(100), IN TeamNo INT, IN UserTypeNo INT,
  IN OfficeNo INT, IN CurrentStatus INT, IN NTID VARCHAR(50), IN EmployeeID VARCHAR(50), IN Email VARCHAR(150),
  IN LocationNo INT, IN VendorNo INT, IN VendorSiteNo INT, IN SearchText VARCHAR(100),
  OUT ReturnMessage VARCHAR(500), OUT ReturnFullName VARCHAR(100))
BEGIN
  DECLARE n INT;
  IF `Option` = '1' THEN
    SELECT COUNT(*) INTO n FROM sam_User u
     WHERE (IFNULL(TRIM(UserName), '') = '' OR u.UserName LIKE CONCAT('%', TRIM(UserName), '%'))
       AND (IFNULL(TeamNo, 0) = 0 OR u.TeamNo = TeamNo)
       AND (IFNULL(UserTypeNo, 0) = 0 OR u.UserTypeNo = UserTypeNo)
       AND (IFNULL(OfficeNo, 0) = 0 OR u.OfficeNo = OfficeNo)
       AND (CurrentStatus IS NULL OR u.CurrentStatus = CurrentStatus);
    SET ReturnMessage = IF(n > 1000, '1000', CAST(n AS CHAR));
    SELECT u.UserNo, u.UserName, u.NTID, u.EmployeeID, u.Email, u.UserTypeNo, jt.LookupTitle AS JobType,
           u.TeamNo, t.TeamTitle AS Team, u.OfficeNo, o.LookupTitle AS Office, u.CurrentStatus
      FROM sam_User u
      LEFT JOIN sam_System_CodeList jt ON jt.LookUpCategory = 'JobType' AND jt.LookupValue = CAST(u.UserTypeNo AS CHAR)
      LEFT JOIN sam_System_CodeList o ON o.LookUpCategory = 'Office' AND o.LookUpNo = u.OfficeNo
      LEFT JOIN sam_BuddyGroup t ON t.TeamNo = u.TeamNo
     WHERE (IFNULL(TRIM(UserName), '') = '' OR u.UserName LIKE CONCAT('%', TRIM(UserName), '%'))
       AND (IFNULL(TeamNo, 0) = 0 OR u.TeamNo = TeamNo)
       AND (IFNULL(UserTypeNo, 0) = 0 OR u.UserTypeNo = UserTypeNo)
       AND (IFNULL(OfficeNo, 0) = 0 OR u.OfficeNo = OfficeNo)
       AND (CurrentStatus IS NULL OR u.CurrentStatus = CurrentStatus)
     ORDER BY u.UserName
     LIMIT 1000;
  ELSEIF `Option` IN ('2', 'D') THEN
    SELECT u.UserNo, u.UserName, u.NTID, u.EmployeeID, u.Email, u.UserTypeNo, jt.LookupTitle AS JobType,
           u.TeamNo, t.TeamTitle AS Team, u.OfficeNo, o.LookupTitle AS Office, u.CurrentStatus,
           u.LocationNo, u.VendorNo, u.VendorSiteNo
      FROM sam_User u
      LEFT JOIN sam_System_CodeList jt ON jt.LookUpCategory = 'JobType' AND jt.LookupValue = CAST(u.UserTypeNo AS CHAR)
      LEFT JOIN sam_System_CodeList o ON o.LookUpCategory = 'Office' AND o.LookUpNo = u.OfficeNo
      LEFT JOIN sam_BuddyGroup t ON t.TeamNo = u.TeamNo
     WHERE u.UserNo = UserNo;
  ELSEIF `Option` = '4' THEN
    SET ReturnFullName = UserName;
    IF IFNULL(TRIM(UserName), '') = '' OR IFNULL(TRIM(NTID), '') = '' THEN
      SET ReturnMessage = 'Name and NT ID are required.';
    ELSEIF EXISTS (SELECT 1 FROM sam_User u WHERE u.NTID = TRIM(NTID)) THEN
      SET ReturnMessage = CONCAT('NT ID ', TRIM(NTID), ' is already registered.');
    ELSE
      INSERT INTO sam_User (UserName, NTID, EmployeeID, Email, UserTypeNo, TeamNo, OfficeNo, CurrentStatus,
                            LocationNo, VendorNo, VendorSiteNo)
      VALUES (TRIM(UserName), TRIM(NTID), EmployeeID, Email, IFNULL(UserTypeNo, 0), IFNULL(TeamNo, 0),
              IFNULL(OfficeNo, 0), IFNULL(CurrentStatus, 1), IFNULL(LocationNo, 1), IFNULL(VendorNo, -1),
              IFNULL(VendorSiteNo, -1));
      SET ReturnMessage = CAST(LAST_INSERT_ID() AS CHAR);
    END IF;
  ELSEIF `Option` = '5' THEN
    UPDATE sam_User u
       SET u.UserName = UserName, u.NTID = NTID, u.EmployeeID = EmployeeID, u.Email = Email,
           u.UserTypeNo = IFNULL(UserTypeNo, 0), u.TeamNo = IFNULL(TeamNo, 0), u.OfficeNo = IFNULL(OfficeNo, 0),
           u.CurrentStatus = IFNULL(CurrentStatus, u.CurrentStatus), u.LocationNo = IFNULL(LocationNo, 1),
           u.VendorNo = IFNULL(VendorNo, -1), u.VendorSiteNo = IFNULL(VendorSiteNo, -1)
     WHERE u.UserNo = UserNo;
  ELSEIF `Option` = '6' THEN
    SELECT c.LookupTitle AS UserRole, c.LookupValue AS UserTypeNo,
           IF(EXISTS (SELECT 1 FROM sam_UserRole r WHERE r.UserNo = UserNo AND r.ApplicationNo = IFNULL(ApplicationNo, 1)
                        AND CAST(r.UserTypeNo AS CHAR) = c.LookupValue), 'True', 'False') AS Checked
      FROM sam_System_CodeList c
     WHERE c.LookUpCategory = 'JobType' AND c.Status = 1
     ORDER BY c.SortOrder, c.LookupTitle;
  ELSEIF `Option` = '7' THEN
    INSERT IGNORE INTO sam_UserRole (UserNo, ApplicationNo, UserTypeNo) VALUES (UserNo, ApplicationNo, UserTypeNo);
  ELSEIF `Option` = '8' THEN
    DELETE FROM sam_UserRole
     WHERE sam_UserRole.UserNo = UserNo AND sam_UserRole.ApplicationNo = ApplicationNo AND sam_UserRole.UserTypeNo = UserTypeNo;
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
  ELSEIF `Option` = '14' THEN
    SELECT 0 AS LookupNo, '-- All --' AS LookupTitle, 0 AS SortOrder
    UNION ALL
    SELECT g.LookUpNo, g.LookupTitle, g.SortOrder FROM sam_System_CodeList g
     WHERE g.LookUpCategory = 'MenuGroup' AND g.Status = 1
       AND EXISTS (SELECT 1 FROM sam_Menu m WHERE m.MenuGroupNo = g.LookUpNo
                     AND (IFNULL(ApplicationNo, 0) = 0 OR m.ApplicationNo = ApplicationNo))
     ORDER BY SortOrder, LookupNo;
  ELSEIF `Option` = 'S' THEN
    SELECT u.UserNo, u.UserName, u.NTID, u.EmployeeID, u.Email, o.LookupTitle AS Office, u.CurrentStatus
      FROM sam_User u
      LEFT JOIN sam_System_CodeList o ON o.LookUpCategory = 'Office' AND o.LookUpNo = u.OfficeNo
     WHERE (u.UserTypeNo = UserTypeNo
            OR EXISTS (SELECT 1 FROM sam_UserRole r WHERE r.UserNo = u.UserNo AND r.ApplicationNo = 1 AND r.UserTypeNo = UserTypeNo))
       AND (IFNULL(TRIM(SearchText), '') = '' OR u.UserName LIKE CONCAT('%', TRIM(SearchText), '%')
            OR u.NTID LIKE CONCAT('%', TRIM(SearchText), '%') OR u.EmployeeID = TRIM(SearchText))
     ORDER BY u.UserName;
  ELSEIF `Option` = 'U' THEN
    UPDATE sam_User u
       SET u.UserName = UserName, u.NTID = NTID, u.EmployeeID = EmployeeID, u.Email = Email,
           u.CurrentStatus = IFNULL(CurrentStatus, u.CurrentStatus)
     WHERE u.UserNo = UserNo;
  END IF;
END //

DELIMITER ;
