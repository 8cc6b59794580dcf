-- The benefit-option levels a sample's checklist form can keep
-- ("New Benefit Options Add" field; its options are the levels p11_QR_Review and the review popup show).
USE smart;

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (33001, 'Dynamic Checklist Field', 'New Benefit Options Add', 33),
  (33011, 'New Benefit Options Add', 'Schedule', 1),
  (33012, 'New Benefit Options Add', 'Oploc', 2),
  (33013, 'New Benefit Options Add', 'GEC', 3),
  (33014, 'New Benefit Options Add', 'Doc No', 4),
  (33015, 'New Benefit Options Add', 'Psuedo SSN', 5);

-- E2E cases: the networks an E2E error names, and an E2E sample (group 4) with a QR team,
-- two BO teams and a routing, whose intake forms admin creates and audits.
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (33511, 'Network', 'Commercial', 1), (33512, 'Network', 'Medicare', 2), (33513, 'Network', 'Medicaid', 3);
INSERT INTO p11_ChecklistGroup (ChecklistGroupNo, SampleGroupNo, ChecklistGroupTitle) VALUES (33500, 4, 'E2E Checklists');
INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title) VALUES (33500, 33500, 'E2E Claim Checklist');
INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SortOrder) VALUES (33500, 33500, 'Claim Data', 1);
INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title, SortOrder) VALUES (33501, 33500, 'Provider ID', 1), (33502, 33500, 'Paid Amount', 2);
INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, FunctionTypeNo, ChecklistGroupNo, DynamicIntakeFormNo, DefaultPriority) VALUES
  (33500, 'E2E Claims Review', 4, 16011, 33500, 18001, 1);
INSERT INTO p11_Team (TeamNo, TeamName, SampleNo, TeamClassificationNo) VALUES
  (33501, 'E2E QR Team', 33500, 1), (33502, 'E2E Claims BO', 33500, 4), (33503, 'E2E Billing BO', 33500, 4);
INSERT INTO p11_TeamMember (TeamNo, UserNo) VALUES (33501, 1), (33502, 1), (33503, 1);
INSERT INTO p11_SampleRouting (SampleRoutingNo, SampleNo, SampleRoutingTitle, SortOrder) VALUES (33500, 33500, 'E2E Main Route', 1);
INSERT INTO p11_SampleRoutingTeam (SampleRoutingNo, TeamNo) VALUES (33500, 33501);
UPDATE p11_GateKeeper SET SampleList = CONCAT_WS(',', NULLIF(SampleList, ''), '33500') WHERE UserNo = 1;
USE vista;
INSERT INTO CEM_IntakeForm (UniqueID, AccountNo, TransactionID, AccountName, AccountEffectiveDate, ClientID, MarketSegment, SalesMarket, EffectiveDate) VALUES
  ('U33500', '335001', 'TX335001', 'Lakeshore Freight', '01/01/2026', '33501', 'National', 'North', '02/01/2026');
USE smart;
