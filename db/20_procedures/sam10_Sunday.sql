USE smart;
DELIMITER //

-- advocateschedule.aspx: the Sunday that ends the week starting on Today (M/d/yyyy), as text.
CREATE PROCEDURE sam10_Sunday(IN Today VARCHAR(30))
BEGIN
  SELECT DATE_FORMAT(STR_TO_DATE(SUBSTRING_INDEX(TRIM(Today), ' ', 1), '%m/%d/%Y') + INTERVAL 6 DAY, '%m/%d/%Y') AS Sunday;
END //

DELIMITER ;
