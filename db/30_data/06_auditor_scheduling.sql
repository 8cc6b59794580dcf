-- Auditor scheduling and time off - menus, range types, two advocates, a sample to schedule and
-- working hours (ids 10000-10999).
USE smart;

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (10001, 'Advocate Schedule', 'advocateschedule.aspx', 2, 1, 101),
  (10002, 'Weekly Schedule Builder', 'AdvocateScheduleBuilder.aspx', 2, 1, 102),
  (10003, 'Schedule Conflicts', 'ScheduleConflict.aspx', 1, 1, 103),
  (10004, 'My Schedule', 'MySchedule.aspx', 3, 1, 104),
  (10005, 'My Schedule Conflicts', 'MyScheduleConflict.aspx', 3, 1, 105),
  (10006, 'My Week Table', 'MyWeekTable.aspx', 3, 1, 106),
  (10007, 'My Time Off', 'MyTimeOff.aspx', 3, 1, 107);

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (10001, 'RangeType', 'This Week', '0', 1),
  (10002, 'RangeType', 'Next Week', '1', 2),
  (10003, 'RangeType', 'In Two Weeks', '2', 3);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (10001, 'Ann Advocate', 'ann10001', 'E10001', 'ann@example.com', 3, 1),
  (10002, 'Ben Advocate', 'ben10002', 'E10002', 'ben@example.com', 3, 1);

INSERT INTO sam_Sample (SampleNo, SampleName, Status) VALUES (10001, 'Weekly Phone Sample', 1);
INSERT INTO sam_Sample_Schedule (SampleNo, AuditorNo, SessionsPerWeek, SessionMinutes) VALUES (10001, 1, 2, 30);

INSERT INTO sam_Sample_Advocate (UniqueNo, SampleNo, AdvocateNo) VALUES
  (10001, 10001, 10001),
  (10002, 10001, 10002);

-- Working hours: the administrator Monday to Friday 8-17, Ann mornings, Ben one hour on Tuesdays.
INSERT INTO sam_UserWeekTable (UserNo, WeekDay, StartTime, StopTime, TimeZone)
SELECT 1, d.seq, '08:00', '17:00', 'CST' FROM seq_1_to_5 d
UNION ALL SELECT 10001, d.seq, '09:00', '12:00', 'CST' FROM seq_1_to_5 d
UNION ALL SELECT 10002, 2, '13:00', '14:00', 'EST';
