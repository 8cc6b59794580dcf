-- Call-audit reports (ATA, removal, daily review, trending, error rate, rebuttal, root
-- cause); ids 14000-14999, audits in the months of 2014.
USE smart;

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (14001, 'ATA Report', 'ata_report.aspx', 4, 1, 141),
  (14002, 'PG ATA Report', 'report_ATA.aspx', 4, 1, 142),
  (14003, 'Error Removal Reason', 'RemovalReason.aspx', 4, 1, 143),
  (14004, 'Daily Review', 'DailyReview.aspx', 4, 1, 144),
  (14005, 'Error Trending', 'errortrending.aspx', 4, 1, 145),
  (14006, 'Auditor Error Rate', 'AuditorErrorRate.aspx', 4, 1, 146),
  (14007, 'Rebuttal Report', 'Report_Rebuttal.aspx', 4, 1, 147),
  (14008, 'Root Cause Trending', 'Report_RootCauseTrending.aspx', 4, 1, 148);

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (14001, 'SampleGroup', 'Call Audit Group', NULL, 141),
  (14002, 'SampleGroup', 'Claim Audit Group', NULL, 142),
  (14101, 'RemovalReason', 'Auditor error', NULL, 1),
  (14102, 'RemovalReason', 'Policy changed', NULL, 2),
  (14103, 'RemovalReason', 'Duplicate error', NULL, 3),
  (14111, 'ReportPeriod', 'Monthly', '1', 1),
  (14112, 'ReportPeriod', 'Rolling 3 Months', '2', 2),
  (14113, 'ReportPeriod', 'YTD', '3', 3);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (14001, 'Ava Auditor', 'aud14a', 'E14001', 'aud14a@example.com', 1, 1),
  (14002, 'Bo Auditor', 'aud14b', 'E14002', 'aud14b@example.com', 1, 1),
  (14003, 'Cy Auditor', 'aud14c', 'E14003', 'aud14c@example.com', 1, 1),
  (14011, 'Quinn QA Supervisor', 'qas14q', 'E14011', 'qas14q@example.com', 1, 1),
  (14012, 'Rae QA Supervisor', 'qas14r', 'E14012', 'qas14r@example.com', 1, 1),
  (14021, 'Val Advocate', 'adv14v', 'E14021', 'adv14v@example.com', 1, 1);

INSERT INTO sam_BuddyGroup (TeamNo, TeamTitle, TeamTypeNo, SampleGroupNo, SupervisorNo, Description) VALUES
  (14001, 'QA Team Quinn', 3, 14001, 14011, 'Call audits'),
  (14002, 'QA Team Rae', 3, 14001, 14012, 'Call audits');

INSERT INTO sam_BuddyGroupMember (TeamNo, UserNo, CurrentStatus) VALUES
  (14001, 14001, 1), (14001, 14002, 1), (14002, 14003, 1);

INSERT INTO sam_Sample (SampleNo, SampleName, Status) VALUES
  (14001, 'Inbound Calls', 1),
  (14002, 'Outbound Calls', 1);

INSERT INTO sam_ErrorCode (ErrorCode, ErrorDetail, ErrorCategoryNo, Removed) VALUES
  (14001, 'Did not verify the caller', 0, 0),
  (14002, 'Wrong benefit quoted', 0, 0),
  (14003, 'No call notes', 0, 0);

INSERT INTO sam_DriverRCAttribute (UniqueAttributeNo, AttributeTypeNo, AttributeCategoryNo, DriverNo, AttributeName) VALUES
  (14001, 12051, -1, -1, 'Training gap'),
  (14002, 12051, -1, -1, 'System issue');

INSERT INTO Audit_CallRecord (UniqueCallNo, SampleNo, SampleGroupNo, AdvocateNo, AuditorNo, ReportMonth, CallDate, AuditDate, Score) VALUES
  (14001, 14001, 14001, 14021, 14001, '2014-01-01', '2014-01-06', '2014-01-07 10:00', 90),
  (14002, 14001, 14001, 14021, 14002, '2014-01-01', '2014-01-08', '2014-01-09 11:00', 100),
  (14003, 14002, 14001, 14021, 14001, '2014-02-01', '2014-02-03', '2014-02-04 09:30', 80),
  (14004, 14001, 14001, 14021, 14003, '2014-02-01', '2014-02-04', '2014-02-05 14:00', 95),
  (14005, 14002, 14002, 14021, 14002, '2014-03-01', '2014-03-02', '2014-03-03 08:00', 85),
  (14006, 14001, 14001, 14021, 14001, '2014-01-01', '2014-01-17', '2014-01-20 15:00', 70);

INSERT INTO Audit_CallError (ErrorNo, UniqueCallNo, QuestionNo, ErrorCode, RC1No, DeductPoint, Comments, Removed, RemovalReasonNo, RemovedBy, RemovedDate) VALUES
  (14001, 14001, 1, 14001, 14001, 5, 'Caller not verified', 0, NULL, NULL, NULL),
  (14002, 14001, 2, 14002, 14002, 5, 'Quoted the old benefit', 1, 14101, 14011, '2014-01-15'),
  (14003, 14003, 1, 14001, 14001, 10, 'Caller not verified', 0, NULL, NULL, NULL),
  (14004, 14004, 3, 14003, 14002, 5, 'Notes missing', 1, 14102, 14012, '2014-02-10'),
  (14005, 14005, 2, 14002, 14001, 15, 'Wrong benefit', 0, NULL, NULL, NULL),
  (14006, 14006, 1, 14001, 14001, 15, 'Caller not verified', 0, NULL, NULL, NULL),
  (14007, 14006, 3, 14003, 14002, 15, 'Notes missing', 0, NULL, NULL, NULL);

INSERT INTO Audit_Rebuttal (RebuttalNo, UniqueCallNo, ErrorNo, RequestedBy, RequestDate, Comments, Status, RemovalReasonNo, ReviewedBy, ReviewDate) VALUES
  (14001, 14001, 14002, 14021, '2014-01-10', 'The benefit changed that week', 1, 14101, 14011, '2014-01-15'),
  (14002, 14006, 14006, 14021, '2014-01-22', 'Caller was verified by the IVR', 2, NULL, 14011, '2014-01-25'),
  (14003, 14003, 14003, 14021, '2014-02-06', 'Please review', 0, NULL, NULL, NULL);
