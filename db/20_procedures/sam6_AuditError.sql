USE smart;
DELIMITER //

-- Errors of an audited call (those not removed). Transaction 1: the error attributes recorded on question QuestionNo
-- of call UniqueCallNo; 4: their SOP references.
CREATE PROCEDURE sam6_AuditError(IN `Transaction` VARCHAR(10), IN UniqueCallNo INT, IN QuestionNo INT)
BEGIN
  IF `Transaction` = '1' THEN
    SELECT e.ErrorNo AS UniqueErrorNo, ac.AttributeName AS AttributeCategory, dr.AttributeName AS Driver,
           r1.AttributeName AS RootCause1, r2.AttributeName AS RootCause2, r3.AttributeName AS RootCause3,
           e.NoCustomerImpact, e.Division, e.DeductPoint, e.Comments
      FROM Audit_CallError e
      LEFT JOIN sam_DriverRCAttribute ac ON ac.UniqueAttributeNo = e.AttributeCategoryNo
      LEFT JOIN sam_DriverRCAttribute dr ON dr.UniqueAttributeNo = e.DriverNo
      LEFT JOIN sam_DriverRCAttribute r1 ON r1.UniqueAttributeNo = e.RC1No
      LEFT JOIN sam_DriverRCAttribute r2 ON r2.UniqueAttributeNo = e.RC2No
      LEFT JOIN sam_DriverRCAttribute r3 ON r3.UniqueAttributeNo = e.RC3No
     WHERE e.UniqueCallNo = UniqueCallNo AND e.QuestionNo = QuestionNo AND e.Removed = 0
     ORDER BY e.ErrorNo;
  ELSEIF `Transaction` = '4' THEN
    SELECT e.ErrorNo AS UniqueErrorNo, s.SOPTitle, e.SOPStep
      FROM Audit_CallError e
      LEFT JOIN sam_SOPList s ON s.UniqueNo = e.SOPNo
     WHERE e.UniqueCallNo = UniqueCallNo AND e.QuestionNo = QuestionNo AND e.Removed = 0 AND e.SOPNo IS NOT NULL
     ORDER BY e.ErrorNo;
  END IF;
END //

DELIMITER ;
