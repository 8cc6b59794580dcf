USE smart;

-- The rules of a sample routing (FeedTypeNo: p11_Codelist LookupNo; FeedSourceNo: LookupValue of
-- a "FeedSource" row; SampleMethodNo: LookupNo of a "Sample Method" row).
CREATE TABLE p11_SampleRoutingRule (
  SampleRoutingRuleNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleRoutingNo INT NOT NULL,
  FeedTypeNo INT NOT NULL DEFAULT 0,
  RuleTitle VARCHAR(255) NULL,
  FeedSourceNo INT NOT NULL DEFAULT 0,
  SampleMethodNo INT NOT NULL DEFAULT 0,
  SampleCount INT NULL,
  AccountNo VARCHAR(50) NULL,
  Priority INT NULL,
  StartDate DATE NULL,
  EndDate DATE NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  KEY (SampleRoutingNo)
) AUTO_INCREMENT = 100000;
