USE smart;
DELIMITER //

-- Schedule close-date ranges (holidays), ScheduleCloseDateRange.aspx. Options: List, Detail,
-- Insert, Update, Delete (with the range's close dates).
CREATE PROCEDURE sam6_ScheduleCloseDateRange(IN `Option` VARCHAR(20), IN UniqueNo INT, IN Description VARCHAR(150),
  IN FromDate DATE, IN ToDate DATE)
BEGIN
  IF `Option` IN ('List', 'Detail') THEN
    SELECT r.UniqueNo, r.Description, r.FromDate, r.ToDate, DATEDIFF(r.ToDate, r.FromDate) + 1 AS Days
      FROM sam_ScheduleCloseDateRange r
     WHERE `Option` = 'List' OR r.UniqueNo = UniqueNo
     ORDER BY r.FromDate DESC, r.UniqueNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO sam_ScheduleCloseDateRange (Description, FromDate, ToDate) VALUES (Description, FromDate, ToDate);
  ELSEIF `Option` = 'Update' THEN
    UPDATE sam_ScheduleCloseDateRange r SET r.Description = Description, r.FromDate = FromDate, r.ToDate = ToDate
     WHERE r.UniqueNo = UniqueNo;
  ELSEIF `Option` = 'Delete' THEN
    DELETE FROM sam_ScheduleCloseDate WHERE sam_ScheduleCloseDate.UniqueNo = UniqueNo;
    DELETE FROM sam_ScheduleCloseDateRange WHERE sam_ScheduleCloseDateRange.UniqueNo = UniqueNo;
  END IF;
END //

DELIMITER ;
