-- P11 report menus, the code-list rows their filters list, and a few cases to report on.
USE smart;

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (21001, 'Not In Scope Report', 'p11_Report_NotInScope.aspx', 4, 1, 21001),
  (21002, 'Gate Keeper Daily Production', 'p11_Report_DailyProduction_GateKeeper.aspx', 4, 1, 21002),
  (21003, '48 Hour Report', 'p11_Report_48Hours.aspx', 4, 1, 21003),
  (21004, 'Aging Report', 'Report_Aging.aspx', 4, 1, 21004),
  (21005, 'CIM Fall Out Report', 'p11_report_cimfallout.aspx', 4, 1, 21005),
  (21006, 'Rebuttal Report', 'p11_Report_Rebuttal.aspx', 4, 1, 21006),
  (21007, 'Pend Hold Report', 'p11_Report_PendReport.aspx', 4, 1, 21007),
  (21008, 'Driver Root Cause History', 'p11_Report_DriverRootCauseHistory.aspx', 4, 1, 21008),
  (21009, 'Benefit Results Report BO', 'Report_BenefitResultBO.aspx', 4, 1, 21009),
  (21010, 'Benefit Results Report', 'p11_Report_BenefitResult.aspx', 4, 1, 21010);

-- Audit stages: LookupValue is the case's StageNo.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (21021, 'Audit Stage', 'Intake', '1', 1),
  (21022, 'Audit Stage', 'Pend', '2', 2),
  (21023, 'Audit Stage', 'Audit In Progress', '3', 3),
  (21024, 'Audit Stage', 'QM Review', '4', 4),
  (21025, 'Audit Stage', 'Closed', '5', 5),
  (21001, 'Sample Group', 'Report Samples', NULL, 21),
  (21011, 'Function Type', 'Reporting', NULL, 21),
  (21061, 'SampleClass', 'Priority Class', NULL, 1),
  (21062, 'SampleClass', 'Standard Class', NULL, 2),
  (21031, 'Business Type', 'Wholesale', NULL, 21),
  (21032, 'Business Type', 'Retail', NULL, 22);

INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, FunctionTypeNo, SampleTypeNo, RelationshipNo, DefaultPriority, ReportPlanCount) VALUES
  (21001, 'Report Sample Alpha', 21001, 21011, 21061, 1, 1, 1),
  (21002, 'Report Sample Beta', 21001, 21011, 21062, 1, 1, 1);
INSERT INTO p11_SampleRouting (SampleRoutingNo, SampleNo, SampleRoutingTitle) VALUES
  (21001, 21001, 'Alpha Routing'), (21002, 21001, 'Alpha Second Routing');
INSERT INTO p11_Team (TeamNo, TeamName, SampleNo, TeamClassificationNo) VALUES
  (21001, 'Alpha QR Team', 21001, 1), (21002, 'Alpha QM Team', 21001, 2),
  (21003, 'Alpha BM Team', 21001, 4), (21004, 'Beta BM Team', 21002, 4);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (21001, 'Rhea Reporter', 'rreport21', 'E21001', 'rreport21@example.com', 1, 1),
  (21002, 'Milo Manager', 'mmanage21', 'E21002', 'mmanage21@example.com', 1, 1),
  (21003, 'Quincy Quality', 'qquality21', 'E21003', 'qquality21@example.com', 1, 1),
  (21004, 'Bea Owner', 'bowner21', 'E21004', 'bowner21@example.com', 1, 1);
INSERT INTO p11_TeamMember (UniqueNo, TeamNo, UserNo, RoleTypeNo) VALUES
  (21001, 21001, 21001, 1), (21002, 21003, 21002, 10), (21003, 21002, 21003, 9), (21004, 21004, 21004, 10);
INSERT INTO p11_GateKeeper (UserNo, SampleGroupNo, FunctionTypeNo, SampleList) VALUES (21001, 21001, 21011, '21001,21002');

-- Cases: 21001-21003 in Alpha (21003 not in scope), 21004 in Beta (not in scope, older), 21005 a CIM fall-out.
INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, SampleRoutingNo, QRTeamNo, StageNo, InScope, BusinessTypeNo,
  AccountNo, AccountName, TransactionNo, CreatedBy, CreatedDate) VALUES
  (21001, 21001, 21001, 21001, 4, 1, 17121, '210001', 'Alder Mills', 'TX21001', 21001, NOW() - INTERVAL 3 DAY),
  (21002, 21001, 21002, 21001, 2, 1, 17122, '210002', 'Birch Supply', 'TX21002', 21001, NOW() - INTERVAL 1 HOUR),
  (21003, 21001, 21001, 21001, 1, 0, 17121, '210003', 'Cedar Works', 'TX21003', 21001, NOW()),
  (21004, 21002, 0, 0, 1, 0, 17121, '210004', 'Dogwood Inc', 'TX21004', 21002, NOW() - INTERVAL 40 DAY),
  (21005, 21002, 0, 0, 1, 1, 21031, '210005', 'Elm Partners', 'TX21005', 21002, NOW());
