USE smart;
DELIMITER //

-- The SOP titles. Options: Search lists the titles containing SOPTitle (none: all) whose status
-- is Status (1 active, 0 inactive; none: all); Insert adds SOPTitle; Change renames entry UniqueNo
-- and sets its status. UserNo is who made the change.
CREATE PROCEDURE sam20_SOPList(IN `Option` VARCHAR(10), IN UniqueNo INT, IN SOPTitle VARCHAR(500), IN Status INT,
  IN UserNo INT)
BEGIN
  IF `Option` = 'Search' THEN
    SELECT s.UniqueNo, s.SOPTitle, s.Status, CASE s.Status WHEN 1 THEN 'Active' ELSE 'Inactive' END AS StatusText
      FROM sam_SOPList s
     WHERE (IFNULL(SOPTitle, '') = '' OR s.SOPTitle LIKE CONCAT('%', SOPTitle, '%'))
       AND (Status IS NULL OR s.Status = Status)
     ORDER BY s.SOPTitle;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO sam_SOPList (SOPTitle, Status, UserNo, DateModified) VALUES (SOPTitle, IFNULL(Status, 1), UserNo, NOW());
  ELSEIF `Option` = 'Change' THEN
    UPDATE sam_SOPList s SET s.SOPTitle = SOPTitle, s.Status = IFNULL(Status, s.Status), s.UserNo = UserNo, s.DateModified = NOW()
     WHERE s.UniqueNo = UniqueNo;
  END IF;
END //

DELIMITER ;
