USE smart;

-- Manual call entry on the call-audit dashboards: a sample, an advocate in a team.
INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, TeamNo, OfficeNo, CurrentStatus) VALUES
  (32001, 'Manual Advocate 32', 'madv32', 'E32001', 'madv32@example.com', 1, 0, 0, 1),
  (32002, 'Manual Supervisor 32', 'msup32', 'E32002', 'msup32@example.com', 1, 0, 0, 1);
INSERT INTO sam_Sample (SampleNo, SampleName, Status, SampleGroupNo, ErrorAttributes) VALUES
  (32001, 'Manual Sample 32', 1, 32001, 1), (32002, 'Manual Code Sample 32', 1, 32001, 0);
INSERT INTO sam_SupervisorGroup (SupervisorGroupNo, SupervisorNo, EffectiveDate, Status) VALUES (32001, 32002, '2020-01-01', 1);
INSERT INTO sam_SupervisorGroupAdvocate (SGAdvocateNo, SupervisorGroupNo, AdvocateNo, EffectiveDate) VALUES (32001, 32001, 32001, '2020-01-01');
-- An earlier, closed call of each sample: its evaluation form is the one manual calls take.
INSERT INTO Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo, AuditorNo,
  AuditStageNo, EvaluationFormNo, ErrorAttributes) VALUES (32001, '320000000000', 32001, 32001, '2020-01-01', 32001, 1, 99, 13041, 1),
  (32002, '320000000099', 32002, 32001, '2020-01-01', 32001, 1, 99, 13041, 0);
