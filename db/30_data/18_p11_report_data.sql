USE smart;

-- The p11 reports (TAT, deleted cases, SME questions, open intake BO, daily
-- production, error removal, E2E accuracy, benefit trending and its BO view).
INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (22001, 'TAT Report', 'p11_Report_TAT.aspx', 4, 1, 22001),
  (22002, 'Deleted Case Report', 'p11_Report_DeletedCase.aspx', 4, 1, 22002),
  (22003, 'SME Question Report', 'SMEQuestion.aspx', 4, 1, 22003),
  (22004, 'Open Intake Report BO', 'OpenIntake_BO.aspx', 4, 1, 22004),
  (22005, 'Daily Production Report', 'p11_Report_DailyProduction.aspx', 4, 1, 22005),
  (22006, 'Error Removal Report', 'ErrorRemoval.aspx', 4, 1, 22006),
  (22007, 'E2E Accuracy Report', 'p11_Report_E2EAccuracy.aspx', 4, 1, 22007),
  (22008, 'Benefit Trending Report', 'p11_Report_Trending.aspx', 4, 1, 22008),
  (22009, 'Benefit Trending Report BO', 'p11_Report_Trending_BO.aspx', 4, 1, 22009);

-- Code lists the report filters show (sorted after other files' rows, whose tests pick items by
-- position). A LocationSite row's Option1 is a team's LocationNo.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, LookupValue, Option1, SortOrder) VALUES
  (22011, 'Platform', 'Facets22', NULL, NULL, 21),
  (22012, 'Platform', 'Nasco22', NULL, NULL, 22),
  (22021, 'Product', 'Medical22', NULL, NULL, 21),
  (22022, 'Product', 'Dental22', NULL, NULL, 22),
  (22031, 'Market Segment', 'Large Group22', NULL, NULL, 21),
  (22032, 'Market Segment', 'Small Group22', NULL, NULL, 22),
  (22041, 'LocationSite', 'Tampa22 - Main', NULL, '22051', 21),
  (22042, 'LocationSite', 'Reno22 - North', NULL, '22052', 22),
  (22061, 'Document Type', 'Claim22', NULL, NULL, 21),
  (22071, 'Work Type', 'Adjustment22', NULL, NULL, 21),
  (22081, 'Business Type', 'Medicare22', NULL, NULL, 22),
  (22091, 'Sample Group', 'Reports22', NULL, NULL, 22);

INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, FunctionTypeNo) VALUES
  (22001, 'I22 Claims', 22091, 0),
  (22002, 'I22 Enrollment', 22091, 0),
  (22003, 'I22 E2E Claims', 4, 0);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (22001, 'Ava Auditor22', 'aauditor22', 'E22001', 'aauditor22@example.com', 1, 1),
  (22002, 'Bo Owner22', 'bowner22', 'E22002', 'bowner22@example.com', 1, 1);

INSERT INTO p11_Team (TeamNo, TeamName, SampleNo, TeamClassificationNo, LocationNo) VALUES
  (22001, 'I22 QR Team', 22001, 1, 0),
  (22002, 'I22 BO Tampa', 22001, 4, 22051),
  (22003, 'I22 BO Reno', 22001, 4, 22052),
  (22004, 'I22 E2E QR Team', 22003, 1, 0);

INSERT INTO p11_TeamMember (UniqueNo, TeamNo, UserNo, RoleTypeNo, CurrentStatus) VALUES
  (22001, 22001, 22001, 1, 1),
  (22002, 22002, 22002, 10, 1);

