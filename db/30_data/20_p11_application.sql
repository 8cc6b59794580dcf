USE smart;

-- The p11 screens are the CIM application's (2), as its roles are; sam.aspx lists every application's menus.
UPDATE sam_Menu SET ApplicationNo = 2 WHERE PageName LIKE 'p11\_%';
