USE smart;
DELIMITER //

-- Changes to a BIA intake's test scenarios. Mode:
--   AddOne (UniqueInstanceNo, UniqueTestScenarioNo, SampleSelection, NewBenefitOptions): attaches
--     the scenario for that benefit option ("A,"), Not Reviewed (StatusNo 1).
--   RemoveOne (UniqueAuditTestScenarioNo): detaches it.
--   AddAll (UniqueInstanceNo, SampleSelection, NewBenefitOptions, ScenarioTypeNo, PlatformNo):
--     attaches every active library scenario of the platform and type not yet attached.
--   RemoveAll (RoleType, UniqueInstanceNo, NewBenefitOptions, ScenarioTypeNo, PlatformNo): detaches
--     those of the type and benefit option; a CSE keeps the default-sample ones (SampleSelection 1).
--   AddAdHoc (ScenarioNumber, ScenarioDescription, ScenarioTypeNo, LocationList, DiagnosisCodes,
--     CPTCodes, DocNumber, PlatformNo, UniqueInstanceNo, SampleSelection, BenefitOption "A"): a new
--     scenario of this intake, attached at once for that benefit option.
--   UpdateStatus (UniqueAuditTestScenarioNo, Status): sets its StatusNo.
--   UpdateCPTCodes (UniqueAuditTestScenarioNo, InSampleCPTCodes, OutSampleCPTCodes) /
--   UpdateDiagnosisCodes (UniqueAuditTestScenarioNo, InSampleDiagCodes, OutSampleDiagCodes): its codes.
--   ResetPlatform (UniqueInstanceNo): detaches every scenario (the platform changed).
--   RemoveTestScenarioFromBenefitOption (UniqueInstanceNo, BenefitOptionToRemove): detaches the
--     scenarios of a benefit option no longer on the intake.
CREATE PROCEDURE bia_TestScenario(
  IN Mode VARCHAR(50), IN RoleType VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN UniqueTestScenarioNo VARCHAR(20),
  IN UniqueAuditTestScenarioNo VARCHAR(20), IN SampleSelection VARCHAR(10), IN NewBenefitOptions VARCHAR(100),
  IN ScenarioTypeNo VARCHAR(20), IN PlatformNo VARCHAR(20), IN BenefitOptionToRemove VARCHAR(100),
  IN `Status` VARCHAR(10), IN ScenarioNumber VARCHAR(50), IN ScenarioDescription VARCHAR(1000),
  IN LocationList VARCHAR(500), IN DiagnosisCodes VARCHAR(500), IN CPTCodes VARCHAR(500), IN DocNumber VARCHAR(50),
  IN BenefitOption VARCHAR(100), IN InSampleCPTCodes VARCHAR(500), IN OutSampleCPTCodes VARCHAR(500),
  IN InSampleDiagCodes VARCHAR(500), IN OutSampleDiagCodes VARCHAR(500))
BEGIN
  IF Mode = 'AddOne' THEN
    INSERT INTO bia_AuditTestScenario (UniqueInstanceNo, UniqueTestScenarioNo, SampleSelection, BenefitOptions, StatusNo)
    VALUES (UniqueInstanceNo, UniqueTestScenarioNo, IFNULL(NULLIF(SampleSelection, ''), '1'), NewBenefitOptions, 1);
  ELSEIF Mode = 'RemoveOne' THEN
    UPDATE bia_AuditTestScenario a SET a.Deleted = 1 WHERE a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo;
  ELSEIF Mode = 'AddAll' THEN
    INSERT INTO bia_AuditTestScenario (UniqueInstanceNo, UniqueTestScenarioNo, SampleSelection, BenefitOptions, StatusNo)
    SELECT UniqueInstanceNo, s.UniqueTestScenarioNo, IFNULL(NULLIF(SampleSelection, ''), '1'), NewBenefitOptions, 1
    FROM bia_TestScenario s
    WHERE s.CurrentStatus = 1 AND s.PlatformNo = PlatformNo AND s.ScenarioTypeNo = ScenarioTypeNo
      AND (s.UniqueInstanceNo IS NULL OR s.UniqueInstanceNo = UniqueInstanceNo)
      AND NOT EXISTS (SELECT 1 FROM bia_AuditTestScenario a WHERE a.UniqueInstanceNo = UniqueInstanceNo
        AND a.UniqueTestScenarioNo = s.UniqueTestScenarioNo AND a.BenefitOptions = NewBenefitOptions AND a.Deleted = 0)
    ORDER BY s.UniqueTestScenarioNo;
  ELSEIF Mode = 'RemoveAll' THEN
    UPDATE bia_AuditTestScenario a JOIN bia_TestScenario s ON s.UniqueTestScenarioNo = a.UniqueTestScenarioNo
    SET a.Deleted = 1
    WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.BenefitOptions = NewBenefitOptions AND a.Deleted = 0
      AND s.ScenarioTypeNo = ScenarioTypeNo AND s.PlatformNo = PlatformNo
      AND NOT (IFNULL(RoleType, '') = 'CSE' AND a.SampleSelection = '1');
  ELSEIF Mode = 'AddAdHoc' THEN
    INSERT INTO bia_TestScenario (ScenarioNumber, ScenarioDescription, ScenarioTypeNo, PlatformNo, LocationList,
      DiagnosisCodes, CPTCodes, DocNumber, UniqueInstanceNo)
    VALUES (ScenarioNumber, ScenarioDescription, NULLIF(ScenarioTypeNo, ''), NULLIF(PlatformNo, ''), LocationList,
      DiagnosisCodes, CPTCodes, DocNumber, UniqueInstanceNo);
    INSERT INTO bia_AuditTestScenario (UniqueInstanceNo, UniqueTestScenarioNo, SampleSelection, BenefitOptions, StatusNo)
    VALUES (UniqueInstanceNo, LAST_INSERT_ID(), IFNULL(NULLIF(SampleSelection, ''), '1'), CONCAT(BenefitOption, ','), 1);
  ELSEIF Mode = 'UpdateStatus' THEN
    UPDATE bia_AuditTestScenario a SET a.StatusNo = `Status` WHERE a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo;
  ELSEIF Mode = 'UpdateCPTCodes' THEN
    UPDATE bia_AuditTestScenario a SET a.InSampleCPTCodes = InSampleCPTCodes, a.OutSampleCPTCodes = OutSampleCPTCodes
    WHERE a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo;
  ELSEIF Mode = 'UpdateDiagnosisCodes' THEN
    UPDATE bia_AuditTestScenario a SET a.InSampleDiagCodes = InSampleDiagCodes, a.OutSampleDiagCodes = OutSampleDiagCodes
    WHERE a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo;
  ELSEIF Mode = 'ResetPlatform' THEN
    UPDATE bia_AuditTestScenario a SET a.Deleted = 1 WHERE a.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF Mode = 'RemoveTestScenarioFromBenefitOption' THEN
    UPDATE bia_AuditTestScenario a SET a.Deleted = 1
    WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.BenefitOptions = BenefitOptionToRemove;
  END IF;
END //

DELIMITER ;
