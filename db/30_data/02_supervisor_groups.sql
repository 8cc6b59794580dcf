-- Supervisor groups, advocates, buddy groups (QA teams) and their menus (ids 6000-6999).
USE smart;

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (6001, 'Dora Director', 'dir6', 'E6001', 'dir6@example.com', 1, 1),
  (6002, 'Max Manager', 'mgr6', 'E6002', 'mgr6@example.com', 1, 1),
  (6003, 'Sue Supervisor', 'sup6', 'E6003', 'sup6@example.com', 1, 1),
  (6004, 'Sam Supervisor', 'sup6b', 'E6004', 'sup6b@example.com', 1, 1),
  (6011, 'Amy Advocate', 'adv6a', 'E6011', 'adv6a@example.com', 1, 1),
  (6012, 'Ben Advocate', 'adv6b', 'E6012', 'adv6b@example.com', 1, 1),
  (6013, 'Cal Advocate', 'adv6c', 'E6013', 'adv6c@example.com', 1, 1),
  (6014, 'Dee Advocate', 'adv6d', 'E6014', 'adv6d@example.com', 1, 1);

INSERT INTO sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, ManagerNo, DirectorNo, EffectiveDate, Status) VALUES
  (6001, 6003, 6002, 6001, '2020-01-01', 1),
  (6002, 6004, 6002, 6001, '2020-01-01', 1);

INSERT INTO sam_SupervisorGroupAdvocate (SupervisorGroupNo, AdvocateNo, EffectiveDate) VALUES
  (6001, 6011, '2020-01-01'),
  (6002, 6012, '2020-01-01'),
  (6002, 6014, '2020-01-01'),
  (6002, 6013, '2020-01-01');

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (6001, 'Advocate Supervisor Group', 'advocatesupervisorgroup.aspx', 2, 1, 61),
  (6002, 'Advocate Supervisor', 'Advocate_Supervisor.aspx', 2, 1, 62),
  (6003, 'QA Supervisor Team Setup', 'qasupervisorteamsetup.aspx', 2, 1, 63),
  (6004, 'Supervisor Group', 'SupervisorGroup.aspx', 2, 1, 64),
  (6005, 'Advocate Team', 'AdvocateTeam.aspx', 2, 1, 65),
  (6006, 'My Team', 'Team_ForSup.aspx', 2, 1, 66),
  (6007, 'Buddy Group Assignment', 'BuddyGroupAssignment.aspx', 4, 1, 67),
  (6008, 'Team Setup', 'TeamSetup.aspx', 2, 1, 68);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (6021, 'Ann Auditor', 'aud6a', 'E6021', 'aud6a@example.com', 1, 1),
  (6022, 'Bob Auditor', 'aud6b', 'E6022', 'aud6b@example.com', 1, 1),
  (6023, 'Cid Auditor', 'aud6c', 'E6023', 'aud6c@example.com', 1, 1);

INSERT INTO sam_BuddyGroup (TeamNo, TeamTitle, TeamTypeNo, OfficeNo, SampleGroupNo, Description) VALUES
  (6001, 'QA Team Alpha', 3, 6201, 6101, 'First QA team'),
  (6002, 'QA Team Beta', 3, 6201, 6101, 'Second QA team');

INSERT INTO sam_BuddyGroupMember (TeamNo, UserNo, CurrentStatus) VALUES
  (6001, 6021, 1),
  (6002, 6023, 1);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (6031, 'Gil Supervisor', 'sup6g', 'E6031', 'sup6g@example.com', 1, 1),
  (6032, 'Hal Supervisor', 'sup6h', 'E6032', 'sup6h@example.com', 1, 1);

