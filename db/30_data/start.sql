-- The start: menu groups, the administrator and a user who is refused, the first menu.
USE smart;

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
