USE smart;
DELIMITER //

-- The inventory matrix of p11_uc_Inventory: released cases counted per release date and stage
-- (columns named by StageNo). Option Auditor / RoleType QR: the user's own cases (ShowBuddy 1:
-- everyone's, narrowed by QRTeamNo / AuditorNo when given). Sample filters: 0 = all.
CREATE PROCEDURE p11_Get_Inventory(
  IN `Option` VARCHAR(20), IN UserNo INT, IN RoleType VARCHAR(10), IN ShowBuddy VARCHAR(5),
  IN SampleNo INT, IN SampleGroupNo INT, IN FunctionTypeNo INT, IN OpenClose VARCHAR(5),
  IN BOTeamNo INT, IN BONo INT, IN QRTeamNo INT, IN AuditorNo INT)
BEGIN
  SELECT DATE_FORMAT(DATE(i.ReleasedDate), '%c/%e/%Y') AS DateReleased,
         SUM(i.StageNo = 1) AS `1`, SUM(i.StageNo = 2) AS `2`, SUM(i.StageNo = 3) AS `3`,
         SUM(i.StageNo = 8) AS `8`, SUM(i.StageNo = 4) AS `4`, SUM(i.StageNo = 5) AS `5`,
         SUM(i.StageNo = 6) AS `6`, SUM(i.StageNo = 7) AS `7`, SUM(i.StageNo = 9) AS `9`,
         SUM(i.StageNo = 10) AS `10`, SUM(i.StageNo = 11) AS `11`, SUM(i.StageNo = 12) AS `12`,
         SUM(i.StageNo = 20) AS `20`
    FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
   WHERE i.Deleted = 0 AND i.Released = 1
     AND (IFNULL(SampleNo, 0) = 0 OR i.SampleNo = SampleNo)
     AND (IFNULL(SampleGroupNo, 0) = 0 OR s.SampleGroupNo = SampleGroupNo)
     AND (IFNULL(FunctionTypeNo, 0) = 0 OR s.FunctionTypeNo = FunctionTypeNo)
     AND (NOT (`Option` = 'Auditor' OR RoleType = 'QR') OR
          (IFNULL(ShowBuddy, '0') <> '1' AND i.AuditorNo = UserNo) OR
          (IFNULL(ShowBuddy, '0') = '1' AND (IFNULL(QRTeamNo, 0) = 0 OR i.QRTeamNo = QRTeamNo)
                                        AND (IFNULL(AuditorNo, 0) = 0 OR i.AuditorNo = AuditorNo)))
   GROUP BY DATE(i.ReleasedDate)
   ORDER BY DATE(i.ReleasedDate);
END //

DELIMITER ;
