USE smart;
DELIMITER //

-- Call records (audited calls with a call transaction id) of the newest report month, for
-- closing in bulk (closecallrecord.aspx).
-- Option S lists them; U sets their Deleted flag to Deleted (1 deleted, 0 undeleted) and lists
-- them too (the page binds both calls to its grid).
CREATE PROCEDURE sam11_FindClaim(IN `Option` VARCHAR(10), IN Deleted VARCHAR(10))
BEGIN
  DECLARE vMonth DATE;
  SELECT MAX(c.ReportMonth) INTO vMonth FROM Audit_CallRecord c WHERE c.CallTransactionID IS NOT NULL;
  IF `Option` = 'U' THEN
    UPDATE Audit_CallRecord c SET c.Deleted = CAST(Deleted AS SIGNED) WHERE c.ReportMonth = vMonth AND c.CallTransactionID IS NOT NULL;
  END IF;
  IF `Option` IN ('S', 'U') THEN
    SELECT c.UniqueCallNo, c.CallTransactionID, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth,
           g.LookupTitle AS SampleGroup, c.AuditStageNo, c.Deleted
      FROM Audit_CallRecord c
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = c.SampleGroupNo
     WHERE c.ReportMonth = vMonth AND c.CallTransactionID IS NOT NULL
     ORDER BY c.CallTransactionID, c.UniqueCallNo;
  END IF;
END //

DELIMITER ;
