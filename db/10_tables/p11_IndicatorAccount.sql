USE smart;

-- The accounts attached to an indicator (IndicatorNo: p11_Codelist "Indicator" row).
CREATE TABLE p11_IndicatorAccount (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  IndicatorNo INT NOT NULL,
  AccountNo VARCHAR(50) NOT NULL,
  AccountName VARCHAR(255) NOT NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  UpdatedDate DATETIME NULL,
  KEY (IndicatorNo)
) AUTO_INCREMENT = 100000;
