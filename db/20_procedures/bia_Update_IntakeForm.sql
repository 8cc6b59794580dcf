USE smart;
DELIMITER //

-- Edits to a BIA intake form (bia_uc_IntakeFormEdit), one section by Mode: IntakeForm (CSE team
-- and members, platform, counts, products, benefit levels and options, funding type, SOC, client
-- review date MM/dd/yyyy), Account, Contact or Comments.
CREATE PROCEDURE bia_Update_IntakeForm(
  IN Mode VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN UserNo VARCHAR(20),
  IN CSETeamNo VARCHAR(20), IN CSENo VARCHAR(20), IN BackupCSENo VARCHAR(20), IN PlatformNo VARCHAR(20),
  IN ClassCount VARCHAR(50), IN InspectionData VARCHAR(255), IN ProductListUpdated VARCHAR(1000),
  IN BenefitLevelListUpdated VARCHAR(1000), IN BenefitOptionsUpdated VARCHAR(1000), IN FundingTypeNo VARCHAR(20),
  IN LiveSoc VARCHAR(100), IN TestSoc VARCHAR(100), IN ClientReviewDate VARCHAR(30),
  IN AccountName VARCHAR(255), IN AccountNo VARCHAR(50), IN TransactionNo VARCHAR(50), IN ClientID VARCHAR(50),
  IN MarketSegment VARCHAR(255), IN SalesMarket VARCHAR(255), IN BuyerGroup VARCHAR(255),
  IN ContactName VARCHAR(255), IN ContactPhone VARCHAR(50), IN ContactEmail VARCHAR(255),
  IN ImplementationManager VARCHAR(255), IN ServiceCoordinator VARCHAR(255), IN CSE_CSP VARCHAR(255),
  IN Comments TEXT)
BEGIN
  IF Mode = 'IntakeForm' THEN
    UPDATE bia_IntakeForm i SET i.CSETeamNo = NULLIF(CSETeamNo, '0'), i.CSENo = NULLIF(CSENo, '0'),
      i.BackupCSENo = NULLIF(BackupCSENo, '0'), i.PlatformNo = NULLIF(PlatformNo, ''), i.ClassCount = ClassCount,
      i.InspectionData = InspectionData, i.ProductList = ProductListUpdated, i.BenefitLevelList = BenefitLevelListUpdated,
      i.BenefitOptions = BenefitOptionsUpdated, i.FundingTypeNo = NULLIF(FundingTypeNo, ''), i.LiveSoc = LiveSoc,
      i.TestSoc = TestSoc,
      i.ClientReviewDate = STR_TO_DATE(NULLIF(SUBSTRING_INDEX(ClientReviewDate, ' ', 1), ''), '%m/%d/%Y'),
      i.DateLastEdited = NOW()
    WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF Mode = 'Account' THEN
    UPDATE bia_IntakeForm i SET i.AccountName = AccountName, i.AccountNo = AccountNo, i.TransactionNo = TransactionNo,
      i.ClientID = ClientID, i.MarketSegment = MarketSegment, i.SalesMarket = SalesMarket, i.BuyerGroup = BuyerGroup,
      i.DateLastEdited = NOW()
    WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF Mode = 'Contact' THEN
    UPDATE bia_IntakeForm i SET i.ContactName = ContactName, i.ContactPhone = ContactPhone, i.ContactEmail = ContactEmail,
      i.ImplementationManager = ImplementationManager, i.ServiceCoordinator = ServiceCoordinator, i.CSE_CSP = CSE_CSP,
      i.DateLastEdited = NOW()
    WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF Mode = 'Comments' THEN
    UPDATE bia_IntakeForm i SET i.Comments = Comments, i.DateLastEdited = NOW() WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  END IF;
END //

DELIMITER ;
