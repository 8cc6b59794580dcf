USE vista;
DELIMITER //

-- The external system's intake record of an account transaction (UniqueID, AccountNo,
-- AccountEffectiveDate, EffectiveDate), its columns in the order the caller copies them.
CREATE PROCEDURE CEM_SelectIntakeForm(IN UniqueID VARCHAR(50), IN AccountNo VARCHAR(255), IN AccountEffectiveDate VARCHAR(255), IN EffectiveDate VARCHAR(255))
BEGIN
  SELECT f.AccountNo, f.TransactionID, f.AccountName, f.AccountEffectiveDate, f.ClientID, f.MarketSegment, f.SalesMarket, f.FSO_CD, f.RVP, f.CGMSales, f.ServiceRelationshipDirector, f.CSE_CSP, f.ServiceCoordinator, f.ImplementationDirector, f.ImplementationManager, f.PharmacyInstallationManager, f.IS_IA_Manager, f.ExchangeName, f.BuyerGroup, f.EffectiveDate, f.UniqueID, f.GSO_Name, f.IS_IA
    FROM CEM_IntakeForm f
   WHERE f.UniqueID = UniqueID AND f.AccountNo = AccountNo
     AND IFNULL(f.AccountEffectiveDate, '') = IFNULL(AccountEffectiveDate, '') AND IFNULL(f.EffectiveDate, '') = IFNULL(EffectiveDate, '');
END //

DELIMITER ;
