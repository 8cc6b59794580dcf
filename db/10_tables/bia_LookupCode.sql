USE smart;

-- The BIA code list (bia_List_LookupCode): intake options by LookupCategory (MTCSN, BusinessType,
-- FundingType, Platform, AuditFirm, DocumentType, BenefitLevel, Product, CSETeam, ScenarioType,
-- Location, TestScenarioStatus, Response).
CREATE TABLE bia_LookupCode (
  LookupNo INT NOT NULL AUTO_INCREMENT,
  LookupCategory VARCHAR(100) NOT NULL,
  LookupTitle VARCHAR(255) NOT NULL,
  LookupValue VARCHAR(255) NULL,
  SortOrder INT NOT NULL DEFAULT 0,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (LookupNo),
  KEY (LookupCategory)
) AUTO_INCREMENT = 100000;
