-- Issue 19: p11 QR review workflow (inventory, review page, checklists and their popups).
USE smart;

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (19001, 'Pend Reason', 'Missing documents', 1),
  (19002, 'Pend Reason', 'Waiting on business owner', 2),
  (19003, 'Pend Reason', 'System unavailable', 3);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (19001, 'QR ReCheck', 'p11_QR_Recheck.aspx', 3, 1, 19001);
