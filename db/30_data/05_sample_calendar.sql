-- Sample calendar, holidays, projections and reallocation: code lists, a few samples,
-- weeks, a holiday, this month's calendar and projections, banked records, and the menus.
USE smart;

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, SortOrder) VALUES
  (9001, 'SampleGroup', 'Claims', 1),
  (9002, 'SampleGroup', 'Calls', 2),
  (9011, 'ScheduleTime', 'Morning', 1),
  (9012, 'ScheduleTime', 'Afternoon', 2);

INSERT INTO p13_Sample (SampleNo, SampleName, SampleGroupNo, MonthlySampleSize, MinStrataNo, MaxStrataNo) VALUES
  (9001, 'Claims Accuracy', 9001, 100, 1, 3),
  (9002, 'Claims Timeliness', 9001, 40, 2, 5),
  (9003, 'Calls Quality', 9002, 60, 1, 2);

INSERT INTO sam_SampleWeekTable (UniqueNo, SampleNo, WeekNo, StartDate, EndDate, SampleSize) VALUES
  (9001, 9001, 1, '2026-11-30', '2026-12-06', 25),
  (9002, 9001, 2, '2026-12-07', '2026-12-13', 25);

INSERT INTO sam_ScheduleCloseDateRange (UniqueNo, Description, FromDate, ToDate) VALUES
  (9001, 'New Year', '2027-01-01', '2027-01-01');
CALL sam6_AddHoliday('9001');

CALL p13_Update_WeekNo_WeekDay('Insert', NULL, NULL, NULL, NULL, NULL);
CALL p13_Calculate_Projection('9001', DATE_FORMAT(CURDATE(), '%Y-%m-01'));
CALL p13_Calculate_Projection('9003', DATE_FORMAT(CURDATE(), '%Y-%m-01'));

INSERT INTO p13_BankTable (UniqueNo, SampleNo, RecordDate, StageNo, Duration, AdvocateNo, Status) VALUES
  (9001, 9001, '2026-11-02', 1, 30, 1, 'Banked'),
  (9002, 9001, '2026-11-03', 1, 90, 1, 'Skipped'),
  (9003, 9003, '2026-11-04', 2, 45, 1, 'Banked');

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (9001, 'Week Table', 'WeekTable.aspx', 2, 1, 901),
  (9002, 'Sample Week Table', 'SampleWeekTable.aspx', 2, 1, 902),
  (9003, 'Schedule Close Dates', 'ScheduleCloseDateRange.aspx', 2, 1, 903),
  (9004, 'Sample Date Calendar', 'p13_Update_Sample_Date.aspx', 2, 1, 904),
  (9005, 'Adjust Projection', 'p13_AdjustProjection.aspx', 2, 1, 905),
  (9006, 'Release From Bank', 'p13_ReleaseFromBankTable.aspx', 2, 1, 906),
  (9007, 'Reallocation Adjustment', 'ReallocationAdjustment.aspx', 2, 1, 907);
