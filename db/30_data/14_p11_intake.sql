-- P11 intake forms, case search, sample routing.
USE smart;

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (18001, 'Sample Group', 'Intake Review', 18),
  (18011, 'Function Type', 'Intake', 18),
  (1, 'Priority', 'Normal', 1),
  (2, 'Priority', 'Escalations', 2),
  (18021, 'DeleteReasonCode', 'Duplicate', 1),
  (18022, 'DeleteReasonCode', 'Entered in error', 2),
  -- Products and Count options 1-4 pair with txt_Plan1-4 (the code names them by number).
  (1, 'Product', 'Dental', 1), (2, 'Product', 'Medical', 2), (3, 'Product', 'Vision', 3), (4, 'Product', 'Pharmacy', 4),
  (1, 'Count', 'Dental Plans', 1), (2, 'Count', 'Medical Plans', 2), (3, 'Count', 'Vision Plans', 3), (4, 'Count', 'Pharmacy Plans', 4),
  (18031, 'Platform', 'Web', 1), (18032, 'Platform', 'Mainframe', 2),
  (18041, 'Document Type', 'Contract', 181), (18042, 'Document Type', 'Amendment', 182),
  (6, 'Document Type', 'Not In Scope', 186),
  -- Work types 2 and 3 force business type 3; business types 5-8 drive the hold-time rules.
  (1, 'Work Type', 'Standard', 181), (2, 'Work Type', 'Renewal', 182), (3, 'Work Type', 'Copy', 183),
  (3, 'Business Type', 'Small Group', 183), (5, 'Business Type', 'Termination', 185), (7, 'Business Type', 'Conversion', 187),
  (18071, 'Inspection Type', 'New Business', 181), (18072, 'Inspection Type', 'Renewal Inspection', 182),
  (18061, 'Funding Type', 'Fully Insured', 1), (18062, 'Funding Type', 'Self Funded', 2);

-- The intake fields (Option1 validator, Option2 control, Option3 page) the dynamic forms choose from.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, Option1, Option2, Option3, SortOrder) VALUES
  (18101, 'Intake Field', 'Transaction No', 'rfv_TransactionNo', 'txt_TransactionNo', 'IntakeForm', 1),
  (18102, 'Intake Field', 'Account No', 'cv_AccountNo', 'txt_AccountNo', 'IntakeForm', 2),
  (18103, 'Intake Field', 'Effective Date', 'rfv_EffectiveDate', 'txt_EffectiveDate', 'IntakeForm', 3),
  (18104, 'Intake Field', 'Document Type', '', 'rbt_DocumentType', 'IntakeForm', 4),
  (18105, 'Intake Field', 'Business Type', '', 'rbt_BusinessType', 'IntakeForm', 5),
  (18106, 'Intake Field', 'Work Type', '', 'rbt_WorkType', 'IntakeForm', 6),
  (18107, 'Intake Field', 'Product', 'cv_Product', 'cbx_Product', 'IntakeForm', 7),
  (18108, 'Intake Field', 'Platform', 'cv_Platform', 'cbx_Platform', 'IntakeForm', 8),
  (18109, 'Intake Field', 'Count', 'cv_Count', '', 'IntakeForm', 9),
  (18110, 'Intake Field', 'Ticket Number', 'cv_TicketNumber', 'txt_TicketNumber', 'IntakeForm', 10),
  (18111, 'Intake Field', 'Statement No', 'cv_StatementNo', 'txt_StatementNo', 'IntakeForm', 11),
  (18112, 'Intake Field', 'Invoice Date', 'cv_InvoiceDate', 'txt_InvoiceDate', 'IntakeForm', 12),
  (18113, 'Intake Field', 'Additional Comments', 'cv_AdditionalComments', 'txt_AdditionalComments', 'IntakeForm', 13),
  (18114, 'Intake Field', 'Account Name', 'cv_AccountName', 'txt_AccountName', 'IntakeForm', 14),
  (18115, 'Intake Field', 'BO Team', 'rfv_BOTeam', 'ddl_BOTeam', 'IntakeForm', 15),
  (18116, 'Intake Field', 'Auditor', '', 'ddl_QRTeam', 'IntakeForm', 16),
  (18117, 'Intake Field', 'Funding Type', 'rfv_FundingType', 'rbt_FundingType', 'IntakeForm', 17),
  (18118, 'Intake Field', 'Comments', 'rfv_Comments', 'txt_Comments', 'IntakeForm', 18),
  (18119, 'Intake Field', 'Client ID', 'cv_ClientID', 'txt_ClientID', 'IntakeForm', 19);

