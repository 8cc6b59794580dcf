USE smart;
DELIMITER //

-- The case shown in the case header. Existing / CaseHeader (UniqueInstanceNo): that case.
-- NewAudit (UserNo, SampleGroupNo, FunctionTypeNo, SampleNo): the auditor's oldest open case of
-- the sample (0 = any sample of the group and function type).
CREATE PROCEDURE p11_Pick_Instance(IN `Option` VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN UserNo VARCHAR(20),
  IN SampleGroupNo VARCHAR(20), IN FunctionTypeNo VARCHAR(20), IN SampleNo VARCHAR(20))
BEGIN
  SELECT i.UniqueInstanceNo, i.SampleNo, s.SampleTitle, i.AccountNo, i.AccountName, i.TransactionNo,
         i.PriorityNo, IFNULL(p.LookupTitle, '') AS PriorityTitle, i.ChecklistNo, IFNULL(c.Title, '') AS ChecklistTitle
    FROM p11_IntakeForm i
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN p11_Codelist p ON p.LookupCategory = 'Priority' AND p.LookupNo = i.PriorityNo
    LEFT JOIN p11_Checklist c ON c.ChecklistNo = i.ChecklistNo
   WHERE i.Deleted = 0
     AND ((`Option` <> 'NewAudit' AND i.UniqueInstanceNo = IFNULL(NULLIF(UniqueInstanceNo, ''), 0))
       OR (`Option` = 'NewAudit' AND i.AuditorNo = IFNULL(NULLIF(UserNo, ''), 0) AND i.Released = 1 AND i.ClosedYN = 0
           AND (IFNULL(NULLIF(SampleNo, ''), 0) = 0 OR i.SampleNo = SampleNo)
           AND (IFNULL(NULLIF(SampleGroupNo, ''), 0) = 0 OR s.SampleGroupNo = SampleGroupNo)
           AND (IFNULL(NULLIF(FunctionTypeNo, ''), 0) = 0 OR s.FunctionTypeNo = FunctionTypeNo)))
   ORDER BY i.UniqueInstanceNo
   LIMIT 1;
END //

DELIMITER ;
