USE smart;
DELIMITER //

-- Risk-level bypass (p11_Setup_RiskLevelBypass.aspx).
--   GetSelectedRiskLevels (SampleNo, QRTeamName): the team's bypassing risk levels (RiskLevel).
--   Save (SampleNo, QRTeamName, UserNo, RiskLevelList "n,m,"): replaces them with the list.
CREATE PROCEDURE p11_Update_RiskLevel(IN `Option` VARCHAR(30), IN SampleNo INT, IN QRTeamName VARCHAR(255),
  IN UserNo INT, IN RiskLevelList VARCHAR(2000))
BEGIN
  IF `Option` = 'GetSelectedRiskLevels' THEN
    SELECT b.RiskLevel FROM p11_RiskLevelBypass b WHERE b.SampleNo = SampleNo AND b.QRTeamName = QRTeamName;
  ELSEIF `Option` = 'Save' THEN
    DELETE b FROM p11_RiskLevelBypass b WHERE b.SampleNo = SampleNo AND b.QRTeamName = QRTeamName;
    INSERT INTO p11_RiskLevelBypass (SampleNo, QRTeamName, RiskLevel, UpdatedBy, UpdatedDate)
    SELECT SampleNo, QRTeamName, c.LookupNo, UserNo, NOW() FROM p11_Codelist c
     WHERE c.LookupCategory = 'Risk Level' AND FIND_IN_SET(c.LookupNo, IFNULL(RiskLevelList, '')) > 0;
  END IF;
END //

DELIMITER ;
