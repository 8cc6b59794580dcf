USE smart;
DELIMITER //

-- BIA review records. Option:
--   SubmitTo (UniqueInstanceNo, AuditStageNo, RoleType, SequenceNo, UserNo): moves the intake to
--     that stage and logs it in bia_ReviewRecord.
--   GetSequenceNo (UniqueInstanceNo): the intake's last sequence number (0 when none).
--   GetPlatform / GetBenefitOptions (UniqueInstanceNo): the intake's PlatformNo / BenefitOptions.
--   GetAllBOs (UniqueInstanceNo): the BONo of its test scenarios.
--   GetResolvedWithClient / GetAllErrorsHaveCodes / GetHasBO (UniqueAuditTestScenarioNo): the
--     scenario's IsResolved / CPTModificationList, DiagCodeModificationList / BONo.
--   GetErrors / GetUnknowns / GetIntentClarifications (UniqueAuditTestScenarioNo): the scenario's
--     items of type Error (3) / Unknown (4) / Intent or Clarification (1, 2), with IsResolved.
--   IsNotDuplicate (TestScenarioNo, PlatformNo, TestScenarioTypeNo, UniqueInstanceNo): True when no
--     active scenario of that platform and type (library or the intake's ad hoc) has the number.
CREATE PROCEDURE bia_Get_ReviewRecord(
  IN `Option` VARCHAR(50), IN UniqueInstanceNo VARCHAR(20), IN AuditStageNo VARCHAR(20), IN RoleType VARCHAR(20),
  IN SequenceNo VARCHAR(20), IN UserNo VARCHAR(20), IN UniqueAuditTestScenarioNo VARCHAR(20),
  IN TestScenarioNo VARCHAR(50), IN PlatformNo VARCHAR(20), IN TestScenarioTypeNo VARCHAR(20))
BEGIN
  IF `Option` = 'SubmitTo' THEN
    UPDATE bia_IntakeForm i SET i.AuditStageNo = AuditStageNo, i.DateLastEdited = NOW(),
      i.DateReceived = IF(AuditStageNo = '2', IFNULL(i.DateReceived, NOW()), i.DateReceived),
      i.DateClosed = IF(AuditStageNo = '14', NOW(), i.DateClosed)
    WHERE i.UniqueInstanceNo = UniqueInstanceNo;
    INSERT INTO bia_ReviewRecord (UniqueInstanceNo, AuditStageNo, RoleType, SequenceNo, UserNo, DateCreated)
    VALUES (UniqueInstanceNo, AuditStageNo, RoleType,
      IFNULL(NULLIF(SequenceNo, ''), (SELECT IFNULL(MAX(r.SequenceNo), 0) + 1 FROM bia_ReviewRecord r WHERE r.UniqueInstanceNo = UniqueInstanceNo)),
      NULLIF(UserNo, ''), NOW());
  ELSEIF `Option` = 'GetSequenceNo' THEN
    SELECT IFNULL(MAX(r.SequenceNo), 0) FROM bia_ReviewRecord r WHERE r.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'GetPlatform' THEN
    SELECT i.PlatformNo FROM bia_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'GetBenefitOptions' THEN
    SELECT IFNULL(i.BenefitOptions, '') FROM bia_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'GetAllBOs' THEN
    SELECT a.BONo FROM bia_AuditTestScenario a
    WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.Deleted = 0 AND a.BONo IS NOT NULL;
  ELSEIF `Option` = 'GetResolvedWithClient' THEN
    SELECT a.IsResolved FROM bia_AuditTestScenario a WHERE a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo;
  ELSEIF `Option` = 'GetAllErrorsHaveCodes' THEN
    SELECT a.CPTModificationList, a.DiagCodeModificationList FROM bia_AuditTestScenario a
    WHERE a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo;
  ELSEIF `Option` = 'GetHasBO' THEN
    SELECT a.BONo FROM bia_AuditTestScenario a WHERE a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo;
  ELSEIF `Option` IN ('GetErrors', 'GetUnknowns', 'GetIntentClarifications') THEN
    SELECT e.UniqueErrorNo, e.ItemTypeNo, IFNULL(e.IsResolved, 0) AS IsResolved FROM bia_IntentClarificationErrorItems e
    WHERE e.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo AND e.Deleted = 0
      AND (CASE `Option` WHEN 'GetErrors' THEN e.ItemTypeNo = 3 WHEN 'GetUnknowns' THEN e.ItemTypeNo = 4 ELSE e.ItemTypeNo IN (1, 2) END);
  ELSEIF `Option` = 'IsNotDuplicate' THEN
    SELECT IF(COUNT(*) = 0, 'True', 'False') FROM bia_TestScenario s
    WHERE s.ScenarioNumber = TestScenarioNo AND s.PlatformNo = PlatformNo AND s.ScenarioTypeNo = TestScenarioTypeNo
      AND s.CurrentStatus = 1 AND (s.UniqueInstanceNo IS NULL OR s.UniqueInstanceNo = UniqueInstanceNo);
  END IF;
END //

DELIMITER ;
