-- Issue 16: p11 code-list rows, samples and menus of the p11 setup pages.
USE smart;

-- Sample group 4 ("Single Sample") is named by number in the code (HideSingleSampleGroup("4")).
INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (4, 'Sample Group', 'Single Sample', 4),
  (16001, 'Sample Group', 'Claims', 1),
  (16002, 'Sample Group', 'Enrollment', 2),
  (16011, 'Function Type', 'Back Office', 1),
  (16012, 'Function Type', 'Quality Review', 2);

INSERT INTO p11_Sample (SampleNo, SampleTitle, SampleGroupNo, FunctionTypeNo) VALUES
  (16001, 'Claims Back Office', 16001, 16011),
  (16002, 'Claims Quality Review', 16001, 16012),
  (16003, 'Enrollment Back Office', 16002, 16011),
  (16004, 'Single Sample Audit', 4, 16011);

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (16021, 'Vendor', 'Acme Services', 1),
  (16022, 'Vendor', 'Blue Harbor', 2),
  (16023, 'Vendor', 'Cedar Ops', 3);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (16001, 'Setup Vendor Routing', 'p11_Setup_VendorRouting.aspx', 2, 1, 16001);
