-- PG, SOBI, inventory and call-audit reports - code lists, a few users, samples and
-- audited calls to report on, and the menus.
USE smart;

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (15011, 'SampleGroup', 'GSP', '4', 15),
  (15012, 'SampleGroup', 'Report Claims', NULL, 15),
  (15021, 'LineOfBusiness', 'Commercial', NULL, 1),
  (15022, 'LineOfBusiness', 'Medicare', NULL, 2),
  (15031, 'SampleType', 'SOBI', NULL, 15),
  (15032, 'SampleType', 'PG', NULL, 16),
  (15051, 'GSPReportType', 'Call Accuracy', '1', 1),
  (15052, 'GSPReportType', 'Score Accuracy', '2', 2),
  (15061, 'SampleStage', 'New', '1', 1),
  (15062, 'SampleStage', '1st QR Review', '2', 2),
  (15063, 'SampleStage', 'Advocate Review', '3', 3),
  (15064, 'SampleStage', '2nd QR Review', '4', 4),
  (15065, 'SampleStage', 'QR Supervisor Review', '5', 5),
  (15066, 'SampleStage', 'Advocate Supervisor Review', '6', 6),
  (15067, 'SampleStage', 'Appeal', '7', 7),
  (15068, 'SampleStage', 'Closed', '8', 8),
  (15069, 'SampleStage', 'Skipped', '10', 10),
  (15071, 'GSPAuditStream', 'Claims Stream', '1', 1),
  (15072, 'GSPAuditStream', 'Calls Stream', '2', 2),
  (15081, 'Product', 'Dental', NULL, 1),
  (15082, 'Product', 'Vision', NULL, 2);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, UserTypeNo, CurrentStatus) VALUES
  (15001, 'Ann Advocate', 'i15ann', 'E15001', 0, 1),
  (15002, 'Ben Advocate', 'i15ben', 'E15002', 0, 1),
  (15003, 'Quinn Auditor', 'i15quinn', 'E15003', 0, 1),
  (15004, 'Sue Supervisor', 'i15sue', 'E15004', 0, 1),
  (15005, 'Rita QASupervisor', 'i15rita', 'E15005', 0, 1);

INSERT INTO sam_BuddyGroup (TeamNo, TeamTitle, TeamTypeNo, SampleGroupNo, AdminNo) VALUES
  (15001, 'Report QA Team', 3, 15012, 15005);

INSERT INTO sam_Sample (SampleNo, SampleName, SampleGroupNo, SampleTypeNo, SampleSize, Status, StartDate) VALUES
  (15001, 'SOBI Weekly Calls', 15012, 15031, 10, 1, '2026-01-01'),
  (15002, 'PG Claims Accuracy', 15012, 15032, 20, 1, '2026-01-01'),
  (15003, 'GSP Vendor Calls', 4, 15032, 15, 1, '2026-01-01');

INSERT INTO Audit_CallRecord (UniqueCallNo, UCK, SampleNo, LineOfBusinessNo, ProductNo, AdvocateNo, AuditorNo, SupervisorNo,
    QATeamNo, BuddyGroupNo, ReportMonth, CallDate, ClosedDate, StageNo, Score, ErrorCount, Leveraged, ManualEntry,
    GSPOffice, Vendor, GSPAuditStream, ErrorTitle, SOPTitle, Comment) VALUES
  (15001, 'UCK-15001', 15002, 15021, 15081, 15001, 15003, 15004, 15001, 15001, '2026-11-01', '2026-11-03', '2026-11-05', 8, 98.5, 0, 0, 0, 0, NULL, NULL, NULL, NULL, 'Clean call'),
  (15002, 'UCK-15002', 15002, 15022, 15081, 15002, 15003, 15004, 15001, 15001, '2026-11-01', '2026-11-04', '2026-11-06', 8, 82.0, 2, 1, 1, 0, NULL, NULL, 'Wrong benefit quoted', 'Benefit Lookup', 'Quoted the old plan'),
  (15003, 'UCK-15003', 15003, 15021, 15082, 15001, 15003, 15004, 15001, 15001, '2026-12-01', '2026-12-01', NULL, 2, 90.0, 1, 0, 0, 1, 'Acme Partners', 1, 'Missed verification', 'Caller Verification', 'No ID check'),
  (15004, 'UCK-15004', 15003, 15021, 15082, 15002, 15003, 15004, 15001, 15001, '2026-12-01', '2026-12-02', '2026-12-04', 8, 100.0, 0, 0, 1, 0, 'Acme Partners', 2, NULL, NULL, NULL),
  (15005, 'UCK-15005', 15001, 15021, 15081, 15001, 15003, 15004, 15001, 15001, '2026-12-01', CURDATE(), NULL, 1, NULL, 0, 0, 0, 0, NULL, NULL, NULL, NULL, NULL);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (15001, 'PG Export', 'pg_export.aspx', 4, 1, 15001),
  (15002, 'PG Enterprise Report', 'pgenterprisereport.aspx', 4, 1, 15002),
  (15003, 'PG Overall Score', 'report_pg.aspx', 4, 1, 15003),
  (15004, 'SOBI Report', 'report_SOBI.aspx', 4, 1, 15004),
  (15005, 'SOBI Sample Result', 'SOBI_SampleResult.aspx', 4, 1, 15005),
  (15006, 'Overall Score by Sample', 'Report_Others.aspx', 4, 1, 15006),
  (15007, 'Supervisor Inventory', 'SupervisorInventory.aspx', 4, 1, 15007),
  (15008, 'Inventory Report', 'Report_Inventory.aspx', 4, 1, 15008),
  (15009, 'CEM Inventory', 'CEM_Inventory.aspx', 4, 1, 15009),
  (15010, 'Over 48 Hours Report', 'over48.aspx', 4, 1, 15010),
  (15011, 'Daily Production', 'DailyProduction.aspx', 4, 1, 15011),
  (15012, 'GSP Accuracy Report', 'gsp_accuracyreport.aspx', 4, 1, 15012);

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (15091, 'OtherReportType', 'Regular Samples', '0', 1),
  (15092, 'OtherReportType', 'PG Leveraged', '1', 2),
  (15093, 'OtherReportType', 'All Combined', '9', 3);
