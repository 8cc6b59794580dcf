USE smart;
DELIMITER //

-- The errors of a BIA intake under BO/CSE review (bia_uc_ReviewPage; RoleType, UniqueInstanceNo,
-- UserNo, StageNo): one row per error item of its attached scenarios, with the error's BO team
-- and BO, the last BO and CSE responses (NULL when none), IsReady (0 while the CSE still has to
-- respond) and the role's own last response (UniqueActivityNo, ResponseNo; 0 when none).
CREATE PROCEDURE bia_Read_ReviewRecord(IN RoleType VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN UserNo VARCHAR(20),
  IN StageNo VARCHAR(20))
BEGIN
  SELECT a.UniqueInstanceNo, a.UniqueTestScenarioNo, a.UniqueAuditTestScenarioNo, e.UniqueErrorNo, i.AuditStageNo,
    IFNULL(e.BenefitLevels, '') AS BenefitLevelList, IFNULL(e.Description, '') AS ErrorComments,
    IFNULL(e.BenefitOptions, '') AS BenefitOptions, IFNULL(t.LookupTitle, '') AS BOTeamName, IFNULL(e.BOTeamNo, 0) AS BOTeamNo,
    IFNULL(e.BONo, 0) AS BONo, bo.UserName AS BO, s.ScenarioNumber, it.LookupTitle AS ItemType,
    (SELECT rt.LookupTitle FROM bia_ReviewActivity r JOIN bia_LookupCode rt ON rt.LookupCategory = 'Response' AND rt.LookupValue = r.ResponseNo
      WHERE r.UniqueErrorNo = e.UniqueErrorNo AND r.RoleType = 'BO' ORDER BY r.UniqueActivityNo DESC LIMIT 1) AS BOResponse,
    (SELECT r.ResponseNo FROM bia_ReviewActivity r WHERE r.UniqueErrorNo = e.UniqueErrorNo AND r.RoleType = 'BO'
      ORDER BY r.UniqueActivityNo DESC LIMIT 1) AS BOResponseNo,
    (SELECT rt.LookupTitle FROM bia_ReviewActivity r JOIN bia_LookupCode rt ON rt.LookupCategory = 'Response' AND rt.LookupValue = r.ResponseNo
      WHERE r.UniqueErrorNo = e.UniqueErrorNo AND r.RoleType = 'CSE' AND r.ResponseNo <> 7 ORDER BY r.UniqueActivityNo DESC LIMIT 1) AS CSEResponse,
    (SELECT r.ResponseNo FROM bia_ReviewActivity r WHERE r.UniqueErrorNo = e.UniqueErrorNo AND r.RoleType = 'CSE' AND r.ResponseNo <> 7
      ORDER BY r.UniqueActivityNo DESC LIMIT 1) AS CSEResponseNo,
    IF(IFNULL((SELECT r.ResponseNo FROM bia_ReviewActivity r WHERE r.UniqueErrorNo = e.UniqueErrorNo AND r.RoleType = 'CSE'
      AND r.ResponseNo <> 7 ORDER BY r.UniqueActivityNo DESC LIMIT 1), 5) = 5, '0', '1') AS IsReady,
    IFNULL((SELECT r.UniqueActivityNo FROM bia_ReviewActivity r WHERE r.UniqueErrorNo = e.UniqueErrorNo AND r.RoleType = RoleType
      ORDER BY r.UniqueActivityNo DESC LIMIT 1), 0) AS UniqueActivityNo,
    IFNULL((SELECT r.ResponseNo FROM bia_ReviewActivity r WHERE r.UniqueErrorNo = e.UniqueErrorNo AND r.RoleType = RoleType
      ORDER BY r.UniqueActivityNo DESC LIMIT 1), 0) AS ResponseNo
  FROM bia_AuditTestScenario a
  JOIN bia_IntakeForm i ON i.UniqueInstanceNo = a.UniqueInstanceNo
  JOIN bia_TestScenario s ON s.UniqueTestScenarioNo = a.UniqueTestScenarioNo
  JOIN bia_IntentClarificationErrorItems e ON e.UniqueAuditTestScenarioNo = a.UniqueAuditTestScenarioNo AND e.Deleted = 0 AND e.ItemTypeNo = 3
  LEFT JOIN bia_LookupCode t ON t.LookupNo = e.BOTeamNo
  LEFT JOIN bia_LookupCode it ON it.LookupCategory = 'ItemType' AND it.LookupValue = e.ItemTypeNo
  LEFT JOIN sam_User bo ON bo.UserNo = e.BONo
  WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.Deleted = 0
  ORDER BY s.ScenarioNumber, e.UniqueErrorNo;
END //

DELIMITER ;
