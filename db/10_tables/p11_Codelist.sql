USE smart;

-- The p11 code list (p11_List_LookupCode, p11_Update_Codelist): sample groups, function types,
-- role types, vendors ... one row per title, grouped by LookupCategory.
CREATE TABLE p11_Codelist (
  LookupNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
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
  KEY (LookupCategory)
);
