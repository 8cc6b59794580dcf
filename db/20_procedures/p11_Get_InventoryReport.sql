USE smart;
DELIMITER //

-- The inventory report of p11_InventoryGridView: released cases counted per day (ReportOptionNo 1:
-- release day, 2: creation day; DateKey yyyy-mm-dd) and inventory bucket (columns named by the
-- bucket: the case's stage, as p11_Get_SystemValue's InventoryNo), days FromMonth..ToMonth (M/d/yyyy). Sample filters: 0/empty = all.
CREATE PROCEDURE p11_Get_InventoryReport(IN FromMonth VARCHAR(30), IN ToMonth VARCHAR(30), IN ReportOptionNo VARCHAR(5),
  IN SampleNo VARCHAR(20), IN SampleGroupNo VARCHAR(20), IN FunctionTypeNo VARCHAR(20), IN OpenClose VARCHAR(5))
BEGIN
  DECLARE vFrom DATE DEFAULT STR_TO_DATE(FromMonth, '%c/%e/%Y');
  DECLARE vTo DATE DEFAULT STR_TO_DATE(ToMonth, '%c/%e/%Y');
  SELECT d.DateKey,
         SUM(d.Inv = 1) AS `1`, SUM(d.Inv = 2) AS `2`, SUM(d.Inv = 3) AS `3`, SUM(d.Inv = 8) AS `8`,
         SUM(d.Inv = 4) AS `4`, SUM(d.Inv = 5) AS `5`, SUM(d.Inv = 6) AS `6`, SUM(d.Inv = 7) AS `7`,
         SUM(d.Inv = 9) AS `9`, SUM(d.Inv = 30) AS `30`, SUM(d.Inv = 10) AS `10`, SUM(d.Inv = 11) AS `11`,
         SUM(d.Inv = 12) AS `12`, SUM(d.Inv = 20) AS `20`
    FROM (SELECT DATE_FORMAT(IF(IFNULL(ReportOptionNo, '1') = '2', DATE(i.CreatedDate), DATE(i.ReleasedDate)), '%Y-%m-%d') AS DateKey,
                 i.StageNo AS Inv
            FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
           WHERE i.Deleted = 0 AND i.Released = 1
             AND IF(IFNULL(ReportOptionNo, '1') = '2', DATE(i.CreatedDate), DATE(i.ReleasedDate)) BETWEEN vFrom AND vTo
             AND (IFNULL(NULLIF(SampleNo, ''), '0') = '0' OR i.SampleNo = SampleNo)
             AND (IFNULL(NULLIF(SampleGroupNo, ''), '0') = '0' OR s.SampleGroupNo = SampleGroupNo)
             AND (IFNULL(NULLIF(FunctionTypeNo, ''), '0') = '0' OR s.FunctionTypeNo = FunctionTypeNo)) d
   GROUP BY d.DateKey
   ORDER BY d.DateKey;
END //

DELIMITER ;
