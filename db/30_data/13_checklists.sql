-- Checklist setup, checklist forms, templates, source documents and quick tips.
USE smart;

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (17001, 'Sample Group', 'Claims QA', 1),
  (17002, 'Sample Group', 'Enrollment QA', 2),
  (17101, 'Dynamic Checklist Field', 'Primary Checklist Label', 1),
  (17102, 'Dynamic Checklist Field', 'Checklist Indicator', 2),
  (17103, 'Dynamic Checklist Field', 'Secondary Checklist Label', 3),
  (17104, 'Dynamic Checklist Field', 'Business Type', 4),
  (17105, 'Dynamic Checklist Field', 'Document Type', 5),
  (17106, 'Dynamic Checklist Field', 'Work Type', 6),
  (17111, 'Checklist Indicator', 'Pass / Fail', 1),
  (17112, 'Checklist Indicator', 'Yes / No', 2),
  (17121, 'Business Type', 'Commercial', 1),
  (17122, 'Business Type', 'Individual', 2),
  (17123, 'Business Type', 'Government', 3),
  (17131, 'Document Type', 'Claim', 1),
  (17132, 'Document Type', 'Appeal', 2),
  (17141, 'Work Type', 'New', 1),
  (17142, 'Work Type', 'Adjustment', 2);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (17001, 'Checklist Setup', 'p11_Setup_Checklist.aspx', 2, 1, 171),
  (17002, 'Checklist Form Setup', 'p11_Setup_ChecklistForm.aspx', 2, 1, 172),
  (17003, 'Checklist Template', 'p11_Setup_Checklist_Template.aspx', 2, 1, 173),
  (17004, 'Source Document', 'p11_SourceDocument.aspx', 2, 1, 174);

-- A little sample data: one checklist group with a checklist, two sections, fields, a source
-- document and a template.
INSERT INTO p11_ChecklistGroup (ChecklistGroupNo, SampleGroupNo, ChecklistGroupTitle, CreatedBy) VALUES
  (17001, 17001, 'Claims Checklists', 1);
INSERT INTO p11_SourceDocument (SourceDocumentNo, ChecklistGroupNo, SourceDocumentTitle) VALUES
  (17001, 17001, 'Claims Manual');
INSERT INTO p11_Checklist (ChecklistNo, ChecklistGroupNo, Title, QuickTipNo, SortOrder) VALUES
  (17001, 17001, 'Claim Payment', 3, 1);
INSERT INTO p11_ChecklistSection (SectionNo, ChecklistNo, Title, SourceDocumentNo, QuickTip, SortOrder) VALUES
  (17001, 17001, 'Member Eligibility', 17001, 'Check the member was covered on the date of service.', 1),
  (17002, 17001, 'Pricing', 0, NULL, 2),
  (17003, 17001, 'Payment Accuracy', 0, NULL, 5);
INSERT INTO p11_ChecklistField (FieldNo, SectionNo, Title, SourceDocumentNo, QuickTip, SortOrder) VALUES
  (17001, 17001, 'Member ID verified', 17001, 'Compare the ID card with the claim.', 1),
  (17002, 17002, 'Fee schedule applied', 0, NULL, 1),
  (17003, 17003, 'Paid amount correct', 0, NULL, 1);
INSERT INTO p11_ChecklistTemplate (ChecklistTemplateNo, ChecklistNo, ChecklistTemplateName, CreatedBy) VALUES
  (17001, 17001, 'Eligibility only', 1);
INSERT INTO p11_ChecklistTemplateSection (ChecklistTemplateNo, SectionNo, UserNo) VALUES (17001, 17001, 1);
