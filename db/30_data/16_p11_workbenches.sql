-- The p11 review workbenches (QM, BO, BM, CSE, IM, SME) and the inventory views.
USE smart;

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (20001, 'CSE Review', 'p11_CSE_Review.aspx', 3, 1, 2001),
  (20002, 'IM Review', 'IM_Review.aspx', 3, 1, 2002),
  (20003, 'SME Rebuttal Review', 'p11_SME_Review.aspx', 3, 1, 2003),
  (20004, 'SME QA Journal', 'p11_SME_QA_Journal.aspx', 3, 1, 2004),
  (20005, 'Inventory Report', 'p11_InventoryGridView.aspx', 4, 1, 2005),
  (20006, 'Inventory Aging', 'p11_Inventory_Aging.aspx', 4, 1, 2006),
  (20007, 'BO Manager Review', 'p11_BM_Review.aspx', 3, 1, 2007),
  (20008, 'Business Owner Review', 'p11_BO_Review.aspx', 3, 1, 2008),
  (20009, 'QM Review', 'p11_QM_Review.aspx', 3, 1, 2009);

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (20001, 'Rebuttal Business Day', '5', NULL, 1),
  -- QM reopen targets, LookupValue the stage they name; 3 = QR 1st Review (the code sends a case with errors charged there only).
  (3, 'ReOpen', 'QR 1st Review', '3', 1),
  (4, 'ReOpen', 'BO 1st Level Review', '4', 2);

-- A sample with cases in the review stages (InventoryNo = StageNo), released over the last days.
INSERT INTO p11_Sample (SampleNo, SampleTitle) VALUES (20000, 'Workbench Review Sample');
INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, StageNo, InventoryNo, Released, ReleasedDate, ClosedYN,
  RebuttalAllowed, AccountNo, AccountName, CreatedDate, UpdatedDate) VALUES
  (20001, 20000, 8, 8, 1, NOW() - INTERVAL 2 DAY, 0, 0, 'A20001', 'Review Account One', NOW() - INTERVAL 3 DAY, NOW()),
  (20002, 20000, 12, 12, 1, NOW() - INTERVAL 9 DAY, 0, 1, 'A20002', 'Rebuttal Account', NOW() - INTERVAL 10 DAY, NOW()),
  (20003, 20000, 10, 10, 1, NOW() - INTERVAL 12 DAY, 1, 1, 'A20003', 'Closed Account', NOW() - INTERVAL 15 DAY, NOW() - INTERVAL 1 DAY);
