USE smart;
DELIMITER //

-- BIA intake forms. Mode:
--   QR / QR_Released (Released Yes/No, UserNo, ShowBuddy): the QR work list - intakes still at
--     stage 1 (Released No) or sent on (Yes); ShowBuddy 1 shows every QR's, else the user's own.
--   IntakeForm, Account, Contact, Comments (UniqueInstanceNo): the one intake with its titles.
--   GetPlatformName (UniqueInstanceNo): the platform's title.
--   any other (inventory: AccountName, TransactionNo, PlatformNo, AuditFirmNo, ClientReviewDate,
--     EffectiveDate, CSENo, QRNo, AuditStageNo, BackupCSENo, DateReceived, DateClosed, UserNo,
--     ShowOnlyMine): the intakes matching every filter given (empty or 0 = any).
CREATE PROCEDURE bia_Read_IntakeForm(
  IN Mode VARCHAR(30), IN Released VARCHAR(10), IN UserNo VARCHAR(20), IN ShowBuddy VARCHAR(10),
  IN UniqueInstanceNo VARCHAR(20), IN AccountName VARCHAR(255), IN TransactionNo VARCHAR(50),
  IN PlatformNo VARCHAR(20), IN AuditFirmNo VARCHAR(20), IN ClientReviewDate VARCHAR(30),
  IN EffectiveDate VARCHAR(30), IN CSENo VARCHAR(20), IN QRNo VARCHAR(20), IN AuditStageNo VARCHAR(20),
  IN BackupCSENo VARCHAR(20), IN DateReceived VARCHAR(30), IN DateClosed VARCHAR(30), IN ShowOnlyMine VARCHAR(10))
BEGIN
  DECLARE vUser INT DEFAULT IFNULL(NULLIF(UserNo, ''), 0);
  IF Mode = 'GetPlatformName' THEN
    SELECT p.LookupTitle FROM bia_IntakeForm i JOIN bia_LookupCode p ON p.LookupNo = i.PlatformNo
    WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSE
    SELECT i.UniqueInstanceNo, i.AccountName, i.AccountNo, i.TransactionNo, i.PlatformNo,
      p.LookupTitle AS Platform, i.AuditStageNo, IFNULL(st.LookupTitle, i.AuditStageNo) AS AuditStage,
      i.EffectiveDate, i.ClientReviewDate, i.DateCreated, i.DateLastEdited, i.DateReceived, i.DateClosed,
      i.QRNo, qr.UserName AS QR, i.QMNo, qm.UserName AS QM, IFNULL(i.CSETeamNo, 0) AS CSETeamNo, t.LookupTitle AS CSETeam,
      IFNULL(i.CSENo, 0) AS CSENo, cse.UserName AS CSE, IFNULL(i.BackupCSENo, 0) AS BackupCSENo, bcse.UserName AS BackupCSE,
      i.AuditFirmNo, af.LookupTitle AS AuditFirm, i.BusinessTypeNo, bt.LookupTitle AS BusinessType,
      i.FundingTypeNo, ft.LookupTitle AS FundingType, i.DocumentTypeNo, dt.LookupTitle AS DocumentType,
      i.MTCSN, mt.LookupTitle AS MTCSNTitle, i.BenefitLevelList, i.ProductList, i.BenefitOptions,
      i.ClassCount, i.InspectionData, i.LiveSoc, i.TestSoc, i.Comments, i.AccountEffectiveDate, i.ClientID,
      i.MarketSegment, i.SalesMarket, i.GSO_Name, i.FSO_CD, i.BuyerGroup, i.RVP, i.CGMSales,
      i.ServiceRelationshipDirector, i.CSE_CSP, i.ServiceCoordinator, i.ImplementationManager,
      i.ImplementationDirector, i.PharmacyInstallationManager, i.IS_IA_Manager, i.IS_IA,
      i.ContactName, i.ContactPhone, i.ContactEmail
    FROM bia_IntakeForm i
    LEFT JOIN bia_LookupCode p ON p.LookupNo = i.PlatformNo
    LEFT JOIN bia_LookupCode st ON st.LookupCategory = 'AuditStage' AND st.LookupValue = i.AuditStageNo
    LEFT JOIN bia_LookupCode t ON t.LookupNo = i.CSETeamNo
    LEFT JOIN bia_LookupCode af ON af.LookupNo = i.AuditFirmNo
    LEFT JOIN bia_LookupCode bt ON bt.LookupNo = i.BusinessTypeNo
    LEFT JOIN bia_LookupCode ft ON ft.LookupNo = i.FundingTypeNo
    LEFT JOIN bia_LookupCode dt ON dt.LookupNo = i.DocumentTypeNo
    LEFT JOIN bia_LookupCode mt ON mt.LookupNo = i.MTCSN
    LEFT JOIN sam_User qr ON qr.UserNo = i.QRNo
    LEFT JOIN sam_User qm ON qm.UserNo = i.QMNo
    LEFT JOIN sam_User cse ON cse.UserNo = i.CSENo
    LEFT JOIN sam_User bcse ON bcse.UserNo = i.BackupCSENo
    WHERE CASE
      WHEN Mode IN ('QR', 'QR_Released') THEN
        (CASE WHEN Released = 'Yes' THEN i.AuditStageNo >= 2 ELSE i.AuditStageNo = 1 END)
        AND (ShowBuddy = '1' OR i.QRNo = vUser)
      WHEN Mode IN ('IntakeForm', 'Account', 'Contact', 'Comments') THEN
        i.UniqueInstanceNo = UniqueInstanceNo
      ELSE
        (IFNULL(AccountName, '') = '' OR i.AccountName LIKE CONCAT('%', AccountName, '%'))
        AND (IFNULL(TransactionNo, '') = '' OR i.TransactionNo = TransactionNo)
        AND (IFNULL(PlatformNo, '0') IN ('', '0') OR i.PlatformNo = PlatformNo)
        AND (IFNULL(AuditFirmNo, '0') IN ('', '0') OR i.AuditFirmNo = AuditFirmNo)
        AND (IFNULL(ClientReviewDate, '') = '' OR i.ClientReviewDate = STR_TO_DATE(ClientReviewDate, '%m/%d/%Y'))
        AND (IFNULL(EffectiveDate, '') = '' OR i.EffectiveDate = STR_TO_DATE(EffectiveDate, '%m/%d/%Y'))
        AND (IFNULL(CSENo, '0') IN ('', '0') OR i.CSENo = CSENo)
        AND (IFNULL(QRNo, '0') IN ('', '0') OR i.QRNo = QRNo)
        AND (IFNULL(AuditStageNo, '0') IN ('', '0') OR i.AuditStageNo = AuditStageNo)
        AND (IFNULL(BackupCSENo, '0') IN ('', '0') OR i.BackupCSENo = BackupCSENo)
        AND (IFNULL(DateReceived, '') = '' OR DATE(i.DateReceived) = STR_TO_DATE(DateReceived, '%m/%d/%Y'))
        AND (IFNULL(DateClosed, '') = '' OR DATE(i.DateClosed) = STR_TO_DATE(DateClosed, '%m/%d/%Y'))
        AND (IFNULL(ShowOnlyMine, '0') NOT IN ('1', 'True', 'Yes')
             OR vUser IN (i.QRNo, i.QMNo, i.CSENo, i.BackupCSENo))
      END
    ORDER BY i.UniqueInstanceNo;
  END IF;
END //

DELIMITER ;
