USE smart;
DELIMITER //

-- The intake forms behind one count of p11_uc_Inventory: released cases in stage InventoryNo,
-- released on DateReleased (1/1/2018 = any day), of priority PriorityNo (0 = any), with the
-- user and sample filters of p11_Get_Inventory. InventoryNo 100 (the BO workbench): the BO review
-- stages 4-6.
CREATE PROCEDURE p11_Get_InventoryIntake(
  IN RoleType VARCHAR(10), IN UserNo INT, IN InventoryNo INT, IN DateReleased VARCHAR(30),
  IN PriorityNo INT, IN ShowBuddy VARCHAR(5), IN SampleNo INT, IN SampleGroupNo INT,
  IN FunctionTypeNo INT, IN BOTeamNo INT, IN BONo INT, IN QRTeamNo INT, IN AuditorNo INT)
BEGIN
  DECLARE vDay DATE DEFAULT STR_TO_DATE(IFNULL(DateReleased, '1/1/2018'), '%c/%e/%Y');
  SELECT i.UniqueInstanceNo, i.SampleNo, i.StageNo, s.SampleTitle, i.AccountNo, i.AccountName,
         CASE i.StageNo WHEN 1 THEN 'New' WHEN 2 THEN 'Pend' WHEN 3 THEN 'AIP' WHEN 4 THEN 'BO 1st Level Review'
           WHEN 5 THEN 'BO 2nd Level Review' WHEN 6 THEN 'BO 3rd+ Level Review' WHEN 7 THEN 'QR ReCheck'
           WHEN 8 THEN 'IM/CSE Review' WHEN 9 THEN 'IM/CSE ReCheck' WHEN 10 THEN 'Closed' WHEN 11 THEN 'Rebuttal New'
           WHEN 12 THEN 'Rebuttal Review' WHEN 20 THEN 'Rebuttal Final' WHEN 30 THEN 'QM Review' ELSE '' END AS Stage,
         i.PriorityNo AS Priority, DATE_FORMAT(i.ReleasedDate, '%c/%e/%Y') AS ReleasedDate, IF(i.StageNo = 2, 'True', 'False') AS HoldStatus
    FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
   WHERE i.Deleted = 0 AND i.Released = 1 AND (i.StageNo = InventoryNo OR (InventoryNo = 100 AND i.StageNo IN (4, 5, 6)))
     AND (vDay IS NULL OR vDay = '2018-01-01' OR DATE(i.ReleasedDate) = vDay)
     AND (IFNULL(PriorityNo, 0) = 0 OR i.PriorityNo = PriorityNo)
     AND (IFNULL(SampleNo, 0) = 0 OR i.SampleNo = SampleNo)
     AND (IFNULL(SampleGroupNo, 0) = 0 OR s.SampleGroupNo = SampleGroupNo)
     AND (IFNULL(FunctionTypeNo, 0) = 0 OR s.FunctionTypeNo = FunctionTypeNo)
     AND (RoleType <> 'QR' OR
          (IFNULL(ShowBuddy, '0') <> '1' AND i.AuditorNo = UserNo) OR
          (IFNULL(ShowBuddy, '0') = '1' AND (IFNULL(QRTeamNo, 0) = 0 OR i.QRTeamNo = QRTeamNo)
                                        AND (IFNULL(AuditorNo, 0) = 0 OR i.AuditorNo = AuditorNo)))
   ORDER BY i.PriorityNo DESC, i.ReleasedDate, i.UniqueInstanceNo;
END //

DELIMITER ;
