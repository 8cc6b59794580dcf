-- Call-audit records, claims and their maintenance pages (ids 13000-13999).
USE smart;

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (13001, 'Ada Advocate', 'adv13a', 'E13001', 'adv13a@example.com', 1, 1),
  (13002, 'Abe Advocate', 'adv13b', 'E13002', 'adv13b@example.com', 1, 1),
  (13011, 'Ida Auditor', 'aud13a', 'E13011', 'aud13a@example.com', 1, 1),
  (13021, 'Quinn QASupervisor', 'qas13a', 'E13021', 'qas13a@example.com', 1, 1),
  (13031, 'Sid Supervisor', 'sup13a', 'E13031', 'sup13a@example.com', 1, 1),
  (13032, 'Sal Supervisor', 'sup13b', 'E13032', 'sup13b@example.com', 1, 1);

INSERT INTO sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, EffectiveDate, Status) VALUES
  (13001, 13031, '2020-01-01', 1),
  (13002, 13032, '2020-01-01', 1);
INSERT INTO sam_SupervisorGroupAdvocate (SupervisorGroupNo, AdvocateNo, EffectiveDate) VALUES
  (13001, 13001, '2020-01-01'),
  (13002, 13001, '2021-01-01');

-- Sample groups (audit streams), skip reasons (why an audit is deleted), audit stages, claim types.
INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, SortOrder, Option1) VALUES
  (13001, 'SampleGroup', 'Call Audit Stream', 131, NULL),
  (13002, 'SampleGroup', 'Claim Audit Stream', 132, NULL),
  (13003, 'SampleGroup', 'Evaluation Stream', 133, NULL),
  (13011, 'SkipReason', 'Call dropped', 131, NULL),
  (13012, 'SkipReason', 'Wrong sample', 132, NULL),
  (13020, 'AuditStage', 'New', 1, NULL),
  (13021, 'AuditStage', 'Auditor review', 2, NULL),
  (13022, 'AuditStage', 'Closed', 3, NULL),
  (13023, 'AuditStage', 'Final', 4, NULL),
  (13031, 'ClaimType', 'Medical claim', 131, '13001'),
  (13032, 'ClaimType', 'Dental claim', 132, '13002');
UPDATE sam_System_CodeList SET LookupValue = CASE LookUpNo WHEN 13020 THEN '0' WHEN 13021 THEN '1' WHEN 13022 THEN '20' ELSE '99' END
 WHERE LookUpNo BETWEEN 13020 AND 13023;

INSERT INTO sam_Sample (SampleNo, SampleName, Status) VALUES (13001, 'Call Sample 13', 1);

INSERT INTO Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo,
  SupervisorGroupNo, AuditorNo, QASupervisorNo, AuditStageNo, CallDuration, CallTimeStamp, Score, Comments,
  ErrorAttributes, Deleted, SkipReasonNo, DeletedComments, DateClosed) VALUES
  (13001, 'CT13-0001', 13001, 13001, '2026-10-01', 13001, 13001, 13011, 13021, 20, 310, '2026-10-05 09:30:00', 95, 'Good call', 0, 0, NULL, NULL, '2026-10-07'),
  (13002, 'CT13-0002', 13001, 13001, '2026-10-01', 13001, NULL, 13011, 13021, 10, 120, '2026-10-06 10:00:00', 80, 'Needs work', 1, 0, NULL, NULL, NULL),
  (13003, 'CT13-0003', 13001, 13001, '2026-10-01', 13002, NULL, 13011, 13021, 0, NULL, NULL, NULL, NULL, 0, 1, 13011, 'Dropped after 5 s', NULL),
  (13004, 'CT13-0004', 13001, 13002, '2026-09-01', 13002, NULL, 13011, 13021, 0, NULL, NULL, NULL, NULL, 0, 1, 13012, 'Not in scope', NULL),
  (13005, 'CT13-0005', 13001, 13002, '2026-10-01', 13001, 13001, 13011, 13021, 10, NULL, NULL, NULL, NULL, 0, 0, NULL, NULL, NULL),
  (13006, 'CT13-0006', 13001, 13002, '2026-11-01', 13002, 13002, 13011, 13021, 10, NULL, NULL, NULL, NULL, 0, 0, NULL, NULL, NULL),
  (13007, 'CT13-0007', 13001, 13002, '2026-11-01', 13002, 13002, 13011, 13021, 20, NULL, NULL, NULL, NULL, 0, 0, NULL, NULL, NULL);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (13001, 'Close Call Record', 'closecallrecord.aspx', 1, 1, 131),
  (13002, 'Find A Claim Admin', 'FindAClaim_Admin.aspx', 1, 1, 132),
  (13003, 'Claims Without Supervisor', 'FindAClaim_NoSupervisor.aspx', 1, 1, 133),
  (13004, 'Deleted Audit Report', 'DeletedAuditReport.aspx', 4, 1, 134),
  (13005, 'Find A Claim', 'FindAClaim.aspx', 3, 1, 135),
  (13006, 'Update Audits', 'UpdateAudits.aspx', 1, 1, 136);

