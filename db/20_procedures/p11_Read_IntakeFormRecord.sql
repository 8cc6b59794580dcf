USE smart;
DELIMITER //

-- The intake-form records of a reviewer (p11_uc_IntakeFormRecord_All); samples filter by
-- SampleNo, SampleGroupNo, FunctionTypeNo (0 = any).
--   Checklist (AuditorNo, StageNo): the auditor's released, open cases in that stage.
--   Inventory (AuditorNo, InventoryNo, DateReleased, Mode, ShowBuddy): the released, open cases of
--     the inventory bucket (the stage; 0 = any) and auditor (0 = any); ShowBuddy "Yes" adds the cases of the auditor's team mates;
--     DateReleased, when a date, keeps those released on it; Mode "Unassigned" keeps cases with no auditor.
CREATE PROCEDURE p11_Read_IntakeFormRecord(IN `Option` VARCHAR(20), IN AuditorNo VARCHAR(20), IN StageNo VARCHAR(20),
  IN SampleNo VARCHAR(20), IN SampleGroupNo VARCHAR(20), IN FunctionTypeNo VARCHAR(20), IN DateReleased VARCHAR(30),
  IN `Mode` VARCHAR(30), IN ShowBuddy VARCHAR(10), IN InventoryNo VARCHAR(20))
BEGIN
  DECLARE vUser INT DEFAULT IFNULL(NULLIF(AuditorNo, ''), 0);
  DECLARE vSample INT DEFAULT IFNULL(NULLIF(SampleNo, ''), 0);
  DECLARE vGroup INT DEFAULT IFNULL(NULLIF(SampleGroupNo, ''), 0);
  DECLARE vFunction INT DEFAULT IFNULL(NULLIF(FunctionTypeNo, ''), 0);
  DECLARE vInv INT DEFAULT IFNULL(NULLIF(InventoryNo, ''), 0);
  DECLARE vDate DATE DEFAULT IF(IFNULL(DateReleased, '') REGEXP '^[0-9]{4}-', DATE(DateReleased), NULL);
  SELECT i.UniqueInstanceNo, i.SequenceNo, i.StageNo, i.InventoryNo, i.SampleNo, i.SampleRoutingNo,
         IFNULL(u.UserName, '') AS Auditor, s.SampleTitle, i.AccountNo, i.AccountName, i.TransactionNo,
         IFNULL(p.LookupTitle, '') AS PriorityTitle, i.ReleasedDate
    FROM p11_IntakeForm i
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN sam_User u ON u.UserNo = i.AuditorNo
    LEFT JOIN p11_Codelist p ON p.LookupCategory = 'Priority' AND p.LookupNo = i.PriorityNo
   WHERE i.Deleted = 0 AND i.Released = 1 AND i.ClosedYN = 0
     AND (vSample = 0 OR i.SampleNo = vSample)
     AND (vGroup = 0 OR s.SampleGroupNo = vGroup)
     AND (vFunction = 0 OR s.FunctionTypeNo = vFunction)
     AND ((`Option` = 'Checklist' AND i.AuditorNo = vUser AND i.StageNo = IFNULL(NULLIF(StageNo, ''), 0))
       OR (`Option` = 'Inventory' AND (vInv = 0 OR i.StageNo = vInv)
           AND (vDate IS NULL OR DATE(i.ReleasedDate) = vDate)
           AND (IFNULL(`Mode`, '') <> 'Unassigned' OR i.AuditorNo = 0)
           AND (IFNULL(`Mode`, '') = 'Unassigned' OR vUser = 0 OR i.AuditorNo = vUser
                OR (ShowBuddy = 'Yes' AND i.AuditorNo IN (SELECT m2.UserNo FROM p11_TeamMember m1
                    JOIN p11_TeamMember m2 ON m2.TeamNo = m1.TeamNo AND m2.Deleted = 0
                    WHERE m1.UserNo = vUser AND m1.Deleted = 0)))))
   ORDER BY i.PriorityNo DESC, i.ReleasedDate, i.UniqueInstanceNo;
END //

DELIMITER ;
