USE smart;
DELIMITER //

-- A sample's week table (WeekTable.aspx, SampleWeekTable.aspx). Options: List all weeks; Detail
-- one week; Update / Insert a week.
CREATE PROCEDURE sam6_SampleWeekTable(IN `Option` VARCHAR(20), IN UniqueNo INT, IN SampleNo INT, IN WeekNo INT,
  IN StartDate DATE, IN EndDate DATE, IN SampleSize INT)
BEGIN
  IF `Option` IN ('List', 'Detail') THEN
    SELECT w.UniqueNo, w.SampleNo, s.SampleName, w.WeekNo, w.StartDate, w.EndDate, w.SampleSize
      FROM sam_SampleWeekTable w LEFT JOIN p13_Sample s ON s.SampleNo = w.SampleNo
     WHERE `Option` = 'List' OR w.UniqueNo = UniqueNo
     ORDER BY w.SampleNo, w.StartDate, w.UniqueNo;
  ELSEIF `Option` = 'Update' THEN
    UPDATE sam_SampleWeekTable w SET w.SampleNo = IFNULL(SampleNo, w.SampleNo), w.WeekNo = IFNULL(WeekNo, w.WeekNo),
           w.StartDate = StartDate, w.EndDate = EndDate, w.SampleSize = IFNULL(SampleSize, 0)
     WHERE w.UniqueNo = UniqueNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO sam_SampleWeekTable (SampleNo, WeekNo, StartDate, EndDate, SampleSize)
    VALUES (SampleNo, IFNULL(WeekNo, 0), StartDate, EndDate, IFNULL(SampleSize, 0));
  END IF;
END //

DELIMITER ;
