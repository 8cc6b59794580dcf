USE smart;

-- Per sample and QR team (by name), the risk levels (p11_Codelist "Risk Level" rows) that bypass review.
CREATE TABLE p11_RiskLevelBypass (
  SampleNo INT NOT NULL,
  QRTeamName VARCHAR(255) NOT NULL,
  RiskLevel INT NOT NULL,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  PRIMARY KEY (SampleNo, QRTeamName, RiskLevel)
);
