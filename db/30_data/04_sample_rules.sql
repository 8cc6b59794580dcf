-- The sample rule pages' menus and a little sample data (ids 8000-8999).
USE smart;

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (8001, 'Sample Rule Header', 'sample_ruleheader.aspx', 2, 1, 81),
  (8002, 'Sample Rule Headers', 'SampleRuleHeader.aspx', 2, 1, 82),
  (8003, 'Sample Rule Sample Lines', 'Sample_RuleSampleLine.aspx', 2, 1, 83),
  (8004, 'Sample Rule Line', 'Sample_RuleLine.aspx', 2, 1, 84),
  (8005, 'Rule Line Master', 'ruleline_master.aspx', 2, 1, 85),
  (8006, 'Sample Rule Lines', 'SampleRuleLine.aspx', 2, 1, 86),
  (8007, 'Sample Rule Advocates', 'sample_ruleadvocate.aspx', 2, 1, 87),
  (8008, 'Dynamic CEM Rules', 'DynamicCEMRules.aspx', 2, 1, 88);

INSERT INTO sam_Sample (SampleNo, SampleName, Status) VALUES
  (8001, 'Rule Sample Texas', 1),
  (8002, 'Rule Sample Phone', 1);

INSERT INTO sam_Sample_RuleHeader (RuleHeaderNo, RuleHeaderTitle, Description, Status) VALUES
  (8001, 'High Amount', 'Records over 500', 1),
  (8002, 'Web Channel', 'Records taken on the web', 1);

INSERT INTO sam_Sample_RuleLine_Master (RuleLineNo, RuleHeaderNo, RuleLineTitle, RuleLine, SortOrder, Status) VALUES
  (8001, 8001, 'Amount over 500', 'Amount > 500', 1, 1),
  (8002, 8002, 'Web only', 'Channel = ''Web''', 1, 1);

INSERT INTO sam_Sample_RuleSampleLine (UniqueNo, SampleNo, RuleHeaderNo, SortOrder, Status) VALUES
  (8001, 8001, 8001, 1, 1),
  (8002, 8002, 8002, 1, 1);

INSERT INTO sam_Sample_RuleAdvocate (UniqueNo, SampleNo, UserNo, Status) VALUES
  (8001, 8001, 1, 1),
  (8002, 8002, 1, 1);

INSERT INTO sam_SampleRuleLine (UniqueNo, SampleNo, RuleLine, SortOrder, Status) VALUES
  (8001, 8001, 'State = ''TX''', 1, 1),
  (8002, 8002, 'Channel = ''Phone''', 1, 1);

INSERT INTO sam_Sample_RuleRecord (RecordNo, AccountNo, State, Channel, Amount) VALUES
  (8001, 'A8001', 'TX', 'Phone', 120.00),
  (8002, 'A8002', 'TX', 'Web', 800.00),
  (8003, 'A8003', 'CA', 'Phone', 650.00),
  (8004, 'A8004', 'NY', 'Web', 90.00);
