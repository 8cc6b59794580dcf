USE smart;
DELIMITER //

-- Claims (calls) and their supervisor groups. Transaction M: report months of the calls
-- (LookupTitle/LookupNo); N: calls of SampleGroupNo and ReportMonth with no supervisor group;
-- SS: the current supervisor groups of advocate AdvocateNo; UR: give call UniqueCallNo the group
-- SupervisorGroupNo. Find a claim: F the calls of SampleGroupNo and ReportMonth (the first 100;
-- ReturnMessage '100' when there are more); C call UniqueCallNo with its stage and claim type;
-- U1 (reopen) or an empty Transaction set its AuditStageNo and ClaimTypeNo, a reopen logging the
-- stage change with Comments in AuditHistory; D delete it (Deleted 1).
CREATE PROCEDURE sam6_FindAClaim(IN `Transaction` VARCHAR(10), IN SampleGroupNo INT, IN ReportMonth VARCHAR(20),
  IN AdvocateNo INT, IN UniqueCallNo INT, IN SupervisorGroupNo INT, IN AuditStageNo INT, IN ClaimTypeNo INT,
  IN Comments VARCHAR(1000), IN UserNo INT, OUT ReturnMessage VARCHAR(100))
BEGIN
  DECLARE vStage INT;
  IF `Transaction` = 'M' THEN
    SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m') AS LookupTitle, DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS LookupNo
      FROM Audit_CallRecord c WHERE c.ReportMonth IS NOT NULL
     ORDER BY LookupNo DESC;
  ELSEIF `Transaction` = 'N' THEN
    SELECT c.UniqueCallNo, c.AdvocateNo, c.CallTransactionID, a.UserName AS Advocate,
           DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth, c.AuditStageNo
      FROM Audit_CallRecord c
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
     WHERE c.SupervisorGroupNo IS NULL AND c.Deleted = 0
       AND c.SampleGroupNo = SampleGroupNo AND c.ReportMonth = ReportMonth
     ORDER BY c.CallTransactionID, c.UniqueCallNo;
  ELSEIF `Transaction` = 'SS' THEN
    SELECT g.SupervisorGroupNo, s.UserName AS Supervisor, m.UserName AS Manager, ga.EffectiveDate
      FROM sam_SupervisorGroupAdvocate ga
      JOIN sam_SupervisorGroup g ON g.SupervisorGroupNo = ga.SupervisorGroupNo AND g.Status = 1
      JOIN sam_User s ON s.UserNo = g.SupervisorNo
      LEFT JOIN sam_User m ON m.UserNo = g.ManagerNo
     WHERE ga.AdvocateNo = AdvocateNo AND (ga.EndDate IS NULL OR ga.EndDate > CURDATE())
     ORDER BY ga.EffectiveDate DESC, g.SupervisorGroupNo;
  ELSEIF `Transaction` = 'UR' THEN
    UPDATE Audit_CallRecord c SET c.SupervisorGroupNo = SupervisorGroupNo WHERE c.UniqueCallNo = UniqueCallNo;
  ELSEIF `Transaction` = 'F' THEN
    SET ReturnMessage = IF((SELECT COUNT(*) FROM Audit_CallRecord c WHERE c.Deleted = 0 AND c.SampleGroupNo = SampleGroupNo
                              AND c.ReportMonth = ReportMonth) > 100, '100', '');
    SELECT c.UniqueCallNo, c.SampleGroupNo, c.CallTransactionID, a.UserName AS Advocate, au.UserName AS Auditor,
           DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth, c.AuditStageNo, c.Score
      FROM Audit_CallRecord c
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
      LEFT JOIN sam_User au ON au.UserNo = c.AuditorNo
     WHERE c.Deleted = 0 AND c.SampleGroupNo = SampleGroupNo AND c.ReportMonth = ReportMonth
     ORDER BY c.CallTransactionID, c.UniqueCallNo
     LIMIT 100;
  ELSEIF `Transaction` = 'C' THEN
    SELECT c.UniqueCallNo, c.CallTransactionID, g.LookupTitle AS SampleGroup, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth,
           a.UserName AS Advocate, au.UserName AS Auditor, c.Score, c.AuditStageNo, st.LookupTitle AS AuditStage,
           c.ClaimTypeNo, ct.LookupTitle AS ClaimType, c.DateClosed
      FROM Audit_CallRecord c
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = c.SampleGroupNo
      LEFT JOIN sam_System_CodeList st ON st.LookUpCategory = 'AuditStage' AND st.LookupValue = CAST(c.AuditStageNo AS CHAR)
      LEFT JOIN sam_System_CodeList ct ON ct.LookUpNo = c.ClaimTypeNo
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
      LEFT JOIN sam_User au ON au.UserNo = c.AuditorNo
     WHERE c.UniqueCallNo = UniqueCallNo;
  ELSEIF `Transaction` = 'U1' OR IFNULL(`Transaction`, '') = '' THEN
    SELECT c.AuditStageNo INTO vStage FROM Audit_CallRecord c WHERE c.UniqueCallNo = UniqueCallNo;
    UPDATE Audit_CallRecord c
       SET c.AuditStageNo = IFNULL(AuditStageNo, c.AuditStageNo), c.ClaimTypeNo = IFNULL(ClaimTypeNo, c.ClaimTypeNo),
           c.DateClosed = IF(`Transaction` = 'U1', NULL, c.DateClosed)
     WHERE c.UniqueCallNo = UniqueCallNo;
    IF `Transaction` = 'U1' THEN
      INSERT INTO AuditHistory (AuditTypeNo, UniqueInstanceNo, ChangedField, OldValue, NewValue, Comments, UserNo)
      VALUES (3, UniqueCallNo, 'AuditStageNo', vStage, AuditStageNo, Comments, UserNo);
    END IF;
  ELSEIF `Transaction` = 'D' THEN
    UPDATE Audit_CallRecord c SET c.Deleted = 1, c.DeletedBy = UserNo, c.DateDeleted = NOW() WHERE c.UniqueCallNo = UniqueCallNo;
  END IF;
END //

DELIMITER ;
