USE smart;

-- p11 teams of a sample (TeamClassificationNo, VendorNo, LocationNo, SiteNo: p11_Codelist rows).
CREATE TABLE p11_Team (
  TeamNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TeamName VARCHAR(255) NOT NULL,
  SampleNo INT NOT NULL DEFAULT 0,
  TeamClassificationNo INT NOT NULL DEFAULT 0,
  VendorNo INT NOT NULL DEFAULT 0,
  LocationNo INT NOT NULL DEFAULT 0,
  SiteNo INT NOT NULL DEFAULT 0,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  KEY (SampleNo)
) AUTO_INCREMENT = 100000;