INSERT INTO p11_DynamicIntakeForm (DynamicIntakeFormNo, DynamicIntakeFormTitle, SampleGroupNo, Comments) VALUES (18001, 'Intake Review Form', 18001, 'Enter the transaction as booked');
INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, FunctionTypeNo, DynamicIntakeFormNo, DefaultPriority) VALUES
  (18001, 'Intake Review Sample', 18001, 18011, 18001, 1),
  (18002, 'Intake Review Second', 18001, 18011, 18001, 1);

INSERT INTO p11_DynamicIntakeFields (DynamicIntakeFieldNo, DynamicIntakeFormNo, IntakeFieldNo, Alias, IsRequired, IsEditable, MinimumValue, PreSelected) VALUES
  (18001, 18001, 18101, 'Transaction Number', 1, 1, NULL, 0),
  (18002, 18001, 18102, NULL, 1, 1, NULL, 0),
  (18003, 18001, 18104, NULL, 0, 1, NULL, 1),
  (18004, 18001, 18105, NULL, 0, 1, NULL, 1),
  (18005, 18001, 18107, NULL, 1, 1, NULL, 0),
  (18006, 18001, 18108, NULL, 0, 1, NULL, 0),
  (18007, 18001, 18109, NULL, 1, 1, 1, 1),
  (18008, 18001, 18111, NULL, 1, 1, NULL, 0),
  (18009, 18001, 18106, NULL, 0, 1, NULL, 0),
  (18010, 18001, 18114, NULL, 1, 1, NULL, 0),
  (18011, 18001, 18115, NULL, 1, 1, NULL, 0),
  (18012, 18001, 18116, NULL, 0, 1, NULL, 0),
  (18013, 18001, 18117, NULL, 1, 1, NULL, 0),
  (18014, 18001, 18118, NULL, 0, 1, NULL, 0);
INSERT INTO p11_DynamicIntakeOptions (DynamicIntakeFieldNo, IntakeOptionNo, IsDefault) VALUES
  (18003, 18041, 9999), (18003, 18042, 9999), (18004, 3, 9999), (18004, 5, 9999), (18004, 7, 9999),
  (18005, 1, 9999), (18005, 2, 9999), (18005, 3, 9999), (18006, 18031, 9999), (18006, 18032, 9999),
  (18007, 1, 9999), (18007, 2, 9999), (18007, 3, 9999), (18009, 1, 9999), (18009, 2, 9999), (18009, 3, 9999),
  (18003, 6, 9999), (18013, 18061, 1), (18013, 18062, 9999);

