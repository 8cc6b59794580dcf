USE smart;
DELIMITER //

-- A test scenario's intent/clarification/error items. Mode:
--   List (UniqueAuditTestScenarioNo): its items with their type and sample selection titles.
--   Select (UniqueErrorNo): one item.
--   Insert (UniqueAuditTestScenarioNo, ItemTypeNo, Description, SampleSelectionNo, BenefitOptions,
--     BenefitLevels, CPTModificationList, DiagCodeModificationList, BOTeamNo, BONo, IsResolved, UserNo).
--   Update (UniqueErrorNo, the same with BenefitOptionsUpdated, BenefitLevelsUpdated,
--     CPTModificationListUpdated, DiagCodeModificationListUpdated).
--   RemoveItem (UniqueErrorNo).
CREATE PROCEDURE bia_IntentClarificationErrorItems(
  IN Mode VARCHAR(20), IN UniqueErrorNo VARCHAR(20), IN UniqueAuditTestScenarioNo VARCHAR(20), IN ItemTypeNo VARCHAR(10),
  IN Description VARCHAR(1000), IN SampleSelectionNo VARCHAR(10), IN BenefitOptions VARCHAR(500), IN BenefitLevels VARCHAR(500),
  IN CPTModificationList VARCHAR(500), IN DiagCodeModificationList VARCHAR(500), IN BOTeamNo VARCHAR(20), IN BONo VARCHAR(20),
  IN IsResolved VARCHAR(10), IN UserNo VARCHAR(20), IN BenefitOptionsUpdated VARCHAR(500), IN BenefitLevelsUpdated VARCHAR(500),
  IN CPTModificationListUpdated VARCHAR(500), IN DiagCodeModificationListUpdated VARCHAR(500))
BEGIN
  IF Mode IN ('List', 'Select') THEN
    SELECT e.UniqueErrorNo, e.UniqueAuditTestScenarioNo, e.ItemTypeNo, it.LookupTitle AS ItemType, e.Description,
      e.SampleSelectionNo, ss.LookupTitle AS SampleSelection, IFNULL(e.BenefitOptions, '') AS BenefitOptions,
      IFNULL(e.BenefitLevels, '') AS BenefitLevels, IFNULL(e.CPTModificationList, '') AS CPTModificationList,
      IFNULL(e.DiagCodeModificationList, '') AS DiagCodeModificationList, IFNULL(e.BOTeamNo, 0) AS BOTeamNo,
      IFNULL(e.BONo, 0) AS BONo, bo.UserName AS BO, IFNULL(e.IsResolved, 0) AS IsResolved
    FROM bia_IntentClarificationErrorItems e
    LEFT JOIN bia_LookupCode it ON it.LookupCategory = 'ItemType' AND it.LookupValue = e.ItemTypeNo
    LEFT JOIN bia_LookupCode ss ON ss.LookupCategory = 'ItemSampleSelection' AND ss.LookupValue = e.SampleSelectionNo
    LEFT JOIN sam_User bo ON bo.UserNo = e.BONo
    WHERE e.Deleted = 0 AND (CASE WHEN Mode = 'List' THEN e.UniqueAuditTestScenarioNo = UniqueAuditTestScenarioNo
                                  ELSE e.UniqueErrorNo = UniqueErrorNo END)
    ORDER BY e.UniqueErrorNo;
  ELSEIF Mode = 'Insert' THEN
    INSERT INTO bia_IntentClarificationErrorItems (UniqueAuditTestScenarioNo, ItemTypeNo, Description, SampleSelectionNo,
      BenefitOptions, BenefitLevels, CPTModificationList, DiagCodeModificationList, BOTeamNo, BONo, IsResolved, UserNo, DateCreated)
    VALUES (UniqueAuditTestScenarioNo, NULLIF(ItemTypeNo, ''), Description, NULLIF(SampleSelectionNo, ''), BenefitOptions,
      BenefitLevels, CPTModificationList, DiagCodeModificationList, NULLIF(NULLIF(BOTeamNo, ''), '0'), NULLIF(NULLIF(BONo, ''), '0'),
      NULLIF(IsResolved, ''), NULLIF(UserNo, ''), NOW());
  ELSEIF Mode = 'Update' THEN
    UPDATE bia_IntentClarificationErrorItems e SET e.ItemTypeNo = NULLIF(ItemTypeNo, ''), e.Description = Description,
      e.SampleSelectionNo = NULLIF(SampleSelectionNo, ''), e.BenefitOptions = BenefitOptionsUpdated,
      e.BenefitLevels = BenefitLevelsUpdated, e.CPTModificationList = CPTModificationListUpdated,
      e.DiagCodeModificationList = DiagCodeModificationListUpdated, e.BOTeamNo = NULLIF(NULLIF(BOTeamNo, ''), '0'),
      e.BONo = NULLIF(NULLIF(BONo, ''), '0'), e.IsResolved = NULLIF(IsResolved, '')
    WHERE e.UniqueErrorNo = UniqueErrorNo;
  ELSEIF Mode = 'RemoveItem' THEN
    UPDATE bia_IntentClarificationErrorItems e SET e.Deleted = 1 WHERE e.UniqueErrorNo = UniqueErrorNo;
  END IF;
END //

DELIMITER ;