-- An evaluation form with questions; errors, comments and checklist answers on calls 13001 (error
-- codes) and 13002 (error attributes).
INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, SortOrder) VALUES
  (13051, 'CheckList', 'Greeted the caller', 131),
  (13052, 'CheckList', 'Verified the member', 132),
  (13061, 'CallerType', 'Member', 131),
  (13062, 'CallerType', 'Provider', 132),
  (13071, 'LOB', 'Commercial', 131);
UPDATE Audit_CallRecord SET EvaluationFormNo = 13041, CallerNo = 13061, LOBNo = 13071 WHERE UniqueCallNo IN (13001, 13002);

INSERT INTO sam_EvaluationForm (FormNo, FormName) VALUES (13041, 'Call Evaluation 13');
INSERT INTO sam_EvaluationGroup (GroupNo, GroupName) VALUES (13001, 'Greeting 13'), (13002, 'Explanation 13');
INSERT INTO sam_EvaluationQuestion (QuestionNo, QuestionName) VALUES
  (13001, 'Did the advocate greet the caller?'),
  (13002, 'Did the advocate verify the member?'),
  (13003, 'Was the claim explained correctly?');
INSERT INTO sam_EvaluationFormDetail (UniqueNo, FormNo, GroupNo, QuestionNo, Score, SortOrderNo) VALUES
  (13001, 13041, 13001, 0, 30, 1), (13002, 13041, 13001, 13001, 10, 1), (13003, 13041, 13001, 13002, 20, 2),
  (13004, 13041, 13002, 0, 30, 2), (13005, 13041, 13002, 13003, 30, 1);

INSERT INTO sam_ErrorCode (ErrorCode, ErrorDetail) VALUES (13001, 'Greeting missing 13');
INSERT INTO sam_DriverRCAttribute (UniqueAttributeNo, AttributeTypeNo, AttributeCategoryNo, DriverNo, AttributeName) VALUES
  (13001, 5, -1, -1, 'Call Accuracy 13'),
  (13002, 4, 13001, -1, 'Verification 13'),
  (13003, 13081, 13001, 13002, 'Skipped ID check 13');
INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, SortOrder) VALUES (13081, 'AttributeType', 'Root Cause 13', 131);
INSERT INTO sam_SOPList (UniqueNo, SOPTitle, Status) VALUES (13001, 'Member verification SOP 13', 1);

INSERT INTO Audit_CallError (ErrorNo, UniqueCallNo, GroupNo, QuestionNo, ErrorCode, AttributeCategoryNo, DriverNo, RC1No,
  SOPNo, SOPStep, DeductPoint, Comments, UserNo) VALUES
  (13001, 13001, 13001, 13001, 13001, NULL, NULL, NULL, NULL, NULL, 5, 'No greeting given', 13011),
  (13002, 13002, 13001, 13002, NULL, 13001, 13002, 13003, 13001, 'Step 4', 20, 'ID not checked', 13011);
