-- The call-audit dashboards (ids 29000-29999): a sample group with two error-code samples,
-- 29001 with an earlier closed call on form 13041 (the form its hand-entered calls take), 29002 without
-- calls; two auditors, 29011 in the admin's QA team (buddy group) and 29012 not.
USE smart;

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (29011, 'Buddy Auditor 29', 'aud29a', 'E29011', 'aud29a@example.com', 1, 1),
  (29012, 'Other Auditor 29', 'aud29b', 'E29012', 'aud29b@example.com', 1, 1);
INSERT INTO sam_BuddyGroup (TeamNo, TeamTitle, SampleGroupNo) VALUES (29001, 'QA Team 29', 29001);
INSERT INTO sam_BuddyGroupMember (TeamNo, UserNo) VALUES (29001, 1), (29001, 29011);
INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, SortOrder) VALUES (29001, 'SampleGroup', 'Audit Group 29', 291);
INSERT INTO sam_Sample (SampleNo, SampleName, Status, SampleGroupNo, ErrorAttributes) VALUES
  (29001, 'Code Sample 29', 1, 29001, 0), (29002, 'New Sample 29', 1, 29001, 0);
INSERT INTO Audit_CallRecord (UniqueCallNo, CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo, AuditorNo,
  AuditStageNo, EvaluationFormNo, ErrorAttributes) VALUES (29001, '290000000000', 29001, 29001, '2020-01-01', 1, 1, 20, 13041, 0);
