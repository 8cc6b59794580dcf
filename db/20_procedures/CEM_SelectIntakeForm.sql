USE vista;
DELIMITER //

-- Vista stand-in: an account transaction's intake-form attributes, by UniqueID (else by account
-- number and account effective date). Its callers read the columns by position.
CREATE PROCEDURE CEM_SelectIntakeForm(IN UniqueID VARCHAR(20), IN AccountNo VARCHAR(50),
  IN AccountEffectiveDate VARCHAR(30), IN EffectiveDate VARCHAR(30))
BEGIN
  SELECT c.AccountNo, c.TransactionID, c.AccountName, c.AccountEffectiveDate, c.ClientID, c.MarketSegment,
    c.SalesMarket, c.FSO_CD, c.RVP, c.CGMSales, c.ServiceRelationshipDirector, c.CSE_CSP, c.ServiceCoordinator,
    c.ImplementationDirector, c.ImplementationManager, c.PharmacyInstallationManager, c.IS_IA_Manager,
    c.ExchangeName, c.BuyerGroup, c.EffectiveDate, c.UniqueID, c.GSO_Name, c.IS_IA
  FROM CEM_IntakeForm c
  WHERE (IFNULL(UniqueID, '') NOT IN ('', '0') AND c.UniqueID = UniqueID)
     OR (IFNULL(UniqueID, '') IN ('', '0') AND c.AccountNo = AccountNo
         AND (IFNULL(AccountEffectiveDate, '') = '' OR c.AccountEffectiveDate = AccountEffectiveDate))
  ORDER BY c.UniqueID;
END //

DELIMITER ;
