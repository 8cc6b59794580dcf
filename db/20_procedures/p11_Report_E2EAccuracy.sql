USE smart;
DELIMITER //

-- End-to-end accuracy of the closed cases of Year for the sample SampleNo ("0"/empty = every
-- sample of SampleGroupNo and FunctionTypeNo, 0 = any), the platform named Platform (one of PlatformList;
-- ("-- Show All Platform List --" = all) and, with Active "1", active samples only. Options:
--   ShowResultsBySampleAndPlatform (and any other): with ShowMonthly "1" one row per sample, platform and month;
--     otherwise one row per sample and platform for the year to date. ToMonth ('MM/YYYY') is the
--     (last) month a row covers.
--   ShowResultsByAccount (+ Month 'MM'): the cases behind a row: of that month (ShowMonthly "1")
--     or of the year up to that month.
CREATE PROCEDURE p11_Report_E2EAccuracy(IN `Option` VARCHAR(40), IN SampleGroupNo VARCHAR(20), IN FunctionTypeNo VARCHAR(20),
  IN SampleNo VARCHAR(20), IN Platform VARCHAR(100), IN `Year` VARCHAR(10), IN ShowMonthly VARCHAR(10), IN Active VARCHAR(10),
  IN `Month` VARCHAR(10))
BEGIN
  DECLARE vYear INT DEFAULT IFNULL(NULLIF(`Year`, ''), 0);
  DECLARE vMonthly INT DEFAULT IFNULL(ShowMonthly, '') = '1';
  DROP TEMPORARY TABLE IF EXISTS tmp_E2E;
  CREATE TEMPORARY TABLE tmp_E2E AS
    SELECT i.UniqueInstanceNo, i.SampleNo, s.SampleTitle, IFNULL(i.PlatformList, '') AS Platform, i.AccountNo, i.AccountName,
           i.DateClosed, MONTH(i.DateClosed) AS M, i.Accurate
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
     WHERE i.Deleted = 0 AND i.DateClosed IS NOT NULL AND YEAR(i.DateClosed) = vYear
       AND (IFNULL(NULLIF(SampleNo, ''), '0') = '0' OR i.SampleNo = SampleNo)
       AND (IFNULL(NULLIF(SampleGroupNo, ''), '0') = '0' OR s.SampleGroupNo = SampleGroupNo)
       AND (IFNULL(NULLIF(FunctionTypeNo, ''), '0') = '0' OR s.FunctionTypeNo = FunctionTypeNo)
       AND (IFNULL(Platform, '') IN ('', '-- Show All Platform List --') OR FIND_IN_SET(Platform, REPLACE(i.PlatformList, ', ', ',')) > 0)
       AND (IFNULL(Active, '') <> '1' OR s.CurrentStatus = 1);
  IF `Option` = 'ShowResultsByAccount' THEN
    SELECT t.UniqueInstanceNo AS `Instance`, t.SampleTitle AS `Sample`, t.Platform AS `Platform`, t.AccountNo AS `Account`,
           t.AccountName AS `Account Name`, DATE_FORMAT(t.DateClosed, '%m/%d/%Y') AS `Closed`,
           IF(t.Accurate = 1, 'Yes', 'No') AS `Accurate`
      FROM tmp_E2E t
     WHERE IF(vMonthly, t.M = CAST(`Month` AS INT), t.M <= CAST(`Month` AS INT))
     ORDER BY t.DateClosed, t.UniqueInstanceNo;
  ELSE
    SELECT t.SampleTitle AS `Sample`, t.Platform AS `Platform`,
           CONCAT(LPAD(IF(vMonthly, t.M, MAX(t.M)), 2, '0'), '/', vYear) AS ToMonth,
           COUNT(*) AS `Reviewed`, SUM(t.Accurate = 1) AS `Accurate`,
           CONCAT(FORMAT(100 * SUM(t.Accurate = 1) / COUNT(*), 2), ' %') AS `Accuracy`
      FROM tmp_E2E t
     GROUP BY t.SampleNo, t.SampleTitle, t.Platform, IF(vMonthly, t.M, 0)
     ORDER BY t.SampleTitle, t.Platform, ToMonth;
  END IF;
  DROP TEMPORARY TABLE tmp_E2E;
END //

DELIMITER ;
