USE smart;
DELIMITER //

-- Select (SampleNo): the dynamic intake form of the sample.
CREATE PROCEDURE p11_Get_DynamicIntakeForm(IN `Option` VARCHAR(20), IN SampleNo VARCHAR(20))
BEGIN
  SELECT f.DynamicIntakeFormNo, f.DynamicIntakeFormTitle, f.SampleGroupNo, IFNULL(f.Comments, '') AS Comments
    FROM p11_Sample s JOIN p11_DynamicIntakeForm f ON f.DynamicIntakeFormNo = s.DynamicIntakeFormNo
   WHERE s.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0) AND f.Deleted = 0;
END //

DELIMITER ;
