USE smart;
DELIMITER //

-- Risk-level bypass (p11_Setup_RiskLevelBypass.aspx).
--   GetSelectedRiskLevels (SampleNo, QRTeamName): the team's bypassing risk levels (RiskLevel).
--   Save (SampleNo, QRTeamName, UserNo, RiskLevelList "n,m,"): replaces them with the list.
--   CheckVisibility (UniqueInstanceNo): 0 when the case's QR team bypasses review for its sample, else 1.
CREATE PROCEDURE p11_Update_RiskLevel(IN `Option` VARCHAR(30), IN SampleNo INT, IN QRTeamName VARCHAR(255),
  IN UserNo INT, IN RiskLevelList VARCHAR(2000), IN UniqueInstanceNo INT)
BEGIN
  IF `Option` = 'GetSelectedRiskLevels' THEN
    SELECT b.RiskLevel FROM p11_RiskLevelBypass b WHERE b.SampleNo = SampleNo AND b.QRTeamName = QRTeamName;
  ELSEIF `Option` = 'Save' THEN
    DELETE b FROM p11_RiskLevelBypass b WHERE b.SampleNo = SampleNo AND b.QRTeamName = QRTeamName;
    INSERT INTO p11_RiskLevelBypass (SampleNo, QRTeamName, RiskLevel, UpdatedBy, UpdatedDate)
    SELECT SampleNo, QRTeamName, c.LookupNo, UserNo, NOW() FROM p11_Codelist c
     WHERE c.LookupCategory = 'Risk Level' AND FIND_IN_SET(c.LookupNo, IFNULL(RiskLevelList, '')) > 0;
  ELSEIF `Option` = 'CheckVisibility' THEN
    SELECT IF(EXISTS (SELECT 1 FROM p11_IntakeForm i JOIN p11_Team t ON t.TeamNo = i.QRTeamNo
                        JOIN p11_RiskLevelBypass b ON b.SampleNo = i.SampleNo AND b.QRTeamName = t.TeamName
                       WHERE i.UniqueInstanceNo = UniqueInstanceNo), 0, 1) AS Visible;
  END IF;
END //

DELIMITER ;
