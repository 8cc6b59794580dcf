USE smart;
DELIMITER //

-- ReallocationAdjustment.aspx. ReallocatedActionNo: 1 reallocation, 2 adjusted (with a sample
-- size), 3 retro feed. Options: List the schedules of this month on; Insert (a sample size that is not a number is stored as none); Delete; Months with
-- schedules (history list); CalendarMonths, this month on; History of ReportMonth; Detail of schedule UniqueNo; Samples of a
-- sample group; Strata, the strata range of SampleNo.
CREATE PROCEDURE sam6_ReallocationSchedule(IN `Option` VARCHAR(20), IN UniqueNo INT, IN ReallocatedActionNo VARCHAR(20),
  IN SampleGroupNo VARCHAR(20), IN ScheduleTime VARCHAR(20), IN SampleNo VARCHAR(20), IN ReportMonth VARCHAR(30),
  IN SampleSize VARCHAR(20))
BEGIN
  DECLARE vMonth DATE;
  DECLARE vSize INT;
  SET vMonth = CASE WHEN ReportMonth REGEXP '^[0-9]{4}-[0-9]{2}' THEN STR_TO_DATE(CONCAT(LEFT(ReportMonth, 7), '-01'), '%Y-%m-%d')
                    WHEN ReportMonth REGEXP '^[0-9]{1,2}/[0-9]{1,2}/[0-9]{4}$' THEN DATE_FORMAT(STR_TO_DATE(ReportMonth, '%m/%d/%Y'), '%Y-%m-01') END;
  IF `Option` IN ('List', 'History', 'Detail') THEN
    SELECT r.UniqueNo, DATE_FORMAT(r.ReportMonth, '%Y-%m') AS ReportMonth, g.LookupTitle AS SampleGroup, r.SampleNo,
           s.SampleName, t.LookupTitle AS ScheduleTime, r.ReallocatedActionNo,
           CASE r.ReallocatedActionNo WHEN 1 THEN 'Reallocation' WHEN 2 THEN 'Adjusted' WHEN 3 THEN 'Retro Feed' END AS ActionTitle,
           r.SampleSize, r.CreatedDate
      FROM sam_ReallocationSchedule r
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = r.SampleGroupNo
      LEFT JOIN sam_System_CodeList t ON t.LookUpNo = r.ScheduleTime
      LEFT JOIN p13_Sample s ON s.SampleNo = r.SampleNo
     WHERE (`Option` = 'List' AND r.ReportMonth >= DATE_FORMAT(CURDATE(), '%Y-%m-01'))
        OR (`Option` = 'History' AND r.ReportMonth = vMonth)
        OR (`Option` = 'Detail' AND r.UniqueNo = UniqueNo)
     ORDER BY r.ReportMonth, r.UniqueNo;
  ELSEIF `Option` = 'Insert' THEN
    SET vSize = IF(TRIM(SampleSize) REGEXP '^[0-9]+$', CAST(TRIM(SampleSize) AS SIGNED), NULL);
    INSERT INTO sam_ReallocationSchedule (ReallocatedActionNo, SampleGroupNo, ScheduleTime, SampleNo, ReportMonth, SampleSize)
    VALUES (IFNULL(NULLIF(ReallocatedActionNo, ''), 2), IFNULL(NULLIF(SampleGroupNo, ''), 0), IFNULL(NULLIF(ScheduleTime, ''), 0),
            IFNULL(NULLIF(SampleNo, ''), 0), vMonth, vSize);
  ELSEIF `Option` = 'Delete' THEN
    DELETE FROM sam_ReallocationSchedule WHERE sam_ReallocationSchedule.UniqueNo = UniqueNo;
  ELSEIF `Option` = 'Months' THEN
    SELECT DISTINCT DATE_FORMAT(r.ReportMonth, '%Y-%m') AS LookupTitle, DATE_FORMAT(r.ReportMonth, '%Y-%m-01') AS LookupNo
      FROM sam_ReallocationSchedule r ORDER BY LookupNo DESC;
  ELSEIF `Option` = 'CalendarMonths' THEN
    SELECT DISTINCT DATE_FORMAT(d.ReportMonth, '%Y-%m') AS LookupTitle, DATE_FORMAT(d.ReportMonth, '%Y-%m-01') AS LookupNo
      FROM p13_SampleDate d WHERE d.ReportMonth >= DATE_FORMAT(CURDATE(), '%Y-%m-01') ORDER BY LookupNo;
  ELSEIF `Option` = 'Samples' THEN
    SELECT s.SampleNo, CONCAT(s.SampleNo, ' - ', s.SampleName) AS SampleName
      FROM p13_Sample s WHERE s.Status = 1 AND s.SampleGroupNo = SampleGroupNo ORDER BY s.SampleNo;
  ELSEIF `Option` = 'Strata' THEN
    SELECT s.MinStrataNo, s.MaxStrataNo FROM p13_Sample s WHERE s.SampleNo = SampleNo;
  END IF;
END //

DELIMITER ;
