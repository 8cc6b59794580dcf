-- P11 QR review workflow (inventory, review page, checklists and their popups).
USE smart;

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (19001, 'Pend Reason', 'Missing documents', 1),
  (19002, 'Pend Reason', 'Waiting on business owner', 2),
  (19003, 'Pend Reason', 'System unavailable', 3);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (19001, 'QR ReCheck', 'p11_QR_Recheck.aspx', 3, 1, 19001);

-- Review responses: drivers, root causes (level 2 and 3 under their parent, Option1), removal and hold reasons.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, Option1, SortOrder) VALUES
  (19011, 'Driver', 'Process', NULL, 1),
  (19012, 'Driver', 'People', NULL, 2),
  (19021, 'Root Cause', 'Procedure not followed', NULL, 1),
  (19022, 'Root Cause', 'System limitation', NULL, 2),
  (19031, 'Root Cause 2', 'Step skipped', '19021', 1),
  (19041, 'Root Cause 3', 'Training gap', '19031', 1),
  (19051, 'Removal Reason', 'Auditor error', NULL, 1),
  (19052, 'Removal Reason', 'Documentation found', NULL, 2),
  (19061, 'Hold Reason BO', 'Waiting on client', NULL, 1),
  (19071, 'Hold Reason QR', 'Waiting on BO answer', NULL, 1);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (19002, 'QR Review', 'p11_QR_Review.aspx', 3, 1, 19002);
