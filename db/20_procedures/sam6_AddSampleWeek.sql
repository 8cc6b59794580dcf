USE smart;
DELIMITER //

-- SampleWeekTable.aspx, once a week is added: numbers the weeks of the sample of week
-- UniqueNo 1, 2, ... in the order of their start dates. No week (empty UniqueNo): nothing.
CREATE PROCEDURE sam6_AddSampleWeek(IN UniqueNo VARCHAR(20))
BEGIN
  DECLARE vSample INT;
  SELECT w.SampleNo INTO vSample FROM sam_SampleWeekTable w WHERE w.UniqueNo = NULLIF(TRIM(UniqueNo), '') LIMIT 1;
  IF vSample IS NOT NULL THEN
    SET @n := 0;
    UPDATE sam_SampleWeekTable w SET w.WeekNo = (@n := @n + 1)
     WHERE w.SampleNo = vSample ORDER BY w.StartDate, w.UniqueNo;
  END IF;
END //

DELIMITER ;
