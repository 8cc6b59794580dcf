USE smart;
DELIMITER //

-- The number of deleted samples in a group (0 = all groups).
CREATE PROCEDURE sam7_DeletedSampleCount(IN OptionNo INT, IN SampleGroupNo INT)
BEGIN
  SELECT COUNT(*) AS DeletedCount FROM sam_Sample s
   WHERE s.Deleted = 1 AND (IFNULL(SampleGroupNo, 0) = 0 OR s.SampleGroupNo = SampleGroupNo);
END //

DELIMITER ;
