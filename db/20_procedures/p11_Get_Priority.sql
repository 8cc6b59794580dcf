USE smart;
DELIMITER //

-- Priority counters. AuditorLevel (UserNo, ShowBuddy, SampleNo, SampleGroupNo, FunctionTypeNo): the
-- QR recheck cases (stage 7) of the auditor (ShowBuddy 1: of everyone) counted by PriorityNo: columns
-- "1", "2", "4", "5", SensitiveAccount (3) and GSPRestricted (4). BOLevel (p11_BO_Review): the
-- released cases in the BO review stages (4-6) per priority (1, 2; 3 = SensitiveAccount,
-- 4 = GSPRestricted). Sample filters: 0 = all.
CREATE PROCEDURE p11_Get_Priority(IN `Option` VARCHAR(20), IN UserNo VARCHAR(20), IN ShowBuddy VARCHAR(5),
  IN SampleNo VARCHAR(20), IN SampleGroupNo VARCHAR(20), IN FunctionTypeNo VARCHAR(20))
BEGIN
  IF `Option` = 'AuditorLevel' THEN
    SELECT IFNULL(SUM(i.PriorityNo = 1), 0) AS `1`, IFNULL(SUM(i.PriorityNo = 2), 0) AS `2`,
           IFNULL(SUM(i.PriorityNo = 4), 0) AS `4`, IFNULL(SUM(i.PriorityNo = 5), 0) AS `5`,
           IFNULL(SUM(i.PriorityNo = 3), 0) AS SensitiveAccount, IFNULL(SUM(i.PriorityNo = 4), 0) AS GSPRestricted
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
     WHERE i.Deleted = 0 AND i.Released = 1 AND i.StageNo = 7
       AND (IFNULL(ShowBuddy, '0') = '1' OR i.AuditorNo = UserNo)
       AND (IFNULL(NULLIF(SampleNo, ''), '0') = '0' OR i.SampleNo = SampleNo)
       AND (IFNULL(NULLIF(SampleGroupNo, ''), '0') = '0' OR s.SampleGroupNo = SampleGroupNo)
       AND (IFNULL(NULLIF(FunctionTypeNo, ''), '0') = '0' OR s.FunctionTypeNo = FunctionTypeNo);
  ELSE
    SELECT IFNULL(SUM(i.PriorityNo = 1), 0) AS `1`, IFNULL(SUM(i.PriorityNo = 2), 0) AS `2`,
           IFNULL(SUM(i.PriorityNo = 3), 0) AS SensitiveAccount, IFNULL(SUM(i.PriorityNo = 4), 0) AS GSPRestricted
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
     WHERE i.Deleted = 0 AND i.Released = 1 AND i.StageNo IN (4, 5, 6)
       AND (IFNULL(NULLIF(SampleNo, ''), '0') = '0' OR i.SampleNo = SampleNo)
       AND (IFNULL(NULLIF(SampleGroupNo, ''), '0') = '0' OR s.SampleGroupNo = SampleGroupNo)
       AND (IFNULL(NULLIF(FunctionTypeNo, ''), '0') = '0' OR s.FunctionTypeNo = FunctionTypeNo);
  END IF;
END //

DELIMITER ;
