USE smart;
DELIMITER //

-- p13_ReleaseFromBankTable.aspx: releases up to HowMany skipped or banked records, oldest first,
-- back into the sample. Each filter left empty is not applied: SampleNo, record dates FromDate ..
-- ToDate ('yyyy-MM-dd' or 'MM/dd/yyyy'), StageNo, AdvocateNo, and InDuration (duration at most).
-- A count that is not a number releases nothing; a date in neither form is not applied.
CREATE PROCEDURE p13_ReplaceSkipped(IN HowMany VARCHAR(20), IN SampleNo VARCHAR(20), IN FromDate VARCHAR(30),
  IN ToDate VARCHAR(30), IN StageNo VARCHAR(20), IN InDuration VARCHAR(20), IN AdvocateNo VARCHAR(20))
BEGIN
  DECLARE vHowMany INT DEFAULT IF(TRIM(HowMany) REGEXP '^[0-9]+$', CAST(TRIM(HowMany) AS SIGNED), 0);
  DECLARE vFrom DATE DEFAULT CASE WHEN FromDate REGEXP '^[0-9]{4}-[0-9]{1,2}-[0-9]{1,2}$' THEN STR_TO_DATE(FromDate, '%Y-%m-%d')
                    WHEN FromDate REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN STR_TO_DATE(FromDate, '%m/%d/%Y') END;
  DECLARE vTo DATE DEFAULT CASE WHEN ToDate REGEXP '^[0-9]{4}-[0-9]{1,2}-[0-9]{1,2}$' THEN STR_TO_DATE(ToDate, '%Y-%m-%d')
                    WHEN ToDate REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN STR_TO_DATE(ToDate, '%m/%d/%Y') END;
  UPDATE p13_BankTable b SET b.Status = 'Released', b.ReleasedDate = NOW()
   WHERE b.Status IN ('Skipped', 'Banked')
     AND (NULLIF(TRIM(SampleNo), '') IS NULL OR CAST(b.SampleNo AS CHAR) = TRIM(SampleNo))
     AND (vFrom IS NULL OR b.RecordDate >= vFrom)
     AND (vTo IS NULL OR b.RecordDate <= vTo)
     AND (NULLIF(TRIM(StageNo), '') IS NULL OR CAST(b.StageNo AS CHAR) = TRIM(StageNo))
     AND (NULLIF(TRIM(InDuration), '') IS NULL OR b.Duration <= IF(TRIM(InDuration) REGEXP '^[0-9]+$', CAST(TRIM(InDuration) AS SIGNED), -1))
     AND (NULLIF(TRIM(AdvocateNo), '') IS NULL OR CAST(b.AdvocateNo AS CHAR) = TRIM(AdvocateNo))
   ORDER BY b.RecordDate, b.UniqueNo
   LIMIT vHowMany;
END //

DELIMITER ;
