USE smart;
DELIMITER //

-- Dynamic intake forms. Select (SampleGroupNo, CurrentStatus): the sample group's forms.
CREATE PROCEDURE p11_Save_DynamicIntakeForm(IN `Option` VARCHAR(20), IN DynamicIntakeFormNo INT,
  IN DynamicIntakeFormTitle VARCHAR(255), IN SampleGroupNo INT, IN CurrentStatus VARCHAR(10), IN Deleted VARCHAR(10), IN UserNo INT)
BEGIN
  IF `Option` = 'Select' THEN
    SELECT f.DynamicIntakeFormNo, f.DynamicIntakeFormTitle, f.SampleGroupNo, f.CurrentStatus
      FROM p11_DynamicIntakeForm f
     WHERE f.Deleted = 0 AND f.SampleGroupNo = SampleGroupNo AND (IFNULL(CurrentStatus, '') = '' OR f.CurrentStatus = CurrentStatus)
     ORDER BY f.DynamicIntakeFormTitle;
  END IF;
END //

DELIMITER ;
