USE vista;

-- The external account system's intake records (the Vista stand-in): one row per account
-- transaction, UniqueID its key.
CREATE TABLE CEM_IntakeForm (
  UniqueID VARCHAR(50) NOT NULL PRIMARY KEY,
  AccountNo VARCHAR(255) NULL,
  TransactionID VARCHAR(255) NULL,
  AccountName VARCHAR(255) NULL,
  AccountEffectiveDate VARCHAR(255) NULL,
  ClientID VARCHAR(255) NULL,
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
  EffectiveDate VARCHAR(255) NULL,
  GSO_Name VARCHAR(255) NULL,
  IS_IA VARCHAR(255) NULL
);
