USE smart;

-- BIA intake and review.
INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (23001, 'BIA Intake Form', 'bia_IntakeForm.aspx', 3, 1, 23001);

-- The BIA code list. Categories whose codes the code names by number (ScenarioType 1 Standard /
-- 2 Non-Standard, SampleSelection 1-5, TestScenarioStatus 1-5, AuditStage by stage number) keep
-- the code in LookupValue.
INSERT INTO bia_LookupCode (LookupNo, LookupCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (23001, 'Platform', 'Facets', NULL, 1),
  (23002, 'Platform', 'NASCO', NULL, 2),
  (23011, 'BusinessType', 'New Business', NULL, 1),
  (23012, 'BusinessType', 'Renewal', NULL, 2),
  (23021, 'FundingType', 'Fully Insured', NULL, 1),
  (23022, 'FundingType', 'Self Funded', NULL, 2),
  (23031, 'DocumentType', 'Benefit Summary', NULL, 1),
  (23041, 'MTCSN', 'Yes', NULL, 1),
  (23042, 'MTCSN', 'No', NULL, 2),
  (23051, 'AuditFirm', 'Internal', NULL, 1),
  (23052, 'AuditFirm', 'Outside Firm', NULL, 2),
  (23061, 'BenefitLevel', 'In Network', NULL, 1),
  (23062, 'BenefitLevel', 'Out of Network', NULL, 2),
  (23071, 'Product', 'Medical', NULL, 1),
  (23072, 'Product', 'Pharmacy', NULL, 2),
  (23081, 'CSETeam', 'CSE Team East', NULL, 1),
  (23082, 'CSETeam', 'CSE Team West', NULL, 2),
  (23091, 'ScenarioType', 'Standard', '1', 1),
  (23092, 'ScenarioType', 'Non-Standard', '2', 2),
  (23101, 'SampleSelection', 'Default', '1', 1),
  (23102, 'SampleSelection', 'Ad hoc', '2', 2),
  (23103, 'SampleSelection', 'High Dollar', '3', 3),
  (23104, 'SampleSelection', 'Chargemaster', '4', 4),
  (23105, 'SampleSelection', 'Approved Claim', '5', 5),
  (23111, 'TestScenarioStatus', 'Not Reviewed', '1', 1),
  (23112, 'TestScenarioStatus', 'Complete', '2', 2),
  (23113, 'TestScenarioStatus', 'Intent/Clarification', '3', 3),
  (23114, 'TestScenarioStatus', 'Error', '4', 4),
  (23115, 'TestScenarioStatus', 'Removed', '5', 5),
  (23121, 'Location', 'Inpatient', NULL, 1),
  (23122, 'Location', 'Outpatient', NULL, 2),
  (23123, 'Location', 'Office', NULL, 3),
  (23131, 'AuditStage', 'QR Intake', '1', 1),
  (23132, 'AuditStage', 'QM New', '2', 2),
  (23133, 'AuditStage', 'CSE Assigned', '3', 3),
  (23134, 'AuditStage', 'Client Review', '4', 4),
  (23135, 'AuditStage', 'External Review', '5', 5),
  (23136, 'AuditStage', 'CSE Review', '6', 6),
  (23138, 'AuditStage', 'BO Review', '8', 8),
  (23139, 'AuditStage', 'CSE Response', '9', 9),
  (23140, 'AuditStage', 'BO Second Review', '10', 10),
  (23141, 'AuditStage', 'CSE Second Response', '11', 11),
  (23142, 'AuditStage', 'BO Final Review', '12', 12),
  (23143, 'AuditStage', 'CSE Final Response', '13', 13),
  (23144, 'AuditStage', 'Closed', '14', 14);

-- A small test-scenario library for Facets.
INSERT INTO bia_TestScenario (UniqueTestScenarioNo, ScenarioNumber, ScenarioDescription, ScenarioTypeNo, PlatformNo,
  LocationList, DiagnosisCodes, CPTCodes, DocNumber) VALUES
  (23001, '101', 'Office visit copay', 1, 23001, 'Office,', 'Z0000', '99213', 'D101'),
  (23002, '102', 'Inpatient deductible', 1, 23001, 'Inpatient,', 'I10', '99221', 'D102'),
  (23003, '201', 'Chiropractic limit', 2, 23001, 'Office,', 'M545', '98940', 'D201');

-- Vista stand-in accounts for the BIA account search.
INSERT INTO vista.CEM_IntakeForm (UniqueID, AccountNo, TransactionID, AccountName, AccountEffectiveDate, ClientID,
  MarketSegment, SalesMarket, FSO_CD, RVP, CGMSales, ServiceRelationshipDirector, CSE_CSP, ServiceCoordinator,
  ImplementationDirector, ImplementationManager, PharmacyInstallationManager, IS_IA_Manager, ExchangeName,
  BuyerGroup, EffectiveDate, GSO_Name, IS_IA) VALUES
  (23001, '230010', 'T23001', 'Harbor Lumber Co', '01/01/2026', 'C23001', 'Large Group', 'North', 'FSO1', 'R. Vance',
   'G. Sales', 'S. Director', 'C. Partner', 'S. Coord', 'I. Director', 'I. Manager', 'P. Manager', 'IA Manager',
   'None', 'Buyers One', '02/01/2026', 'GSO North', 'IA1');

-- Intent/clarification/error item types and sample selections (codes named in the popups), and
-- a BO team with the admin as its BO.
INSERT INTO bia_LookupCode (LookupNo, LookupCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (23151, 'ItemType', 'Intent', '1', 1),
  (23152, 'ItemType', 'Clarification', '2', 2),
  (23153, 'ItemType', 'Error', '3', 3),
  (23154, 'ItemType', 'Unknown', '4', 4),
  (23161, 'ItemSampleSelection', 'In Sample', '1', 1),
  (23162, 'ItemSampleSelection', 'Out of Sample', '2', 2),
  (23171, 'BOTeam', 'BO Team Benefits', NULL, 1);
INSERT INTO bia_TeamMember (TeamMemberNo, TeamNo, UserNo, Member) VALUES
  (23001, 23171, 1, 'BO'),
  (23002, 23081, 1, 'CSE');

-- BO/CSE review responses (codes named in bia_ReviewPage_Popup) and a second BO team.
INSERT INTO bia_LookupCode (LookupNo, LookupCategory, LookupTitle, LookupValue, SortOrder) VALUES
  (23181, 'Response', 'Agree', '1', 1),
  (23182, 'Response', 'Disagree', '2', 2),
  (23183, 'Response', 'Remove', '3', 3),
  (23184, 'Response', 'Uphold', '4', 4),
  (23185, 'Response', 'Hold', '5', 5),
  (23186, 'Response', 'Corrected', '6', 6),
  (23187, 'Response', 'Added', '7', 7),
  (23172, 'BOTeam', 'BO Team Claims', NULL, 2);