INSERT INTO sam_User (UserNo, UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES
  (18001, 'Rita Router', 'rrouter18', 'E18001', 'rrouter18@example.com', 1, 1),
  (18002, 'Amos Auditor', 'aauditor18', 'E18002', 'aauditor18@example.com', 1, 1);
INSERT INTO p11_SampleRouting (SampleRoutingNo, SampleNo, SampleRoutingTitle, SortOrder) VALUES
  (18001, 18001, 'Intake Main Route', 1), (18002, 18001, 'Intake Escalation Route', 2);
INSERT INTO p11_Team (TeamNo, TeamName, SampleNo, TeamClassificationNo) VALUES (18001, 'Intake QR Team A', 18001, 1), (18002, 'Intake QR Team B', 18001, 1),
  (18003, 'Intake BO Team', 18001, 4);
INSERT INTO p11_SampleRoutingTeam (SampleRoutingNo, TeamNo) VALUES (18001, 18001), (18002, 18002);
INSERT INTO p11_TeamMember (TeamNo, UserNo) VALUES (18001, 18001), (18002, 18002), (18003, 18001);

INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES (18001, 0, 'Intake Review Checklist');
INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SortOrder) VALUES (18001, 18001, 'Member Data', 1);
INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title, SortOrder) VALUES (18001, 18001, 'Member name', 1), (18002, 18001, 'Birth date', 2);
INSERT INTO p11_IntakeForm (UniqueInstanceNo, SampleNo, SampleRoutingNo, QRTeamNo, AuditorNo, ChecklistNo, PriorityNo, AccountNo, AccountName,
  TransactionNo, ProductList, PlatformList, Plan1, StatementNo, CreatedBy, CreatedDate) VALUES
  (18001, 18001, 18001, 18001, 18001, 18001, 2, '180001', 'Harbor Foods', 'TX18001', 'Dental,', 'Web,', '2', 'ST1', 1, NOW());
-- Its checklist as audited: one section, two fields, one charged as an error to the BO team.
INSERT INTO p11_PlanSelection (UniquePlanSelectionNo, UniqueInstanceNo, ChecklistNo, PlanName) VALUES (18001, 18001, 18001, 'Plan A');
INSERT INTO p11_AuditChecklist (UniqueAuditChecklistNo, UniqueInstanceNo, UniquePlanSelectionNo, SectionNo) VALUES (18001, 18001, 18001, 18001);
INSERT INTO p11_AuditField (UniqueAuditFieldNo, UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, Comments, BOTeamNo, BONo) VALUES
  (18001, 18001, 18001, 18001, 1, 1, 'Name misspelt', 18003, 18001),
  (18002, 18001, 18001, 18002, 1, 0, NULL, 18003, 18001);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (18001, 'Sample Routing Management', 'SampleRouting.aspx', 2, 1, 18001),
  (18002, 'Intake Forms', 'p11_IntakeForm.aspx', 3, 1, 18002),
  (18003, 'Find Instance', 'p11_findinstance.aspx', 3, 1, 18003),
  (18004, 'My Intake Form', 'p11_MyIntakeForm.aspx', 3, 1, 18004);
-- The choices of inspection type New Business (1 Platform, 2 Business Type, 5 Funding Type, 6 Product).
INSERT INTO p11_InspectionOption (InspectionTypeNo, CategoryNo, LookupNo, IsDefault) VALUES
  (18071, 1, 18031, 0), (18071, 1, 18032, 0), (18071, 2, 3, 0), (18071, 2, 5, 1), (18071, 5, 18061, 0), (18071, 5, 18062, 1),
  (18071, 6, 1, 0), (18071, 6, 2, 0), (18072, 1, 18031, 0), (18072, 6, 3, 0);

-- The external account system (database vista): accounts the intake forms search.
USE vista;
INSERT INTO CEM_IntakeForm (UniqueID, AccountNo, TransactionID, AccountName, AccountEffectiveDate, ClientID, MarketSegment, SalesMarket, EffectiveDate) VALUES
  ('U18001', '185001', 'TX185001', 'Bayside Dental Group', '01/01/2026', '77001', 'Key Accounts', 'West', '02/01/2026'),
  ('U18002', '185002', 'TX185002', 'Bayside Logistics', '03/01/2026', 'C-77002', 'Middle Market', 'East', '04/01/2026'),
  ('U18003', '185003', 'TX185003', 'Northwind Clinics', '05/01/2026', '77003', 'National', 'North', '06/01/2026');
USE smart;

-- The administrator creates intake forms for these samples (the picker lists a gate keeper's samples).
INSERT INTO p11_GateKeeper (UserNo, SampleGroupNo, SampleList) VALUES (1, 0, '18001,18002')
  ON DUPLICATE KEY UPDATE SampleList = CONCAT_WS(',', NULLIF(SampleList, ''), '18001,18002');
