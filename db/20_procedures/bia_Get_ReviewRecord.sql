USE smart;
DELIMITER //

-- BIA review records. Option:
--   SubmitTo (UniqueInstanceNo, AuditStageNo or StageNo, RoleType, SequenceNo, UserNo or AuditorNo):
--     moves the intake to that stage and logs it in bia_ReviewRecord; the QR's release (stage 2) of an
--     intake whose scenarios charge errors sends it on to the BO's review (8, role BO).
--   GetSequenceNo (UniqueInstanceNo): the intake's last sequence number (0 when none).
--   GetPlatform / GetBenefitOptions (UniqueInstanceNo): the intake's PlatformNo / BenefitOptions.
--   GetAllBOs (UniqueInstanceNo): the BONo of its test scenarios and of their errors.
--   GetResolvedWithClient / GetAllErrorsHaveCodes / GetHasBO (UniqueAuditTestScenarioNo): the
--     scenario's IsResolved / CPTModificationList, DiagCodeModificationList / BONo.
--   GetErrors / GetUnknowns / GetIntentClarifications (UniqueAuditTestScenarioNo): the scenario's
--     items of type Error (3) / Unknown (4) / Intent or Clarification (1, 2), with IsResolved.
--   GetFullList (UniqueAuditTestScenarioNo, UniqueErrorNo): the error, then its responses in order
--     (Response, RoleType, UserName, Comments, DateCreated, the scenario's and error's sample
--     selection and codes).
--   GetComments / GetResponse (UniqueActivityNo, UniqueAuditTestScenarioNo, RoleType): the
--     Comments / ResponseNo of that response when it is the role's.
--   SaveResponse (UniqueAuditTestScenarioNo, UniqueTestScenarioNo, UserNo, Comments, StageNo,
--     ResponseNo, RoleType, SequenceNo, UniqueErrorNo, BOTeamNo, BONo): a new response; an upheld
--     error takes the BO chosen.
--   SaveNewBO (UniqueAuditTestScenarioNo, RoleType, UniqueErrorNo, BOTeamNo, UserNo, StageNo,
--     UniqueTestScenarioNo, UniqueInstanceNo, SequenceNo): records a BO team added to the error.
--   GetBO (UniqueErrorNo): the BO of the error's last added team (else the error's BO).
--   IsNotDuplicate (TestScenarioNo, PlatformNo, TestScenarioTypeNo, UniqueInstanceNo): True when no
--     active scenario of that platform and type (library or the intake's ad hoc) has the number.
CREATE PROCEDURE bia_Get_ReviewRecord(
  IN `Option` VARCHAR(50), IN UniqueInstanceNo VARCHAR(20), IN AuditStageNo VARCHAR(20), IN RoleType VARCHAR(20),
  IN SequenceNo VARCHAR(20), IN UserNo VARCHAR(20), IN UniqueAuditTestScenarioNo VARCHAR(20),
  IN TestScenarioNo VARCHAR(50), IN PlatformNo VARCHAR(20), IN TestScenarioTypeNo VARCHAR(20),
  IN UniqueErrorNo VARCHAR(20), IN UniqueActivityNo VARCHAR(20), IN UniqueTestScenarioNo VARCHAR(20), IN Comments TEXT,
  IN StageNo VARCHAR(20), IN ResponseNo VARCHAR(20), IN BOTeamNo VARCHAR(20), IN BONo VARCHAR(20), IN AuditorNo VARCHAR(20))
BEGIN
  IF `Option` = 'SubmitTo' THEN
    SET AuditStageNo = IFNULL(NULLIF(AuditStageNo, ''), StageNo), UserNo = IFNULL(NULLIF(UserNo, ''), AuditorNo);
    IF AuditStageNo = '2' AND RoleType = 'QR' AND EXISTS (SELECT 1 FROM bia_AuditTestScenario a JOIN bia_IntentClarificationErrorItems e
         ON e.UniqueAuditTestScenarioNo = a.UniqueAuditTestScenarioNo AND e.Deleted = 0 AND e.ItemTypeNo = 3
         WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.Deleted = 0) THEN
      SET RoleType = 'BO';
    END IF;
    UPDATE bia_IntakeForm i SET i.AuditStageNo = IF(RoleType = 'BO' AND AuditStageNo = '2', '8', AuditStageNo), i.DateLastEdited = NOW(),
      i.DateReceived = IF(AuditStageNo = '2', IFNULL(i.DateReceived, NOW()), i.DateReceived),
      i.DateClosed = IF(AuditStageNo = '14', NOW(), i.DateClosed)
    WHERE i.UniqueInstanceNo = UniqueInstanceNo;
    INSERT INTO bia_ReviewRecord (UniqueInstanceNo, AuditStageNo, RoleType, SequenceNo, UserNo, DateCreated)
    SELECT i.UniqueInstanceNo, IF(RoleType = 'BO' AND AuditStageNo = '2', '8', AuditStageNo), RoleType,
      IFNULL(NULLIF(SequenceNo, ''), (SELECT IFNULL(MAX(r.SequenceNo), 0) + 1 FROM bia_ReviewRecord r WHERE r.UniqueInstanceNo = i.UniqueInstanceNo)),
      NULLIF(UserNo, ''), NOW()
    FROM bia_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'GetSequenceNo' THEN
    SELECT IFNULL(MAX(r.SequenceNo), 0) FROM bia_ReviewRecord r WHERE r.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'GetPlatform' THEN
    SELECT i.PlatformNo FROM bia_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'GetBenefitOptions' THEN
    SELECT IFNULL(i.BenefitOptions, '') FROM bia_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'GetAllBOs' THEN
    SELECT a.BONo FROM bia_AuditTestScenario a
    WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.Deleted = 0 AND a.BONo IS NOT NULL
    UNION
    SELECT e.BONo FROM bia_IntentClarificationErrorItems e
    JOIN bia_AuditTestScenario a ON a.UniqueAuditTestScenarioNo = e.UniqueAuditTestScenarioNo
    WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.Deleted = 0 AND e.Deleted = 0 AND e.BONo IS NOT NULL;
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
  ELSEIF `Option` = 'GetFullList' THEN
    SELECT x.Response, x.RoleType, x.UserName, x.Comments, x.DateCreated,
      IFNULL(ss.LookupTitle, a.SampleSelection) AS ScenarioSampleSelection, IFNULL(s.CPTCodes, '') AS CPTCodes,
      IFNULL(s.DiagnosisCodes, '') AS DiagnosisCodes, IFNULL(es.LookupTitle, '') AS ErrorSampleSelection
    FROM (SELECT 0 AS k, e.UniqueErrorNo, e.UniqueAuditTestScenarioNo, IFNULL(it.LookupTitle, '') AS Response, 'QR' AS RoleType,
            u.UserName, e.Description AS Comments, e.DateCreated, e.SampleSelectionNo
          FROM bia_IntentClarificationErrorItems e
          LEFT JOIN bia_LookupCode it ON it.LookupCategory = 'ItemType' AND it.LookupValue = e.ItemTypeNo
          LEFT JOIN sam_User u ON u.UserNo = e.UserNo
          WHERE e.UniqueErrorNo = UniqueErrorNo
          UNION ALL
          SELECT r.UniqueActivityNo, r.UniqueErrorNo, r.UniqueAuditTestScenarioNo, IFNULL(rt.LookupTitle, ''), r.RoleType,
            u.UserName, r.Comments, r.DateCreated, e.SampleSelectionNo
          FROM bia_ReviewActivity r
          JOIN bia_IntentClarificationErrorItems e ON e.UniqueErrorNo = r.UniqueErrorNo
          LEFT JOIN bia_LookupCode rt ON rt.LookupCategory = 'Response' AND rt.LookupValue = r.ResponseNo
          LEFT JOIN sam_User u ON u.UserNo = r.UserNo
          WHERE r.UniqueErrorNo = UniqueErrorNo) x
    JOIN bia_AuditTestScenario a ON a.UniqueAuditTestScenarioNo = x.UniqueAuditTestScenarioNo
    JOIN bia_TestScenario s ON s.UniqueTestScenarioNo = a.UniqueTestScenarioNo
    LEFT JOIN bia_LookupCode ss ON ss.LookupCategory = 'SampleSelection' AND ss.LookupValue = a.SampleSelection
    LEFT JOIN bia_LookupCode es ON es.LookupCategory = 'ItemSampleSelection' AND es.LookupValue = x.SampleSelectionNo
    ORDER BY x.k;
  ELSEIF `Option` IN ('GetComments', 'GetResponse') THEN
    SELECT IF(`Option` = 'GetComments', r.Comments, r.ResponseNo) FROM bia_ReviewActivity r
    WHERE r.UniqueActivityNo = UniqueActivityNo AND r.RoleType = RoleType;
  ELSEIF `Option` = 'SaveResponse' THEN
    INSERT INTO bia_ReviewActivity (UniqueInstanceNo, UniqueAuditTestScenarioNo, UniqueTestScenarioNo, UniqueErrorNo, StageNo,
      SequenceNo, RoleType, UserNo, ResponseNo, Comments, BOTeamNo, BONo, DateCreated)
    SELECT a.UniqueInstanceNo, UniqueAuditTestScenarioNo, NULLIF(UniqueTestScenarioNo, ''), UniqueErrorNo, NULLIF(StageNo, ''),
      NULLIF(SequenceNo, ''), RoleType, NULLIF(UserNo, ''), NULLIF(ResponseNo, ''), Comments,
      NULLIF(NULLIF(BOTeamNo, ''), '0'), NULLIF(NULLIF(BONo, ''), '0'), NOW()
    FROM bia_AuditTestScenario a WHERE a.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo;
    IF ResponseNo = '4' AND IFNULL(BONo, '') NOT IN ('', '0') THEN
      UPDATE bia_IntentClarificationErrorItems e SET e.BONo = BONo WHERE e.UniqueErrorNo = UniqueErrorNo;
    END IF;
  ELSEIF `Option` = 'SaveNewBO' THEN
    INSERT INTO bia_ReviewActivity (UniqueInstanceNo, UniqueAuditTestScenarioNo, UniqueTestScenarioNo, UniqueErrorNo, StageNo,
      SequenceNo, RoleType, UserNo, ResponseNo, BOTeamNo, DateCreated)
    VALUES (NULLIF(UniqueInstanceNo, ''), UniqueAuditTestScenarioNo, NULLIF(UniqueTestScenarioNo, ''), UniqueErrorNo,
      NULLIF(StageNo, ''), NULLIF(SequenceNo, ''), RoleType, NULLIF(UserNo, ''), 7, BOTeamNo, NOW());
  ELSEIF `Option` = 'GetBO' THEN
    SELECT IFNULL((SELECT r.BONo FROM bia_ReviewActivity r WHERE r.UniqueErrorNo = UniqueErrorNo AND r.BONo IS NOT NULL
      ORDER BY r.UniqueActivityNo DESC LIMIT 1), (SELECT IFNULL(e.BONo, 0) FROM bia_IntentClarificationErrorItems e WHERE e.UniqueErrorNo = UniqueErrorNo));
  ELSEIF `Option` = 'IsNotDuplicate' THEN
    SELECT IF(COUNT(*) = 0, 'True', 'False') FROM bia_TestScenario s
    WHERE s.ScenarioNumber = TestScenarioNo AND s.PlatformNo = PlatformNo AND s.ScenarioTypeNo = TestScenarioTypeNo
      AND s.CurrentStatus = 1 AND (s.UniqueInstanceNo IS NULL OR s.UniqueInstanceNo = UniqueInstanceNo);
  END IF;
END //

DELIMITER ;
