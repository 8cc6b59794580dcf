-- User and menu administration. Code lists (offices, job types, applications, locations,
-- vendors), a few teams, users, supervisor groups and call records, and the menus of the pages.
USE smart;

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (5001, 'Office', 'Dallas', NULL, 1),
  (5002, 'Office', 'Denver', NULL, 2),
  (5003, 'Office', 'Manila', NULL, 3),
  (5010, 'JobType', 'Administrator', '1', 1),
  (5011, 'JobType', 'Auditor', '2', 2),
  (5012, 'JobType', 'Supervisor', '3', 3),
  (5013, 'JobType', 'Advocate', '4', 4),
  (5014, 'JobType', 'Manager', '5', 5),
  (5015, 'JobType', 'Director', '6', 6),
  (5030, 'Application', 'SAM', '1', 1),
  (5031, 'Application', 'CIM', '2', 2),
  (5040, 'Location', 'In-house', '1', 1),
  (5041, 'Location', 'Vendor', '2', 2),
  (5050, 'Vendor', 'Acme Staffing', NULL, 1),
  (5051, 'Vendor', 'Blue Call Services', NULL, 2),
  (5060, 'VendorSite', 'Acme - Austin', NULL, 1),
  (5061, 'VendorSite', 'Blue - Cebu', NULL, 2);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, TeamNo, OfficeNo, CurrentStatus) VALUES
  (5001, 'Dora Fifedirector', 'fifedirector', 'E5001', 'dora@example.com', 6, 0, 5001, 1),
  (5002, 'Milo Fifemanager', 'fifemanager', 'E5002', 'milo@example.com', 5, 0, 5001, 1),
  (5003, 'Sid Fifesupervisor', 'fifesupervisor', 'E5003', 'sid@example.com', 3, 5001, 5001, 1),
  (5004, 'Ada Fifeadvocate', 'fifeadvocate', 'E5004', 'ada@example.com', 4, 5001, 5001, 1),
  (5005, 'Ben Fifeadvocate', 'fifeadvocate2', 'E5005', 'ben@example.com', 4, 5002, 5002, 1),
  (5006, 'Vera Fifevendor', 'fifevendor', 'E5006', 'vera@example.com', 3, 0, 5003, 1);

INSERT INTO sam_UserRole (UserNo, ApplicationNo, UserTypeNo) VALUES
  (5003, 1, 3), (5003, 2, 1), (5004, 1, 4), (5005, 1, 4);

INSERT INTO sam_BuddyGroup (TeamNo, TeamTitle, OfficeNo, AdminNo) VALUES
  (5001, 'Fife Team Dallas', 5001, 1),
  (5002, 'Fife Team Denver', 5002, 1);
INSERT INTO sam_BuddyGroupMember (TeamNo, UserNo) VALUES (5001, 5003), (5001, 5004), (5002, 5005);

INSERT INTO sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, ManagerNo, DirectorNo, EffectiveDate) VALUES
  (5001, 5003, 5002, 5001, '2026-01-01'),
  (5002, 5006, 5002, 5001, '2026-01-01');
INSERT INTO sam_SupervisorGroupAdvocate (SupervisorGroupNo, AdvocateNo, EffectiveDate) VALUES (5001, 5004, '2026-01-01');

INSERT INTO sam_CallRecord (CallRecordNo, UniqueCallNo, AdvocateNo, CallDate, CallerName, AccountNo, CallReason, Notes) VALUES
  (5001, 'UC-5001', 5004, '2026-11-02 09:15:00', 'John Caller', 'A-77001', 'Billing', 'Asked about a late fee.'),
  (5002, 'UC-5002', 5005, '2026-11-03 14:40:00', 'Mary Caller', 'A-77002', 'Claim status', NULL);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (5001, 'User Setup', 'usersetup.aspx', 1, 1, 10),
  (5002, 'Code List', 'codelist.aspx', 1, 1, 11),
  (5003, 'Supervisor Setup', 'SupervisorSetup.aspx', 2, 1, 10),
  (5004, 'Advocate Setup', 'AdvocateSetup.aspx', 2, 1, 11),
  (5005, 'External User Entry', 'ExternalUserEntry.aspx', 2, 1, 12),
  (5006, 'Call Record Setup', 'callrecordsetup.aspx', 2, 1, 13),
  (5007, 'Call Record Lookup', 'CallrecordSupervisor.aspx', 3, 1, 10);