-- Cases of January 2025 (samples 22001/22002) and February-March 2025 (E2E sample 22003). The
-- administrator (user 1) is the business owner of 22008 and 22009.
INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, AccountNo, AccountName, PlatformList, ProductList, BusinessTypeNo,
  DocumentTypeNo, WorkTypeNo, MarketSegmentNo, LocationSiteNo, BOTeamNo, BONo, QRTeamNo, AuditorNo, StageNo, ClosedYN,
  CreatedDate, DateAssigned, DateReviewed, DateClosed, Accurate, BenefitAmount, Deleted, DeleteReasonCode, UpdatedBy, UpdatedDate) VALUES
  (22001, 22001, 'A22001', 'Acme Mills', 'Facets22', 'Medical22', 22081, 22061, 22071, 22031, 22041, 22002, 22002, 22001, 22001, 3, 1,
   '2025-01-02', '2025-01-03', '2025-01-05', '2025-01-06', 1, 100.00, 0, NULL, NULL, NULL),
  (22002, 22001, 'A22002', 'Bolt Works', 'Nasco22', 'Dental22', 22081, 22061, 22071, 22032, 22041, 22002, 22002, 22001, 22001, 3, 1,
   '2025-01-01', '2025-01-02', '2025-01-04', '2025-01-06', 0, 50.00, 0, NULL, NULL, NULL),
  (22003, 22002, 'A22003', 'Cove Foods', 'Facets22', 'Medical22', 22081, 22061, 22071, 22031, 22041, 22002, 22002, 22001, 0, 1, 0,
   '2025-01-10', NULL, NULL, NULL, NULL, NULL, 0, NULL, NULL, NULL),
  (22004, 22001, 'A22004', 'Dune Labs', 'Facets22', 'Medical22', 22081, 22061, 22071, 22031, 22041, 22002, 22002, 22001, 0, 1, 0,
   '2025-01-11', NULL, NULL, NULL, NULL, NULL, 1, 22101, 1, '2025-01-15'),
  (22005, 22003, 'A22005', 'Echo Inc', 'Facets22', 'Medical22', 22081, 22061, 22071, 22031, 0, 0, 0, 22004, 22001, 3, 1,
   '2025-02-01', '2025-02-02', '2025-02-05', '2025-02-10', 1, 10.00, 0, NULL, NULL, NULL),
  (22006, 22003, 'A22006', 'Fern Co', 'Facets22', 'Medical22', 22081, 22061, 22071, 22031, 0, 0, 0, 22004, 22001, 3, 1,
   '2025-02-03', '2025-02-04', '2025-02-06', '2025-02-11', 0, 20.00, 0, NULL, NULL, NULL),
  (22007, 22003, 'A22007', 'Gale Ltd', 'Facets22', 'Medical22', 22081, 22061, 22071, 22031, 0, 0, 0, 22004, 22001, 3, 1,
   '2025-03-01', '2025-03-02', '2025-03-03', '2025-03-05', 1, 30.00, 0, NULL, NULL, NULL),
  (22008, 22002, 'A22008', 'Hale Corp', 'Facets22', 'Medical22', 22081, 22061, 22071, 22031, 22041, 22002, 1, 22001, 0, 1, 0,
   '2025-01-12', NULL, NULL, NULL, NULL, NULL, 0, NULL, NULL, NULL),
  (22009, 22002, 'A22009', 'Iris Mart', 'Nasco22', 'Dental22', 22081, 22061, 22071, 22032, 22041, 22002, 1, 22001, 22001, 3, 1,
   '2025-01-13', '2025-01-14', '2025-01-15', '2025-01-16', 1, 75.00, 0, NULL, NULL, NULL);

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (22101, 'DeleteReasonCode', 'Duplicate case22', 22);

INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title) VALUES
  (22001, 22001, 'Member ID22'),
  (22002, 22001, 'Paid Amount22');

INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES
  (22001, 22001, 0, 22001), (22002, 22002, 0, 22001), (22003, 22003, 0, 22001), (22008, 22008, 0, 22001), (22009, 22009, 0, 22001);

-- 22001 is an error removed (AuditorResponseNo 3) by the administrator on 2025-01-20.
INSERT INTO p11_AuditField (UniqueAuditFieldNo, UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, Comments,
  AuditorResponseNo, BOTeamNo, BONo, UpdatedBy, UpdatedDate) VALUES
  (22001, 22002, 22002, 22001, 1, 1, 'Wrong member ID22', 3, 22002, 22002, 1, '2025-01-20'),
  (22002, 22001, 22001, 22002, 1, 1, 'Paid amount off22', 1, 22002, 22002, 22001, '2025-01-06'),
  (22003, 22003, 22003, 22001, 1, 1, 'Open error22', 1, 22002, 22002, 22001, '2025-01-10'),
  (22008, 22008, 22008, 22001, 1, 1, 'Open error22', 1, 22002, 1, 22001, '2025-01-12'),
  (22009, 22009, 22009, 22001, 1, 0, NULL, 10, 22002, 1, 22001, '2025-01-16');

INSERT INTO p11_ReviewRecord (UniqueReviewNo, UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, Comments, UserNo, CreatedDate) VALUES
  (22001, 22001, 22002, 1, 2, 'BO', 2, 'Please remove22', 1, '2025-01-18'),
  (22002, 22001, 22002, 2, 3, 'QR', 3, 'Agreed22', 22001, '2025-01-19');

INSERT INTO p11_SMEQuestion (UniqueQANo, UniqueAuditChecklistNo, FieldNo, SAMUserNo, TeamNo, SMETeamNo, SMENo, Question, Answer,
  AnsweredDate, CreatedDate) VALUES
  (22001, 22001, 22002, 22001, 22001, 22001, 1, 'Is code X22 valid?', 'Yes, X22 is valid', '2025-01-05', '2025-01-04');
