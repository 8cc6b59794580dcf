-- P11 code-list rows, samples and menus of the p11 setup pages.
USE smart;

-- Sample group 4 ("E2E") is named by number in the review code, and by title in Sample Setup's Goal row.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (4, 'Sample Group', 'E2E', 4),
  (16001, 'Sample Group', 'Claims', 1),
  (16002, 'Sample Group', 'Enrollment', 2),
  (16011, 'Function Type', 'Back Office', 1),
  (16012, 'Function Type', 'Quality Review', 2);

INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, FunctionTypeNo, SampleTypeNo, RelationshipNo, DefaultPriority, ReportPlanCount) VALUES
  (16001, 'Claims Back Office', 16001, 16011, 16061, 1, 1, 1),
  (16002, 'Claims Quality Review', 16001, 16012, 16061, 1, 1, 1),
  (16003, 'Enrollment Back Office', 16002, 16011, 16061, 1, 1, 1),
  (16004, 'Single Sample Audit', 4, 16011, 16061, 1, 1, 1);

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (16021, 'Vendor', 'Acme Services', 1),
  (16022, 'Vendor', 'Blue Harbor', 2),
  (16023, 'Vendor', 'Cedar Ops', 3);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16001, 'Setup Vendor Routing', 'p11_Setup_VendorRouting.aspx', 2, 1, 16001);

-- p11_Setup_Sample: code-list rows. FeedType 1, FeedSource 2/4, Relationship 1 and Sample Method
-- 14-17 are named by number in the code.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, LookupValue, Option1, SortOrder) VALUES
  (1, 'FeedType', 'Automated', NULL, NULL, 1),
  (2, 'FeedType', 'Manual', NULL, NULL, 2),
  (1, 'FeedSource', 'File', NULL, NULL, 1),
  (2, 'FeedSource', 'Database', NULL, NULL, 2),
  (4, 'FeedSource', 'Manual Entry', NULL, NULL, 3),
  (14, 'Sample Method', 'Random', NULL, NULL, 1),
  (15, 'Sample Method', 'Percentage', NULL, NULL, 2),
  (16, 'Sample Method', 'Daily', NULL, NULL, 3),
  (17, 'Sample Method', 'Weekly', NULL, NULL, 4),
  (1, 'Relationship', 'Internal', NULL, NULL, 1),
  (2, 'Relationship', 'Vendor', NULL, NULL, 2),
  (16061, 'Sample Type', 'Standard', NULL, NULL, 1),
  (16071, 'Location', 'Dallas', NULL, NULL, 1),
  (16081, 'Site', 'Dallas North', NULL, '16071', 1);

INSERT INTO p11_ChecklistGroup (ChecklistGroupNo, SampleGroupNo, ChecklistGroupTitle) VALUES (16001, 16001, 'Claims Checklists');
INSERT INTO p11_DynamicIntakeForm (DynamicIntakeFormNo, DynamicIntakeFormTitle, SampleGroupNo) VALUES (16001, 'Claims Intake', 16001);
INSERT INTO p11_DynamicChecklistForm (DynamicChecklistFormNo, DynamicChecklistFormTitle, SampleGroupNo) VALUES (16001, 'Claims Checklist Form', 16001);
INSERT INTO p11_SampleRouting (SampleRoutingNo, SampleNo, SampleRoutingTitle) VALUES (16001, 16001, 'Claims Main Routing');
INSERT INTO p11_Team (TeamNo, TeamName, SampleNo, TeamClassificationNo, LocationNo) VALUES
  (16001, 'Claims Team A', 16001, 1, 16071), (16002, 'Claims Team B', 16001, 2, 16071);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16002, 'Sample Setup', 'p11_Setup_Sample.aspx', 2, 1, 16002);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (16001, 'Gina Keeper', 'gkeeper16', 'E16001', 'gkeeper16@example.com', 1, 1),
  (16002, 'Quinn Reviewer', 'qreview16', 'E16002', 'qreview16@example.com', 1, 1);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16003, 'Gate Keeper Setup', 'p11_setup_gatekeeper.aspx', 2, 1, 16003);

