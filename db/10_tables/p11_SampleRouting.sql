USE smart;

-- The routings of a p11 sample.
CREATE TABLE p11_SampleRouting (
  SampleRoutingNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL,
  SampleRoutingTitle VARCHAR(255) NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  KEY (SampleNo)
) AUTO_INCREMENT = 100000;