INSERT INTO p11_CIM_Fallout (UniqueInstanceNo, SampleNo, BusinessTypeNo, FallOutReason, CreatedDate) VALUES
  (21005, 21002, 21031, 'No matching routing', NOW());

-- A rebutted error on case 21001 and its correspondence.
INSERT INTO p11_AuditField (UniqueAuditFieldNo, UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, Comments) VALUES
  (21001, 21001, 21001, 0, 1, 1, 'Account number mistyped'),
  (21002, 21001, 21001, 0, 1, 1, 'Accepted error');
INSERT INTO p11_ReviewRecord (UniqueReviewNo, UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, Comments, UserNo, CreatedDate) VALUES
  (21001, 21001, 21001, 1, 3, 'BO', 2, 'The number matches the source form', 21004, NOW() - INTERVAL 2 DAY),
  (21002, 21001, 21001, 2, 4, 'QM', 1, 'Agree with the business owner', 21003, NOW() - INTERVAL 1 DAY),
  (21003, 21002, 21001, 1, 3, 'BO', 1, 'Agreed', 21004, NOW() - INTERVAL 2 DAY);

-- Pends: case 21002 pended now by the Alpha QR team's auditor, 21003 pended earlier and released.
UPDATE p11_IntakeForm SET AuditorNo = 21001 WHERE UniqueInstanceNo IN (21002, 21003);
INSERT INTO p11_PendReason (UniqueInstanceNo, PendReasonList, PendReasonNotes, FromPage, Pended, UpdatedBy, UpdatedDate) VALUES
  (21002, '-1-,', 'Waiting for the signed form', 'QR', 1, 21001, NOW()),
  (21003, '-1-,', 'Form arrived', 'QR', 0, 21001, NOW());

-- Driver root-cause changes on case 21001: by the QR (BO owned -> non-BO owned) and by the QM (non -> non).
INSERT INTO p11_DriverRootCauseHistory (UniqueHistoryNo, UniqueInstanceNo, UniqueAuditFieldNo, OldDriver, OldRootCause, OldBOOwned,
  NewDriver, NewRootCause, NewBOOwned, UserNo, ChangedDate) VALUES
  (21001, 21001, 21001, 'Keying', 'Typo', 1, 'Source', 'Form unclear', 0, 21001, NOW()),
  (21002, 21001, 21001, 'Source', 'Form unclear', 0, 'Source', 'Form missing', 0, 21003, NOW());

-- Benefit audits: product, platform, market segment and site rows (a LocationSite's Option1 is a team's LocationNo), and the audits of cases 21001-21004
-- (21003's business owner is the admin, user 1, for the BO page).
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, Option1, SortOrder) VALUES
  (21041, 'Product', 'Hearing', NULL, 21), (21046, 'Platform', 'Kiosk', NULL, 21),
  (21051, 'Market Segment', 'Small Group', NULL, 1), (21052, 'Market Segment', 'Large Group', NULL, 2),
  (21071, 'LocationSite', 'Austin Site', '21081', 1), (21072, 'LocationSite', 'Boston Site', '21082', 2);
UPDATE p11_Team SET LocationNo = 21081 WHERE TeamNo = 21003;
UPDATE p11_Team SET LocationNo = 21082 WHERE TeamNo = 21004;
UPDATE p11_IntakeForm SET ProductList = 'Hearing,', PlatformList = 'Kiosk,' WHERE UniqueInstanceNo IN (21001, 21003);
INSERT INTO p11_BenefitAudit (UniqueInstanceNo, BOTeamNo, BONo, LocationSiteNo, MarketSegmentNo, Iterative, Project, BOOwned,
  PointsAudited, PointsInError, AuditDate) VALUES
  (21001, 21003, 21002, 21071, 21051, 0, 0, 1, 10, 2, NOW() - INTERVAL 3 DAY),
  (21002, 21003, 21002, 21071, 21052, 1, 0, 0, 10, 0, NOW()),
  (21003, 21003, 1, 21071, 21051, 0, 1, 1, 20, 5, NOW()),
  (21004, 21004, 21004, 21072, 21051, 0, 0, 1, 8, 4, NOW() - INTERVAL 40 DAY);
