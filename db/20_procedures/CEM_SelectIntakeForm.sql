USE vista;
DELIMITER //

-- The external system's intake record of an account transaction (UniqueID, AccountNo,
-- AccountEffectiveDate, EffectiveDate - any when not sent, as bia_Search_Account sends none), its
-- columns in the order the callers copy them.
CREATE PROCEDURE CEM_SelectIntakeForm(IN UniqueID VARCHAR(50), IN AccountNo VARCHAR(255), IN AccountEffectiveDate VARCHAR(255), IN EffectiveDate VARCHAR(255))
BEGIN
  SELECT f.AccountNo, f.TransactionID, f.AccountName, f.AccountEffectiveDate, f.ClientID, f.MarketSegment, f.SalesMarket, f.FSO_CD, f.RVP, f.CGMSales, f.ServiceRelationshipDirector, f.CSE_CSP, f.ServiceCoordinator, f.ImplementationDirector, f.ImplementationManager, f.PharmacyInstallationManager, f.IS_IA_Manager, f.ExchangeName, f.BuyerGroup, f.EffectiveDate, f.UniqueID, f.GSO_Name, f.IS_IA
    FROM CEM_IntakeForm f
   WHERE f.UniqueID = UniqueID AND f.AccountNo = AccountNo
     AND IFNULL(f.AccountEffectiveDate, '') = IFNULL(AccountEffectiveDate, '')
     AND (EffectiveDate IS NULL OR IFNULL(f.EffectiveDate, '') = EffectiveDate);
END //

DELIMITER ;
