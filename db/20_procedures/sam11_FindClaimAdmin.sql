USE smart;
DELIMITER //

-- Find-a-claim admin. Option S: the calls whose CallTransactionID holds CallTransactionID;
-- Change: set a call's Deleted flag, with the reason (code list SkipReason), comments and user.
CREATE PROCEDURE sam11_FindClaimAdmin(IN `Option` VARCHAR(10), IN CallTransactionID VARCHAR(50),
  IN UniqueCallNo INT, IN UserNo INT, IN ReasonNo INT, IN Comments VARCHAR(1000), IN Deleted VARCHAR(10))
BEGIN
  IF `Option` = 'S' THEN
    SELECT c.UniqueCallNo, c.CallTransactionID, c.Deleted + 0 AS Deleted, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth,
           g.LookupTitle AS SampleGroup, a.UserName AS Advocate, c.AuditStageNo, r.LookupTitle AS Reason,
           c.DeletedComments
      FROM Audit_CallRecord c
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = c.SampleGroupNo
      LEFT JOIN sam_System_CodeList r ON r.LookUpNo = c.SkipReasonNo
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
     WHERE c.CallTransactionID LIKE CONCAT('%', TRIM(IFNULL(CallTransactionID, '')), '%')
     ORDER BY c.CallTransactionID, c.UniqueCallNo
     LIMIT 100;
  ELSEIF `Option` = 'Change' THEN
    UPDATE Audit_CallRecord c
       SET c.Deleted = CAST(Deleted AS SIGNED), c.SkipReasonNo = NULLIF(ReasonNo, -1),
           c.DeletedComments = Comments, c.DeletedBy = UserNo, c.DateDeleted = NOW()
     WHERE c.UniqueCallNo = UniqueCallNo;
  END IF;
END //

DELIMITER ;
