USE smart;
DELIMITER //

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