INSERT INTO Audit_ErrorComment (UniqueErrorNo, UserNo, Comments, DateEntered) VALUES
  (13001, 13001, 'I did greet, the line was bad', '2026-10-08 10:00:00'),
  (13002, 13001, 'Member was known to me', '2026-10-08 11:00:00');
INSERT INTO Audit_SessionCheckList (UniqueCallNo, CheckListNo, CheckListValue) VALUES (13001, 13051, 1), (13001, 13052, 0);

-- Call-audit dashboard: one menu entry per role (the page reads UserRole and JTN from its address);
-- the buddy filter's choices; sample 13001 is scored with error attributes.
INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (13091, 'ShowBuddy', 'My audits', '0', 1),
  (13092, 'ShowBuddy', 'My QA team', '1', 2),
  (13093, 'ShowBuddy', 'All', '2', 3),
  (13095, 'RemovalReason', 'Error not supported by the SOP 13', NULL, 131);
INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (13007, 'Call Audit Dashboard (Auditor)', 'New_Audit_Dashboard.aspx?UserRole=Auditor&JTN=1&MenuTitle=Call+Audit+Dashboard+(Auditor)&', 3, 1, 137),
  (13008, 'Call Audit Dashboard (Advocate)', 'New_Audit_Dashboard.aspx?UserRole=Advocate&JTN=2&MenuTitle=Call+Audit+Dashboard+(Advocate)&', 3, 1, 138);
INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, SortOrder) VALUES
  (13101, 'SampleType', 'Call Audit 13', 131),
  (13111, 'Product', 'Medical 13', 131);
-- New calls to pick up on the dashboard (advocate: the administrator, so his advocate view shows them).
INSERT INTO Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo, AuditStageNo, EvaluationFormNo) VALUES
  (13008, 'CT13-0008', 13001, 13001, '2026-09-01', 1, 0, 13041),
  (13009, 'CT13-0009', 13001, 13001, '2026-09-01', 1, 0, 13041),
  (13010, 'CT13-0010', 13001, 13001, '2026-09-01', 1, 0, 13041);
INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (13009, 'Audit Dashboard (Advocate)', 'Audit_Dashboard.aspx?UserRole=Advocate&JTN=1&MenuTitle=Audit+Dashboard+(Advocate)&', 3, 1, 139),
  (13010, 'Audit Dashboard (Auditor)', 'Audit_Dashboard.aspx?UserRole=Auditor&JTN=1&MenuTitle=Audit+Dashboard+(Auditor)&', 3, 1, 140),
  (13011, 'Call Audit Dashboard (QA Supervisor)', 'New_Audit_Dashboard.aspx?UserRole=QA+Supervisor&JTN=1&MenuTitle=Call+Audit+Dashboard+(QA+Supervisor)&', 3, 1, 141),
  (13012, 'Call Audit Dashboard (Product Supervisor)', 'New_Audit_Dashboard.aspx?UserRole=Product+Supervisor&JTN=1&MenuTitle=Call+Audit+Dashboard+(Product+Supervisor)&', 3, 1, 142),
  (13013, 'Call Audit Dashboard (Appeal Panel)', 'New_Audit_Dashboard.aspx?UserRole=Appeal+Panel&JTN=1&MenuTitle=Call+Audit+Dashboard+(Appeal+Panel)&', 3, 1, 143),
  (13014, 'Audit Dashboard (QA Supervisor)', 'Audit_Dashboard.aspx?UserRole=QA+Supervisor&JTN=1&MenuTitle=Audit+Dashboard+(QA+Supervisor)&', 3, 1, 144),
  (13015, 'Audit Dashboard (Product Supervisor)', 'Audit_Dashboard.aspx?UserRole=Product+Supervisor&JTN=1&MenuTitle=Audit+Dashboard+(Product+Supervisor)&', 3, 1, 145),
  (13016, 'Audit Dashboard (Appeal Panel)', 'Audit_Dashboard.aspx?UserRole=Appeal+Panel&JTN=1&MenuTitle=Audit+Dashboard+(Appeal+Panel)&', 3, 1, 146);
