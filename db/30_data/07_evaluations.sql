-- Evaluation sessions (PTO) and evaluation form setup: menus, code lists, a form, error codes, SOPs,
-- and two sessions of the administrator (one open, one purged for a retrospective evaluation).
USE smart;

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (11001, 'My PTO', 'MyPTO.aspx', 3, 1, 11001),
  (11002, 'Retro Sessions', 'RetroSample.aspx', 3, 1, 11002),
  (11003, 'My Evaluation Sessions', 'EvaluationSession.aspx', 3, 1, 11003),
  (11004, 'Evaluation Form Setup', 'EvaluationFormSetup.aspx', 2, 1, 11004),
  (11005, 'Evaluation Question Setup', 'evaluationquestionsetup.aspx', 2, 1, 11005),
  (11006, 'Evaluation Category Setup', 'EvaluationCategorySetup.aspx', 2, 1, 11006);

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (11001, 'CallerType', 'Member', NULL, 1),
  (11002, 'CallerType', 'Provider', NULL, 2),
  (11011, 'LineOfBusiness', 'Commercial', NULL, 1),
  (11012, 'LineOfBusiness', 'Medicare', NULL, 2),
  (11021, 'BusinessOwner', 'Claims', NULL, 1),
  (11022, 'BusinessOwner', 'Customer Service', NULL, 2),
  (11031, 'ErrorCategory', 'Accuracy', NULL, 1),
  (11032, 'ErrorCategory', 'Courtesy', NULL, 2),
  (11041, 'SessionCheckList', 'All calls of the session were evaluated', NULL, 1),
  (11042, 'SessionCheckList', 'Feedback was given to the advocate', NULL, 2),
  (11051, 'QuestionSampleGroup', 'Points', '1', 1),
  (11056, 'QuestionSampleGroup', 'Yes/No/NA', '6', 6),
  (11061, 'NAType', 'Not applicable', '0', 1),
  (11062, 'NAType', 'N/A counts as Yes', '1', 2),
  (11063, 'NAType', 'N/A counts as No', '2', 3);

INSERT INTO sam_EvaluationForm (FormNo, FormName, InternalAudit) VALUES (11001, 'Call Quality Form', 0);
INSERT INTO sam_EvaluationGroup (GroupNo, GroupName) VALUES (11001, 'Greeting'), (11002, 'Resolution');
INSERT INTO sam_EvaluationQuestion (QuestionNo, QuestionName, SampleGroupNo, NATypeNo, OptionGroupNo) VALUES
  (11001, 'Greeted the caller by name', 6, 0, 11001),
  (11002, 'Verified the caller', 1, 0, 0),
  (11003, 'Resolved the issue on the call', 1, 0, 0);
INSERT INTO sam_EvaluationFormDetail (UniqueNo, FormNo, GroupNo, QuestionNo, Score, SortOrderNo) VALUES
  (11001, 11001, 11001, 0, 40, 1),
  (11002, 11001, 11001, 11001, 20, 1),
  (11003, 11001, 11001, 11002, 20, 2),
  (11004, 11001, 11002, 0, 60, 2),
  (11005, 11001, 11002, 11003, 60, 1);
INSERT INTO sam_OptionGroup (OptionNo, OptionGroupNo, OptionTitle, SortOrder) VALUES
  (11001, 11001, 'Yes', 1), (11002, 11001, 'No', 2), (11003, 11001, 'N/A', 3);
INSERT INTO sam_QuestionChecklist (QuestionNo, ChecklistText, SortOrder) VALUES
  (11001, 'Used the caller''s name', 1), (11001, 'Gave own name', 2);
INSERT INTO sam_ErrorCode (ErrorCode, ErrorDetail, BusinessOwnerNo, ErrorCategoryNo) VALUES
  (11001, 'Wrong claim status given', 11021, 11031),
  (11002, 'Claim not adjusted', 11021, 11031),
  (11003, 'Rude to the caller', 11022, 11032);
-- SOP 629 is the N/A entry EvaluationQuestion's code names.
INSERT INTO sam_SOPList (UniqueNo, SOPTitle, Status, UserNo) VALUES (629, 'N/A', 1, 1), (11001, 'Claim status inquiry', 1, 1), (11002, 'Caller verification', 1, 1);

INSERT INTO sam_Session (SessionNo, SessionDate, StartTime, StopTime, AuditorNo, AdvocateNo, Status, EvaluationFormNo) VALUES
  (11001, CURDATE(), '09:00', '10:00', 1, 1, 1, 11001),
  (11002, CURDATE() - INTERVAL 1 DAY, '09:00', '10:00', 1, 1, 0, 11001);

-- A second form, so forms can be searched and copied from.
INSERT INTO sam_EvaluationForm (FormNo, FormName, InternalAudit) VALUES (11002, 'Internal Review Form', 1);
INSERT INTO sam_EvaluationGroup (GroupNo, GroupName) VALUES (11003, 'Documentation');
INSERT INTO sam_EvaluationQuestion (QuestionNo, QuestionName, SampleGroupNo, NATypeNo, OptionGroupNo) VALUES
  (11004, 'Notes were complete', 1, 0, 0);
INSERT INTO sam_EvaluationFormDetail (UniqueNo, FormNo, GroupNo, QuestionNo, Score, SortOrderNo) VALUES
  (11006, 11002, 11003, 0, 100, 1),
  (11007, 11002, 11003, 11004, 100, 1);
