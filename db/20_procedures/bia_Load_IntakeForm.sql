USE smart;
DELIMITER //

-- A new BIA intake form (bia_uc_IntakeFormNew). Option Insert: the row at AuditStageNo (1, with
-- the QR), dates typed MM/dd/yyyy; returns the new UniqueInstanceNo.
CREATE PROCEDURE bia_Load_IntakeForm(
  IN `Option` VARCHAR(20), IN AccountName VARCHAR(255), IN AccountNo VARCHAR(50), IN AuditStageNo VARCHAR(10),
  IN AuditFirmNo VARCHAR(10), IN BenefitLevelList VARCHAR(1000), IN BusinessTypeNo VARCHAR(10),
  IN ClassCount VARCHAR(50), IN ClientReviewDate VARCHAR(30), IN CSETeamNo VARCHAR(10), IN CSENo VARCHAR(10),
  IN BackupCSENo VARCHAR(10), IN Comments TEXT, IN DateCreated VARCHAR(30), IN DateLastEdited VARCHAR(30),
  IN DocumentTypeNo VARCHAR(10), IN EffectiveDate VARCHAR(30), IN FundingTypeNo VARCHAR(10),
  IN InspectionData VARCHAR(255), IN LiveSoc VARCHAR(100), IN MTCSN VARCHAR(10), IN PlatformNo VARCHAR(10),
  IN QMNo VARCHAR(10), IN QRNo VARCHAR(10), IN TestSoc VARCHAR(100), IN TransactionNo VARCHAR(50),
  IN BenefitOptions VARCHAR(1000), IN AccountEffectiveDate VARCHAR(50), IN ClientID VARCHAR(50),
  IN MarketSegment VARCHAR(255), IN SalesMarket VARCHAR(255), IN GSO_Name VARCHAR(255), IN FSO_CD VARCHAR(255),
  IN BuyerGroup VARCHAR(255), IN RVP VARCHAR(255), IN CGMSales VARCHAR(255),
  IN ServiceRelationshipDirector VARCHAR(255), IN CSE_CSP VARCHAR(255), IN ServiceCoordinator VARCHAR(255),
  IN ImplementationManager VARCHAR(255), IN ImplementationDirector VARCHAR(255),
  IN PharmacyInstallationManager VARCHAR(255), IN IS_IA_Manager VARCHAR(255), IN IS_IA VARCHAR(255),
  IN ProductList VARCHAR(1000))
BEGIN
  IF `Option` = 'Insert' THEN
    INSERT INTO bia_IntakeForm (AccountName, AccountNo, AuditStageNo, AuditFirmNo, BenefitLevelList,
      BusinessTypeNo, ClassCount, ClientReviewDate, CSETeamNo, CSENo, BackupCSENo, Comments, DateCreated,
      DateLastEdited, DocumentTypeNo, EffectiveDate, FundingTypeNo, InspectionData, LiveSoc, MTCSN, PlatformNo,
      QMNo, QRNo, TestSoc, TransactionNo, BenefitOptions, AccountEffectiveDate, ClientID, MarketSegment,
      SalesMarket, GSO_Name, FSO_CD, BuyerGroup, RVP, CGMSales, ServiceRelationshipDirector, CSE_CSP,
      ServiceCoordinator, ImplementationManager, ImplementationDirector, PharmacyInstallationManager,
      IS_IA_Manager, IS_IA, ProductList)
    VALUES (AccountName, AccountNo, IFNULL(NULLIF(AuditStageNo, ''), 1), NULLIF(AuditFirmNo, ''), BenefitLevelList,
      NULLIF(BusinessTypeNo, ''), ClassCount, STR_TO_DATE(NULLIF(SUBSTRING_INDEX(ClientReviewDate, ' ', 1), ''), '%m/%d/%Y'),
      NULLIF(CSETeamNo, ''), NULLIF(CSENo, ''), NULLIF(BackupCSENo, ''), Comments, NOW(), NOW(),
      NULLIF(DocumentTypeNo, ''), STR_TO_DATE(NULLIF(SUBSTRING_INDEX(EffectiveDate, ' ', 1), ''), '%m/%d/%Y'),
      NULLIF(FundingTypeNo, ''), InspectionData, LiveSoc, NULLIF(MTCSN, ''), NULLIF(PlatformNo, ''),
      NULLIF(QMNo, ''), NULLIF(QRNo, ''), TestSoc, TransactionNo, BenefitOptions, AccountEffectiveDate, ClientID,
      MarketSegment, SalesMarket, GSO_Name, FSO_CD, BuyerGroup, RVP, CGMSales, ServiceRelationshipDirector,
      CSE_CSP, ServiceCoordinator, ImplementationManager, ImplementationDirector, PharmacyInstallationManager,
      IS_IA_Manager, IS_IA, ProductList);
    SELECT LAST_INSERT_ID() AS UniqueInstanceNo;
  END IF;
END //

DELIMITER ;
