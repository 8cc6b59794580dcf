USE smart;
DELIMITER //

-- p13_ReleaseFromBankTable.aspx: releases up to HowMany skipped or banked records, oldest first,
-- back into the sample. Each filter left empty is not applied: SampleNo, record dates FromDate ..
-- ToDate ('yyyy-MM-dd' or 'MM/dd/yyyy'), StageNo, AdvocateNo, and InDuration (duration at most).
CREATE PROCEDURE p13_ReplaceSkipped(IN HowMany VARCHAR(20), IN SampleNo VARCHAR(20), IN FromDate VARCHAR(30),
  IN ToDate VARCHAR(30), IN StageNo VARCHAR(20), IN InDuration VARCHAR(20), IN AdvocateNo VARCHAR(20))
BEGIN
  DECLARE vHowMany INT DEFAULT IFNULL(CAST(NULLIF(TRIM(HowMany), '') AS SIGNED), 0);
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(NULLIF(TRIM(FromDate), ''), '%Y-%m-%d'), STR_TO_DATE(NULLIF(TRIM(FromDate), ''), '%m/%d/%Y'));
  DECLARE vTo DATE DEFAULT COALESCE(STR_TO_DATE(NULLIF(TRIM(ToDate), ''), '%Y-%m-%d'), STR_TO_DATE(NULLIF(TRIM(ToDate), ''), '%m/%d/%Y'));
  UPDATE p13_BankTable b SET b.Status = 'Released', b.ReleasedDate = NOW()
   WHERE b.Status IN ('Skipped', 'Banked')
     AND (NULLIF(TRIM(SampleNo), '') IS NULL OR b.SampleNo = TRIM(SampleNo))
     AND (vFrom IS NULL OR b.RecordDate >= vFrom)
     AND (vTo IS NULL OR b.RecordDate <= vTo)
     AND (NULLIF(TRIM(StageNo), '') IS NULL OR b.StageNo = TRIM(StageNo))
     AND (NULLIF(TRIM(InDuration), '') IS NULL OR b.Duration <= TRIM(InDuration))
     AND (NULLIF(TRIM(AdvocateNo), '') IS NULL OR b.AdvocateNo = TRIM(AdvocateNo))
   ORDER BY b.RecordDate, b.UniqueNo
   LIMIT vHowMany;
END //

DELIMITER ;
