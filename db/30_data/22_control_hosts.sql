USE smart;

-- Host pages for four user controls (sample profile, case activity, BIA inventory, BIA review).
INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (31001, 'Sample Profile', 'ProfileSample.aspx', 2, 1, 31001),
  (31002, 'Case Activity', 'CaseActivity.aspx', 3, 1, 31002),
  (31003, 'BIA Inventory', 'BiaInventory.aspx', 3, 1, 31003),
  (31004, 'BIA Error Review', 'BiaReview.aspx', 3, 1, 31004);

-- A little to show: a sample, a case's activity (one entry rolled back) and a BIA intake at BO
-- review with one error for the admin's BO team.
INSERT INTO sam_Sample (SampleNo, SampleName, Status) VALUES (31001, 'Profile Sample', 1);
INSERT INTO p11_CaseActivity (ActivityNo, UniqueInstanceNo, ActivityType, NewValue, Comments, RolledBack, UserNo, ActivityDate) VALUES
  (31001, 31001, 'Priority', 'High', 'raised', 0, 1, '2026-01-05 09:00:00'),
  (31002, 31001, 'ReOpen', NULL, 'opened by mistake', 1, 1, '2026-01-06 09:00:00');
INSERT INTO bia_IntakeForm (UniqueInstanceNo, AccountName, AccountNo, TransactionNo, AuditStageNo, PlatformNo, QRNo) VALUES
  (31001, 'Review Sample Account', '310010', 'T31001', 8, 23002, 1);
INSERT INTO bia_AuditTestScenario (UniqueAuditTestScenarioNo, UniqueInstanceNo, UniqueTestScenarioNo, SampleSelection) VALUES
  (31001, 31001, 23001, '1');
INSERT INTO bia_IntentClarificationErrorItems (UniqueErrorNo, UniqueAuditTestScenarioNo, ItemTypeNo, Description, BOTeamNo, BONo, UserNo, DateCreated) VALUES
  (31001, 31001, 3, 'Copay shown as 20, should be 25', 23171, 1, 1, '2026-01-07 09:00:00');
