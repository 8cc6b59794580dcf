USE smart;
DELIMITER //

-- Samples. Transaction S: one sample's profile (uc_profileSample), its columns shown as they come.
CREATE PROCEDURE sam7_Sample_Transaction(IN `Transaction` VARCHAR(10), IN SampleNo INT)
BEGIN
  IF `Transaction` = 'S' THEN
    SELECT s.SampleNo AS `Sample No`, s.SampleName AS `Sample`, IF(s.Status = 1, 'Active', 'Inactive') AS `Status`
      FROM sam_Sample s WHERE s.SampleNo = SampleNo;
  END IF;
END //

DELIMITER ;
