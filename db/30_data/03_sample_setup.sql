-- Sample setup and sample assignment. Code lists, menus and a few samples, users and
-- buddy groups (ids 7000-7999). SampleSetup names sample group "3" (its office group) by number:
-- that row's LookupValue.
USE smart;

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (7001, 'SampleGroup', 'Medical', NULL, 1), (7002, 'SampleGroup', 'Pharmacy', NULL, 2), (7003, 'SampleGroup', 'Field Office', '3', 3),
  (7011, 'Office', 'Dublin', NULL, 1), (7012, 'Office', 'Cork', NULL, 2),
  (7021, 'Level', 'Level 1', NULL, 1), (7022, 'Level', 'Level 2', NULL, 2),
  (7031, 'SampleType', 'Standard', NULL, 1), (7032, 'SampleType', 'Real Time', NULL, 2),
  (7041, 'WeekDay', 'Monday', '1', 1), (7042, 'WeekDay', 'Tuesday', '2', 2), (7043, 'WeekDay', 'Wednesday', '3', 3),
  (7044, 'WeekDay', 'Thursday', '4', 4), (7045, 'WeekDay', 'Friday', '5', 5), (7046, 'WeekDay', 'Saturday', '6', 6),
  (7047, 'WeekDay', 'Sunday', '7', 7),
  (7051, 'RTTime', '08:00', NULL, 1), (7052, 'RTTime', '10:00', NULL, 2), (7053, 'RTTime', '13:00', NULL, 3),
  (7054, 'RTTime', '15:00', NULL, 4);

-- SampleIndicator.aspx: its indicator categories and a p11 sample.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (7061, 'SampleIndicator', 'Driver', 1), (7062, 'SampleIndicator', 'Root Cause', 2);
INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, FunctionTypeNo) VALUES (7001, 'Indicator Sample', 0, 0);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (7001, 'Ann Advocate', 'ann7', 'E7001', NULL, 3, 1),
  (7002, 'Bob Advocate', 'bob7', 'E7002', NULL, 3, 1),
  (7003, 'Cara Advocate', 'cara7', 'E7003', NULL, 3, 1),
  (7004, 'Sam Supervisor', 'sam7', 'E7004', NULL, 2, 1),
  (7005, 'Alice Auditor', 'alice7', 'E7005', NULL, 4, 1);

INSERT INTO sam_Sample (SampleNo, SampleName, SampleGroupNo, SampleTypeNo, SampleSize, OfficeNo, SampleLevelNo, Status) VALUES
  (7001, 'Medical Claims', 7001, 7031, 40, 0, 7021, 1),
  (7002, 'Pharmacy Refills', 7002, 7031, 20, 0, 7022, 1),
  (7003, 'Dublin Office Calls', 3, 7032, 30, 7011, 0, 1),
  (7004, 'Retired Sample', 7001, 7031, 10, 0, 7021, 0);

INSERT INTO sam_BuddyGroup (TeamNo, TeamTitle) VALUES (7001, 'Medical Buddies A'), (7002, 'Medical Buddies B');
INSERT INTO sam_BuddyGroupSample (TeamNo, SampleNo) VALUES (7001, 7001), (7002, 7001);
INSERT INTO sam_BuddyGroupMember (TeamNo, UserNo) VALUES (7001, 7001), (7001, 7002), (7002, 7003);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (7001, 'Sample Setup', 'samplesetup.aspx', 2, 1, 71),
  (7002, 'Advocate Sample Setup', 'AdvocateSampleSetup.aspx', 2, 1, 72),
  (7003, 'Supervisor Sample Setup', 'SupervisorSampleSetup.aspx', 2, 1, 73),
  (7004, 'Sample Table', 'pbc_SampleTable_DetailView.aspx', 2, 1, 74),
  (7005, 'RT Sample Setup', 'RTSampleSetup.aspx', 2, 1, 75),
  (7006, 'PG Account List', 'PG_AccountList.aspx', 2, 1, 76),
  (7007, 'Sample Indicator Setup', 'SampleIndicator.aspx', 2, 1, 77);
