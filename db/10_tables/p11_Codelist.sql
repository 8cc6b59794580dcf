USE smart;

-- The p11 code list (p11_List_LookupCode, p11_Update_Codelist): sample groups, function types,
-- role types, vendors ... one row per title, grouped by LookupCategory. A title is known by its
-- category and LookupNo: the code names some by number within their category (Sample Group 4,
-- FeedType 1, FeedSource 2 and 4, Relationship 1, Sample Method 14-17, RoleType 1/9/10/11 ...).
CREATE TABLE p11_Codelist (
  LookupNo INT NOT NULL AUTO_INCREMENT,
  LookupCategory VARCHAR(100) NOT NULL,
  LookupTitle VARCHAR(255) NOT NULL,
  LookupValue VARCHAR(255) NULL,
  Option1 VARCHAR(255) NULL,
  Option2 VARCHAR(255) NULL,
  Option3 VARCHAR(255) NULL,
  Option4 VARCHAR(255) NULL,
  Option5 VARCHAR(255) NULL,
  Option6 VARCHAR(255) NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  PRIMARY KEY (LookupCategory, LookupNo),
  KEY (LookupNo)
);
