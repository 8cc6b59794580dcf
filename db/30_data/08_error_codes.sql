-- Error codes and their attributes, driver/root-cause setup, the SOP list.
USE smart;

INSERT INTO sam_System_CodeList (LookUpNo, LookUpCategory, LookupTitle, SortOrder, Option1, Option5) VALUES
  (12001, 'Attribute', 'ErrorCategory', 1, NULL, NULL),
  (12002, 'Attribute', 'tNPS', 2, NULL, NULL),
  (12003, 'Attribute', 'CategoryGrouping', 3, NULL, NULL),
  (12004, 'Attribute', 'BusinessOwner', 4, NULL, NULL),
  (12011, 'ErrorCategory', 'Claim Processing', 1, NULL, NULL),
  (12012, 'ErrorCategory', 'Customer Contact', 2, NULL, NULL),
  (12021, 'tNPS', 'Detractor Risk', 1, NULL, NULL),
  (12022, 'tNPS', 'Neutral', 2, NULL, NULL),
  (12031, 'CategoryGrouping', 'Accuracy', 1, NULL, NULL),
  (12032, 'CategoryGrouping', 'Communication', 2, NULL, NULL),
  (12041, 'BusinessOwner', 'Claims Operations', 1, 'Dana Reyes', 'claims.ops@example.com'),
  (12042, 'BusinessOwner', 'Member Services', 2, 'Lee Park', 'member.services@example.com'),
  (12051, 'AttributeType', 'Root Cause 1', 1, NULL, NULL),
  (12052, 'AttributeType', 'Root Cause 2', 2, NULL, NULL),
  (12053, 'AttributeType', 'Root Cause 3', 3, NULL, NULL),
  (12061, 'SampleGroup', 'Commercial Claims', 1, NULL, NULL),
  (12062, 'SampleGroup', 'Medicare Claims', 2, NULL, NULL);

-- Driver/root-cause attributes: type 5 is a category, 4 a driver, the code list AttributeType
-- holds the root-cause types.
INSERT INTO sam_DriverRCAttribute (UniqueAttributeNo, AttributeTypeNo, AttributeCategoryNo, DriverNo, AttributeName) VALUES
  (12001, 5, -1, -1, 'Claims Accuracy'),
  (12002, 4, 12001, -1, 'Benefit Setup'),
  (12003, 12051, 12001, 12002, 'Wrong plan loaded');

INSERT INTO sam_DriverRCAttributeSampleGroup (UniqueAttributeNo, SampleGroupNo) VALUES
  (12001, 12061), (12002, 12061), (12003, 12061), (12003, 12062);

INSERT INTO sam_ErrorCode (ErrorCode, ErrorDetail, ErrorCategoryNo, tNPSNo, CategoryGroupNo, BusinessOwnerNo, Removed) VALUES
  (12001, 'Wrong benefit level applied', 12011, 12021, 12031, 12041, 0),
  (12002, 'Claim paid to the wrong provider', 12011, 12021, 12031, 12041, 0),
  (12003, 'Caller not verified', 12012, 12022, 12032, 12042, 0),
  (12004, 'Incomplete call notes', 12012, 12021, 12032, 12042, 0),
  (12005, 'Duplicate payment released', 12011, 12022, 12031, 12041, 1);

INSERT INTO sam_SOPList (UniqueNo, SOPTitle, Status, UserNo) VALUES
  (12001, 'Claim Adjustment Procedure', 1, 1),
  (12002, 'Caller Verification', 1, 1),
  (12003, 'Legacy Fax Intake', 0, 1);

INSERT INTO sam_Menu (MenuNo, MenuTitle, PageName, MenuGroupNo, ApplicationNo, SortOrder) VALUES
  (12001, 'Error Codes', 'ErrorCode.aspx', 2, 1, 12001),
  (12002, 'Driver / Root Cause Setup', 'DriverRCSetup.aspx', 2, 1, 12002),
  (12003, 'SOP List', 'SOPList.aspx', 2, 1, 12003);
