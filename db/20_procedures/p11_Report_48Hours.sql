USE smart;
DELIMITER //

-- Open cases older than 48 hours (p11_Report_48Hours). Option NotAll: created more than 48 hours ago;
-- All: every open case. Filters (0 or empty = any): EffectiveMonth (yyyy-mm-01, month created),
-- StageNo, QRTeamNo, SampleClassNo (the sample's type), SampleList (comma list), SampleGroupNo.
-- StageNo comes first: the page offers the 48-hour mail on stage-4 rows.
CREATE PROCEDURE p11_Report_48Hours(IN `Option` VARCHAR(20), IN EffectiveMonth VARCHAR(30), IN StageNo VARCHAR(20),
  IN QRTeamNo VARCHAR(20), IN SampleClassNo VARCHAR(20), IN SampleList VARCHAR(2000), IN SampleGroupNo VARCHAR(20))
BEGIN
  DECLARE vMonth VARCHAR(30) DEFAULT IFNULL(NULLIF(EffectiveMonth, ''), '0');
  DECLARE vStage INT DEFAULT IFNULL(NULLIF(StageNo, ''), 0);
  DECLARE vTeam INT DEFAULT IFNULL(NULLIF(QRTeamNo, ''), 0);
  DECLARE vClass INT DEFAULT IFNULL(NULLIF(SampleClassNo, ''), 0);
  DECLARE vGroup INT DEFAULT IFNULL(NULLIF(SampleGroupNo, ''), 0);
  DECLARE vList VARCHAR(2000) DEFAULT REPLACE(IFNULL(SampleList, ''), ' ', '');
  SELECT i.StageNo, i.UniqueInstanceNo, s.SampleTitle, t.TeamName AS QRTeam, i.AccountNo, i.AccountName,
         DATE_FORMAT(i.CreatedDate, '%Y-%m-%d %H:%i') AS CreatedDate,
         TIMESTAMPDIFF(HOUR, i.CreatedDate, NOW()) AS HoursOpen
    FROM p11_IntakeForm i
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN p11_Team t ON t.TeamNo = i.QRTeamNo
   WHERE i.Deleted = 0 AND i.ClosedYN = 0
     AND (`Option` = 'All' OR i.CreatedDate < NOW() - INTERVAL 48 HOUR)
     AND (vMonth = '0' OR DATE_FORMAT(i.CreatedDate, '%Y-%m-01') = DATE_FORMAT(DATE(vMonth), '%Y-%m-01'))
     AND (vStage = 0 OR i.StageNo = vStage)
     AND (vTeam = 0 OR i.QRTeamNo = vTeam)
     AND (vClass = 0 OR s.SampleTypeNo = vClass)
     AND (vGroup = 0 OR s.SampleGroupNo = vGroup)
     AND (vList = '' OR FIND_IN_SET(i.SampleNo, vList) > 0)
   ORDER BY i.CreatedDate, i.UniqueInstanceNo;
END //

DELIMITER ;
