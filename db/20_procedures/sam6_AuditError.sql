USE smart;
DELIMITER //

-- Errors of an audited call (Audit_CallError; those not removed). Transaction
--   1  the error attributes recorded on question QuestionNo of call UniqueCallNo;
--   2  the same for the response view, with the advocate's response (Audit_Rebuttal);
--   3  the errors on question GroupNo/QuestionNo of the call (evaluation form);
--   4  the SOP references of question QuestionNo of the call;
--   6  one error UniqueErrorNo with its question, for the error popup (Enabled: the error may be
--      changed, i.e. no response was given to it);
--   7  per question with errors: GroupNo, QuestionNo, DeductPoint, and the call's Score and TotalLost;
--   I  record an error (DeductPoint is the question's weight), U change one, D remove one;
--   C  save the caller type (and for SampleGroupNo 5 the call time and duration) of the call.
-- Booleans come as True/False.
CREATE PROCEDURE sam6_AuditError(IN `Transaction` VARCHAR(10), IN UniqueCallNo INT, IN QuestionNo INT, IN GroupNo INT,
  IN UniqueErrorNo INT, IN JobTypeNo INT, IN StageNo INT, IN AttributeCategoryNo INT, IN DriverNo INT,
  IN RC1No INT, IN RC2No INT, IN RC3No INT, IN SOPNo INT, IN SOPStep VARCHAR(100), IN Comments VARCHAR(2000),
  IN DeductPoint DECIMAL(6,2), IN UserNo INT, IN NoCustomerImpact VARCHAR(10), IN Division VARCHAR(10),
  IN CallerNo INT, IN OnHold INT, IN SampleGroupNo INT, IN CallTimeStamp VARCHAR(30), IN CallDuration VARCHAR(10))
BEGIN
  DECLARE vTotal DECIMAL(8,2);
  DECLARE vLost DECIMAL(8,2);
  IF `Transaction` IN ('1', '2', '3') THEN
    SELECT e.ErrorNo AS UniqueErrorNo, e.GroupNo, e.QuestionNo, ac.AttributeName AS AttributeCategory, dr.AttributeName AS Driver,
           r1.AttributeName AS RootCause1, r2.AttributeName AS RootCause2, r3.AttributeName AS RootCause3,
           e.NoCustomerImpact, e.Division, e.DeductPoint, e.Comments,
           IFNULL((SELECT CASE b.Response WHEN 'A' THEN 'Agree' WHEN 'D' THEN 'Disagree' WHEN 'R' THEN 'Remove' ELSE '' END
                     FROM Audit_Rebuttal b WHERE b.ErrorNo = e.ErrorNo ORDER BY b.RebuttalNo DESC LIMIT 1), '') AS Response
      FROM Audit_CallError e
      LEFT JOIN sam_DriverRCAttribute ac ON ac.UniqueAttributeNo = e.AttributeCategoryNo
      LEFT JOIN sam_DriverRCAttribute dr ON dr.UniqueAttributeNo = e.DriverNo
      LEFT JOIN sam_DriverRCAttribute r1 ON r1.UniqueAttributeNo = e.RC1No
      LEFT JOIN sam_DriverRCAttribute r2 ON r2.UniqueAttributeNo = e.RC2No
      LEFT JOIN sam_DriverRCAttribute r3 ON r3.UniqueAttributeNo = e.RC3No
     WHERE e.UniqueCallNo = UniqueCallNo AND e.QuestionNo = QuestionNo AND e.Removed = 0
       AND (`Transaction` <> '3' OR IFNULL(e.GroupNo, 0) = IFNULL(GroupNo, 0))
     ORDER BY e.ErrorNo;
  ELSEIF `Transaction` = '4' THEN
    SELECT e.ErrorNo AS UniqueErrorNo, s.SOPTitle, e.SOPStep
      FROM Audit_CallError e
      LEFT JOIN sam_SOPList s ON s.UniqueNo = e.SOPNo
     WHERE e.UniqueCallNo = UniqueCallNo AND e.QuestionNo = QuestionNo AND e.Removed = 0 AND e.SOPNo IS NOT NULL
     ORDER BY e.ErrorNo;
  ELSEIF `Transaction` = '6' THEN
    SELECT e.QuestionNo, q.QuestionName, e.DeductPoint, IFNULL(e.AttributeCategoryNo, -1) AS AttributeCategoryNo,
           IFNULL(e.DriverNo, -1) AS DriverNo, IFNULL(e.RC1No, -1) AS RC1No, IFNULL(e.RC2No, -1) AS RC2No,
           IFNULL(e.RC3No, -1) AS RC3No, IF(e.NoCustomerImpact = 1, 'True', 'False') AS NoCustomerImpact,
           IF(e.Division = 1, 'True', 'False') AS Division,
           IF(EXISTS (SELECT 1 FROM Audit_Rebuttal b WHERE b.ErrorNo = e.ErrorNo), 'False', 'True') AS Enabled,
           e.SOPNo, e.SOPStep, e.Comments
      FROM Audit_CallError e
      LEFT JOIN sam_EvaluationQuestion q ON q.QuestionNo = e.QuestionNo
     WHERE e.ErrorNo = UniqueErrorNo;
  ELSEIF `Transaction` = '7' THEN
    SELECT (SELECT IFNULL(SUM(d.Score), 0) FROM sam_EvaluationFormDetail d WHERE d.FormNo = c.EvaluationFormNo AND d.QuestionNo = 0 AND d.Deleted = 0 AND d.Excluded = 0) INTO vTotal FROM Audit_CallRecord c WHERE c.UniqueCallNo = UniqueCallNo;
    SELECT SUM(x.DeductPoint) INTO vLost FROM (SELECT MAX(e.DeductPoint) AS DeductPoint FROM Audit_CallError e
     WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0 GROUP BY e.GroupNo, e.QuestionNo) x;
    SELECT e.GroupNo, e.QuestionNo, MAX(e.DeductPoint) AS DeductPoint,
           GREATEST(IFNULL(vTotal, 0) - IFNULL(vLost, 0), 0) AS Score, IFNULL(vLost, 0) AS TotalLost
      FROM Audit_CallError e
     WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0
     GROUP BY e.GroupNo, e.QuestionNo
     ORDER BY e.GroupNo, e.QuestionNo;
  ELSEIF `Transaction` = 'I' THEN
    INSERT INTO Audit_CallError (UniqueCallNo, GroupNo, QuestionNo, AttributeCategoryNo, DriverNo, RC1No, RC2No, RC3No,
      SOPNo, SOPStep, NoCustomerImpact, Division, DeductPoint, Comments, UserNo)
    VALUES (UniqueCallNo, GroupNo, QuestionNo, NULLIF(AttributeCategoryNo, -1), NULLIF(DriverNo, -1), NULLIF(RC1No, -1),
      NULLIF(RC2No, -1), NULLIF(RC3No, -1), SOPNo, SOPStep, NoCustomerImpact = 'True', Division = 'True',
      IFNULL(DeductPoint, 0), Comments, UserNo);
    UPDATE Audit_CallRecord c SET c.ErrorAttributes = 1 WHERE c.UniqueCallNo = UniqueCallNo;
  ELSEIF `Transaction` = 'U' THEN
    UPDATE Audit_CallError e
       SET e.AttributeCategoryNo = NULLIF(AttributeCategoryNo, -1), e.DriverNo = NULLIF(DriverNo, -1),
           e.RC1No = NULLIF(RC1No, -1), e.RC2No = NULLIF(RC2No, -1), e.RC3No = NULLIF(RC3No, -1),
           e.SOPNo = SOPNo, e.SOPStep = SOPStep, e.NoCustomerImpact = (NoCustomerImpact = 'True'),
           e.Division = (Division = 'True'), e.Comments = Comments, e.UserNo = UserNo
     WHERE e.ErrorNo = UniqueErrorNo;
  ELSEIF `Transaction` = 'D' THEN
    UPDATE Audit_CallError e SET e.Removed = 1, e.RemovedDate = NOW() WHERE e.ErrorNo = UniqueErrorNo;
  ELSEIF `Transaction` = 'C' THEN
    UPDATE Audit_CallRecord c
       SET c.CallerNo = CallerNo, c.AuditorNo = IFNULL(c.AuditorNo, UserNo),
           c.CallTimeStamp = IF(SampleGroupNo = 5, STR_TO_DATE(NULLIF(CallTimeStamp, ''), '%m/%d/%Y %H:%i'), c.CallTimeStamp),
           c.CallDuration = IF(SampleGroupNo = 5, NULLIF(CallDuration, ''), c.CallDuration)
     WHERE c.UniqueCallNo = UniqueCallNo;
  END IF;
END //

DELIMITER ;