-- Role types (LookupValue: the role code the review pages pass to the sample picker) and team
-- classifications; p11_Setup_Team gives a new member of classification 1/2/3/4 role 1/9/11/10.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (1, 'RoleType', 'Quality Reviewer', 'QR', 1),
  (9, 'RoleType', 'Quality Manager', 'QM', 2),
  (10, 'RoleType', 'Business Manager', 'BM', 3),
  (11, 'RoleType', 'Intake Manager', 'IM', 4),
  (1, 'TeamClassification', 'QR Team', NULL, 1),
  (2, 'TeamClassification', 'QM Team', NULL, 2),
  (3, 'TeamClassification', 'IM Team', NULL, 3),
  (4, 'TeamClassification', 'BM Team', NULL, 4);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16004, 'User Team Setup', 'p11_Setup_User.aspx', 2, 1, 16004);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16005, 'Team Setup', 'p11_Setup_Team.aspx', 2, 1, 16005);

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (16101, 'Indicator', 'High Risk Accounts', 1),
  (16102, 'Indicator', 'Key Accounts', 2);
INSERT INTO p11_IndicatorAccount (UniqueNo, IndicatorNo, AccountNo, AccountName) VALUES
  (16001, 16101, 'A-1001', 'Northwind Traders'),
  (16002, 16101, 'A-1002', 'Contoso Health');

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16006, 'Indicator Setup', 'p11_Setup_Indicator.aspx', 2, 1, 16006);

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (16111, 'Risk Level', 'Low', 1),
  (16112, 'Risk Level', 'Medium', 2),
  (16113, 'Risk Level', 'High', 3);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16007, 'Risk Level Bypass Setup', 'p11_Setup_RiskLevelBypass.aspx', 2, 1, 16007);

-- Active / inactive choices of the code-list page (LookupValue = the CurrentStatus value).
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (16121, 'CurrentStatus', 'Active', '1', 1),
  (16122, 'CurrentStatus', 'Inactive', '0', 2);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16008, 'p11 Code List Setup', 'p11_Setup_CodeList.aspx', 2, 1, 16008);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16009, 'Copy Sample Metadata', 'p11_CopySampleMetadata.aspx', 2, 1, 16009);

INSERT INTO p11_TeamMember (UniqueNo, TeamNo, UserNo, RoleTypeNo, CurrentStatus) VALUES
  (16001, 16001, 16001, 1, 1),
  (16002, 16002, 16002, 9, 0);

-- p11_UserManagement.aspx hosts the user control p11_uc_UserManagement.
INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16010, 'Sample User Management', 'p11_UserManagement.aspx', 2, 1, 16010);

-- p11_Setup_IntakeForm: the intake fields its table lists (FieldValue = LookupNo) and the options
-- of the Count and Bank Enrollment fields (13_checklists.sql seeds Business/Document/Work Type). Count
-- option 15 is named by number in the code.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (16001, 'Intake Field', 'Business Owner', 1), (16002, 'Intake Field', 'Business Type', 2),
  (16003, 'Intake Field', 'Document Type', 3), (16004, 'Intake Field', 'Work Type', 4),
  (16005, 'Intake Field', 'Count', 5), (16006, 'Intake Field', 'Class Count', 6),
  (16007, 'Intake Field', 'Product', 7), (16008, 'Intake Field', 'Termination Hold Time', 8),
  (16009, 'Intake Field', 'Client ID', 9), (16010, 'Intake Field', 'Bank Enrollment', 10),
  (16011, 'Intake Field', 'Soc Information', 11), (16012, 'Intake Field', 'Inspection Data', 12),
  (16013, 'Intake Field', 'Plans Built', 13), (16014, 'Intake Field', 'Plans Renewed', 14),
  (16015, 'Intake Field', 'Template Complete Date', 15), (16016, 'Intake Field', 'Recon Date', 16),
  (15, 'Count', 'Plan Count', 3), (16161, 'Count', 'Medical', 1), (16162, 'Count', 'Dental', 2),
  (16171, 'Yes No', 'Yes', 1), (16172, 'Yes No', 'No', 2);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16011, 'Intake Form Setup', 'p11_Setup_IntakeForm.aspx', 2, 1, 16011);