INSERT INTO sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, ManagerNo, DirectorNo, EffectiveDate, Status) VALUES
  (6003, 6032, 6002, 6001, '2020-01-01', 1);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (6041, 'Ida Supervisor', 'sup6i', 'E6041', 'sup6i@example.com', 1, 1),
  (6042, 'Jon Manager', 'mgr6j', 'E6042', 'mgr6j@example.com', 1, 1),
  (6043, 'Kim Advocate', 'adv6k', 'E6043', 'adv6k@example.com', 1, 1),
  (6044, 'Lee Advocate', 'adv6l', 'E6044', 'adv6l@example.com', 1, 1),
  (6045, 'Mia Supervisor', 'sup6m', 'E6045', 'sup6m@example.com', 1, 1),
  (6046, 'Ned Supervisor', 'sup6n', 'E6046', 'sup6n@example.com', 1, 1),
  (6047, 'Oz Director', 'dir6o', 'E6047', 'dir6o@example.com', 1, 1);

INSERT INTO sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, ManagerNo, DirectorNo, EffectiveDate, Status) VALUES
  (6004, 6041, 6042, 6047, '2020-01-01', 1);

INSERT INTO sam_SupervisorGroupAdvocate (SupervisorGroupNo, AdvocateNo, EffectiveDate) VALUES
  (6004, 6043, '2020-01-01');

-- The administrator supervises a team of his own (Team_ForSup.aspx shows the signed-in supervisor's team).
INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (6048, 'Pat Advocate', 'adv6p', 'E6048', 'adv6p@example.com', 1, 1),
  (6049, 'Quin Advocate', 'adv6q', 'E6049', 'adv6q@example.com', 1, 1);

INSERT INTO sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, ManagerNo, DirectorNo, EffectiveDate, Status) VALUES
  (6005, 1, 6042, 6047, '2020-01-01', 1);

INSERT INTO sam_SupervisorGroupAdvocate (SupervisorGroupNo, AdvocateNo, EffectiveDate) VALUES
  (6005, 6048, '2020-01-01');

INSERT INTO sam_BuddyGroup (TeamNo, TeamTitle, TeamTypeNo, OfficeNo, SampleGroupNo, Description) VALUES
  (6003, 'QA Team Report', 3, 6202, 6102, 'Counted by the buddy group report');

INSERT INTO sam_BuddyGroupMember (TeamNo, UserNo, CurrentStatus) VALUES
  (6003, 6021, 1),
  (6003, 6022, 1),
  (6003, 6023, 0);

-- TeamSetup.aspx: sample groups, offices and team types, a buddy group with auditors and samples.
INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, SortOrder) VALUES
  (6101, 'SampleGroup', 'Claims Sample Group', 61),
  (6102, 'SampleGroup', 'Calls Sample Group', 62),
  (6103, 'SampleGroup', 'Audit Sample Group', 63),
  (6201, 'Office', 'Dallas Office', 61),
  (6202, 'Office', 'Boston Office', 62);
-- A team type's value is the TeamTypeNo of its teams.
INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (6301, 'TeamType', 'Buddy Group', '3', 61),
  (6302, 'TeamType', 'Calibration Group', '4', 62);

INSERT INTO sam_BuddyGroup (TeamNo, TeamTitle, TeamTypeNo, OfficeNo, SampleGroupNo, Description) VALUES
  (6004, 'Buddy Team Delta', 3, 6201, 6103, 'Audits claims');

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (6024, 'Dan Auditor', 'aud6d', 'E6024', 'aud6d@example.com', 1, 1),
  (6025, 'Eva Auditor', 'aud6e', 'E6025', 'aud6e@example.com', 1, 1);

INSERT INTO sam_BuddyGroupMember (TeamNo, UserNo, CurrentStatus) VALUES
  (6004, 6024, 1);

INSERT INTO sam_Sample (SampleNo, SampleName, Status) VALUES
  (6001, 'Buddy Sample One', 1),
  (6002, 'Buddy Sample Two', 1);

INSERT INTO sam_BuddyGroupSample (TeamNo, SampleNo, CurrentStatus) VALUES
  (6004, 6001, 1);
