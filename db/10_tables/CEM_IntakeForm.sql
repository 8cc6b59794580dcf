USE vista;

-- Stand-in for Vista's intake-form attributes of accounts (vista.CEM_SelectIntakeForm,
-- vista.CEM_SearchAccount): one row per account transaction. Columns in the order
-- CEM_SelectIntakeForm returns them (its callers read them by position).
CREATE TABLE CEM_IntakeForm (
  AccountNo VARCHAR(50) NOT NULL,
  TransactionID VARCHAR(50) NULL,
  AccountName VARCHAR(255) NULL,
  AccountEffectiveDate VARCHAR(30) NULL,
  ClientID VARCHAR(50) NULL,
  MarketSegment VARCHAR(255) NULL,
  SalesMarket VARCHAR(255) NULL,
  FSO_CD VARCHAR(255) NULL,
  RVP VARCHAR(255) NULL,
  CGMSales VARCHAR(255) NULL,
  ServiceRelationshipDirector VARCHAR(255) NULL,
  CSE_CSP VARCHAR(255) NULL,
  ServiceCoordinator VARCHAR(255) NULL,
  ImplementationDirector VARCHAR(255) NULL,
  ImplementationManager VARCHAR(255) NULL,
  PharmacyInstallationManager VARCHAR(255) NULL,
  IS_IA_Manager VARCHAR(255) NULL,
  ExchangeName VARCHAR(255) NULL,
  BuyerGroup VARCHAR(255) NULL,
  EffectiveDate VARCHAR(30) NULL,
  UniqueID INT NOT NULL,
  GSO_Name VARCHAR(255) NULL,
  IS_IA VARCHAR(255) NULL,
  PRIMARY KEY (UniqueID)
);
