USE smart;
DELIMITER //

-- ScheduleCloseDateRange.aspx, each time a range's form is bound: lists every day of range
-- UniqueNo as a close date (sam_ScheduleCloseDate), which the sample-date calendar skips.
CREATE PROCEDURE sam6_AddHoliday(IN UniqueNo VARCHAR(20))
BEGIN
  DECLARE vNo INT DEFAULT NULLIF(TRIM(UniqueNo), '');
  DECLARE vDay, vTo DATE;
  SELECT r.FromDate, r.ToDate INTO vDay, vTo FROM sam_ScheduleCloseDateRange r WHERE r.UniqueNo = vNo;
  DELETE FROM sam_ScheduleCloseDate WHERE sam_ScheduleCloseDate.UniqueNo = vNo;
  WHILE vDay <= vTo DO
    INSERT INTO sam_ScheduleCloseDate (CloseDate, UniqueNo) VALUES (vDay, vNo);
    SET vDay = vDay + INTERVAL 1 DAY;
  END WHILE;
END //

DELIMITER ;
