USE smart;
DELIMITER //

-- BIA test scenarios to show. Mode:
--   SearchExisting (UniqueInstanceNo, PlatformNo, ScenarioTypeNo, BenefitOption "A"): the active
--     scenarios of the platform and type (the library and this intake's ad hoc ones), each with
--     its attachment for that benefit option (UniqueAuditTestScenarioNo 0 when none) and the
--     action its button offers (Add / Remove).
--   Codes (UniqueAuditTestScenarioNo): the attached scenario's own, in-sample and out-of-sample
--     CPT and diagnosis codes.
--   any other (the viewer's mode: QR, QM, CSE_Assigned, Client_Review, IM_CSE ...; UniqueInstanceNo):
--     the scenarios attached to the intake, with their review status and findings.
CREATE PROCEDURE bia_Read_TestScenario(
  IN Mode VARCHAR(50), IN UniqueInstanceNo VARCHAR(20), IN PlatformNo VARCHAR(20), IN ScenarioTypeNo VARCHAR(20),
  IN BenefitOption VARCHAR(100), IN UniqueAuditTestScenarioNo VARCHAR(20))
BEGIN
  IF Mode = 'SearchExisting' THEN
    SELECT s.UniqueTestScenarioNo, IFNULL(a.UniqueAuditTestScenarioNo, 0) AS UniqueAuditTestScenarioNo,
      s.ScenarioNumber, s.ScenarioDescription, s.LocationList, s.CPTCodes, s.DiagnosisCodes, s.DocNumber,
      IFNULL(a.SampleSelection, '') AS SampleSelection, IF(a.UniqueAuditTestScenarioNo IS NULL, 'Add', 'Remove') AS Action
    FROM bia_TestScenario s
    LEFT JOIN bia_AuditTestScenario a ON a.UniqueTestScenarioNo = s.UniqueTestScenarioNo
      AND a.UniqueInstanceNo = UniqueInstanceNo AND a.BenefitOptions = CONCAT(BenefitOption, ',') AND a.Deleted = 0
    WHERE s.CurrentStatus = 1 AND s.PlatformNo = PlatformNo AND s.ScenarioTypeNo = ScenarioTypeNo
      AND (s.UniqueInstanceNo IS NULL OR s.UniqueInstanceNo = UniqueInstanceNo)
    ORDER BY s.ScenarioNumber, s.UniqueTestScenarioNo;
  ELSEIF Mode = 'Codes' THEN
    SELECT a.UniqueAuditTestScenarioNo, s.CPTCodes, s.DiagnosisCodes,
      IFNULL(a.InSampleCPTCodes, s.CPTCodes) AS InSampleCPTCodes, IFNULL(a.OutSampleCPTCodes, '') AS OutSampleCPTCodes,
      IFNULL(a.InSampleDiagCodes, s.DiagnosisCodes) AS InSampleDiagCodes, IFNULL(a.OutSampleDiagCodes, '') AS OutSampleDiagCodes
    FROM bia_AuditTestScenario a JOIN bia_TestScenario s ON s.UniqueTestScenarioNo = a.UniqueTestScenarioNo
    WHERE a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo;
  ELSE
    SELECT a.UniqueAuditTestScenarioNo, a.UniqueTestScenarioNo, s.ScenarioNumber, s.ScenarioDescription,
      st.LookupTitle AS ScenarioType, a.BenefitOptions, a.SampleSelection, ss.LookupTitle AS SampleSelectionTitle,
      s.LocationList, s.CPTCodes, s.DiagnosisCodes, s.DocNumber, a.StatusNo,
      IFNULL(ts.LookupTitle, '') AS Status, a.CPTModificationList, a.DiagCodeModificationList,
      a.BONo, bo.UserName AS BO, a.IsResolved, a.Comments
    FROM bia_AuditTestScenario a
    JOIN bia_TestScenario s ON s.UniqueTestScenarioNo = a.UniqueTestScenarioNo
    LEFT JOIN bia_LookupCode st ON st.LookupCategory = 'ScenarioType' AND st.LookupValue = s.ScenarioTypeNo
    LEFT JOIN bia_LookupCode ss ON ss.LookupCategory = 'SampleSelection' AND ss.LookupValue = a.SampleSelection
    LEFT JOIN bia_LookupCode ts ON ts.LookupCategory = 'TestScenarioStatus' AND ts.LookupValue = a.StatusNo
    LEFT JOIN sam_User bo ON bo.UserNo = a.BONo
    WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.Deleted = 0
    ORDER BY a.BenefitOptions, s.ScenarioNumber, a.UniqueAuditTestScenarioNo;
  END IF;
END //

DELIMITER ;
