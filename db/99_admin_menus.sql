-- The administrator is assigned every menu that the files before this one define.
USE smart;
INSERT IGNORE INTO sam_UserMenu (UserNo, MenuNo, AdminNo) SELECT 1, m.MenuNo, 1 FROM sam_Menu m;
