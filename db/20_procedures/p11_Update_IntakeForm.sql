USE smart;
DELIMITER //

-- Saves one details view of a case's intake form (DetailView: IntakeForm, Account, Contact,
-- Indicator), releases it (ReleaseToQA) or deletes it (Delete). UserNo: who.
CREATE PROCEDURE p11_Update_IntakeForm(IN DetailView VARCHAR(30), IN UniqueInstanceNo VARCHAR(20), IN UserNo VARCHAR(20), IN TransactionNo VARCHAR(2000), IN AccountNo VARCHAR(2000), IN EffectiveDate VARCHAR(2000), IN ClientCommitDate VARCHAR(2000), IN DocumentTypeNFC VARCHAR(2000), IN LiveSoc VARCHAR(2000), IN TestSoc VARCHAR(2000), IN ClassCount VARCHAR(2000), IN InspectionData VARCHAR(2000), IN TicketNumber VARCHAR(2000), IN OriginalAuditID VARCHAR(2000), IN SRNumber VARCHAR(2000), IN StatementNo VARCHAR(2000), IN InvoiceNo VARCHAR(2000), IN InvoiceDate VARCHAR(2000), IN DeferredAccount VARCHAR(2000), IN PlansBuilt VARCHAR(2000), IN PlansRenewed VARCHAR(2000), IN PlansCopied VARCHAR(2000), IN TemplateCompletedDate VARCHAR(2000), IN ReconDate VARCHAR(2000), IN TerminationHoldTime VARCHAR(2000), IN BankEnrollment VARCHAR(2000), IN AdditionalComments VARCHAR(2000), IN Plan1 VARCHAR(2000), IN Plan2 VARCHAR(2000), IN Plan3 VARCHAR(2000), IN Plan4 VARCHAR(2000), IN Plan1Type VARCHAR(2000), IN Plan2Type VARCHAR(2000), IN Plan3Type VARCHAR(2000), IN Plan4Type VARCHAR(2000), IN AccountName VARCHAR(2000), IN ClientID VARCHAR(2000), IN ContactName VARCHAR(2000), IN ContactPhone VARCHAR(2000), IN ContactEmail VARCHAR(2000), IN DocumentTypeNo VARCHAR(20), IN BusinessTypeNo VARCHAR(20), IN WorkTypeNo VARCHAR(20), IN InScope VARCHAR(20), IN AuditFlag1 VARCHAR(20), IN AuditFlag2 VARCHAR(20), IN PlatformList2 VARCHAR(1000), IN ProductList2 VARCHAR(1000))
BEGIN
  DECLARE vNo INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  DECLARE vUser INT DEFAULT IFNULL(NULLIF(UserNo, ''), 0);
  IF DetailView = 'IntakeForm' THEN
    UPDATE p11_IntakeForm t SET
           t.TransactionNo = TransactionNo,
           t.AccountNo = AccountNo,
           t.EffectiveDate = EffectiveDate,
           t.ClientCommitDate = ClientCommitDate,
           t.DocumentTypeNFC = DocumentTypeNFC,
           t.LiveSoc = LiveSoc,
           t.TestSoc = TestSoc,
           t.ClassCount = ClassCount,
           t.InspectionData = InspectionData,
           t.TicketNumber = TicketNumber,
           t.OriginalAuditID = OriginalAuditID,
           t.SRNumber = SRNumber,
           t.StatementNo = StatementNo,
           t.InvoiceNo = InvoiceNo,
           t.InvoiceDate = InvoiceDate,
           t.DeferredAccount = DeferredAccount,
           t.PlansBuilt = PlansBuilt,
           t.PlansRenewed = PlansRenewed,
           t.PlansCopied = PlansCopied,
           t.TemplateCompletedDate = TemplateCompletedDate,
           t.ReconDate = ReconDate,
           t.TerminationHoldTime = TerminationHoldTime,
           t.BankEnrollment = BankEnrollment,
           t.AdditionalComments = AdditionalComments,
           t.Plan1 = Plan1,
           t.Plan2 = Plan2,
           t.Plan3 = Plan3,
           t.Plan4 = Plan4,
           t.Plan1Type = Plan1Type,
           t.Plan2Type = Plan2Type,
           t.Plan3Type = Plan3Type,
           t.Plan4Type = Plan4Type,
           t.DocumentTypeNo = IFNULL(NULLIF(DocumentTypeNo, ''), 0),
           t.BusinessTypeNo = IFNULL(NULLIF(BusinessTypeNo, ''), 0),
           t.WorkTypeNo = IFNULL(NULLIF(WorkTypeNo, ''), 0),
           t.PlatformList = IFNULL(PlatformList2, ''),
           t.ProductList = IFNULL(ProductList2, ''),
           t.UpdatedBy = vUser, t.UpdatedDate = NOW()
     WHERE t.UniqueInstanceNo = vNo;
  ELSEIF DetailView = 'Account' THEN
    UPDATE p11_IntakeForm t SET t.AccountNo = AccountNo, t.AccountName = AccountName, t.ClientID = ClientID,
           t.UpdatedBy = vUser, t.UpdatedDate = NOW() WHERE t.UniqueInstanceNo = vNo;
  ELSEIF DetailView = 'Contact' THEN
    UPDATE p11_IntakeForm t SET t.ContactName = ContactName, t.ContactPhone = ContactPhone, t.ContactEmail = ContactEmail,
           t.UpdatedBy = vUser, t.UpdatedDate = NOW() WHERE t.UniqueInstanceNo = vNo;
  ELSEIF DetailView = 'Indicator' THEN
    UPDATE p11_IntakeForm t SET t.InScope = IF(InScope IN ('1', 'True', 'true'), 1, 0),
           t.AuditFlag1 = IF(AuditFlag1 IN ('1', 'True', 'true'), 1, 0), t.AuditFlag2 = IF(AuditFlag2 IN ('1', 'True', 'true'), 1, 0),
           t.UpdatedBy = vUser, t.UpdatedDate = NOW() WHERE t.UniqueInstanceNo = vNo;
  ELSEIF DetailView = 'ReleaseToQA' THEN
    UPDATE p11_IntakeForm t SET t.Released = 1, t.ReleasedDate = NOW(), t.UpdatedBy = vUser, t.UpdatedDate = NOW()
     WHERE t.UniqueInstanceNo = vNo;
  ELSEIF DetailView = 'Delete' THEN
    UPDATE p11_IntakeForm t SET t.Deleted = 1, t.UpdatedBy = vUser, t.UpdatedDate = NOW() WHERE t.UniqueInstanceNo = vNo;
  END IF;
END //

DELIMITER ;
