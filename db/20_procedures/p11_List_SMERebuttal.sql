USE smart;
DELIMITER //

-- The rebuttal cases of p11_SME_Review: Open = cases in a rebuttal stage (11 new, 12 review,
-- 20 final); Closed = closed cases (stage 10) that were rebutted (RebuttalAllowed).
CREATE PROCEDURE p11_List_SMERebuttal(IN `Option` VARCHAR(20), IN UserNo INT)
BEGIN
  SELECT i.UniqueInstanceNo, s.SampleTitle, i.AccountNo, i.AccountName,
         CASE i.StageNo WHEN 10 THEN 'Closed' WHEN 11 THEN 'Rebuttal New' WHEN 12 THEN 'Rebuttal Review'
           WHEN 20 THEN 'Rebuttal Final' ELSE '' END AS Stage,
         DATE_FORMAT(i.ReleasedDate, '%c/%e/%Y') AS ReleasedDate
    FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
   WHERE i.Deleted = 0
     AND ((`Option` = 'Open' AND i.StageNo IN (11, 12, 20))
       OR (`Option` = 'Closed' AND i.StageNo = 10 AND i.RebuttalAllowed = 1))
   ORDER BY i.UniqueInstanceNo;
END //

DELIMITER ;
