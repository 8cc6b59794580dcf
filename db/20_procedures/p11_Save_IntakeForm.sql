USE smart;
DELIMITER //

-- Keeps the external intake record of the picked account (by UniqueID), replacing an earlier copy.
CREATE PROCEDURE p11_Save_IntakeForm(IN AccountNo VARCHAR(255), IN TransactionID VARCHAR(255), IN AccountName VARCHAR(255), IN AccountEffectiveDate VARCHAR(255), IN ClientID VARCHAR(255), IN MarketSegment VARCHAR(255), IN SalesMarket VARCHAR(255), IN FSO_CD VARCHAR(255), IN RVP VARCHAR(255), IN CGMSales VARCHAR(255), IN ServiceRelationshipDirector VARCHAR(255), IN CSE_CSP VARCHAR(255), IN ServiceCoordinator VARCHAR(255), IN ImplementationDirector VARCHAR(255), IN ImplementationManager VARCHAR(255), IN PharmacyInstallationManager VARCHAR(255), IN IS_IA_Manager VARCHAR(255), IN ExchangeName VARCHAR(255), IN BuyerGroup VARCHAR(255), IN EffectiveDate VARCHAR(255), IN UniqueID VARCHAR(255), IN GSO_Name VARCHAR(255), IN IS_IA VARCHAR(255))
BEGIN
  DELETE FROM p11_AccountIntake WHERE p11_AccountIntake.UniqueID = UniqueID;
  INSERT INTO p11_AccountIntake (AccountNo, TransactionID, AccountName, AccountEffectiveDate, ClientID, MarketSegment, SalesMarket, FSO_CD, RVP, CGMSales, ServiceRelationshipDirector, CSE_CSP, ServiceCoordinator, ImplementationDirector, ImplementationManager, PharmacyInstallationManager, IS_IA_Manager, ExchangeName, BuyerGroup, EffectiveDate, UniqueID, GSO_Name, IS_IA, SavedDate) VALUES (AccountNo, TransactionID, AccountName, AccountEffectiveDate, ClientID, MarketSegment, SalesMarket, FSO_CD, RVP, CGMSales, ServiceRelationshipDirector, CSE_CSP, ServiceCoordinator, ImplementationDirector, ImplementationManager, PharmacyInstallationManager, IS_IA_Manager, ExchangeName, BuyerGroup, EffectiveDate, UniqueID, GSO_Name, IS_IA, NOW());
END //

DELIMITER ;
