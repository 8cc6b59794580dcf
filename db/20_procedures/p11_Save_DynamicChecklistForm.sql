USE smart;
DELIMITER //

-- Option Select: the dynamic checklist forms of a sample group (CurrentStatus empty: all).
-- Issue 17 defines the other options.
CREATE PROCEDURE p11_Save_DynamicChecklistForm(IN `Option` VARCHAR(20), IN DynamicChecklistFormNo INT,
  IN DynamicChecklistFormTitle VARCHAR(255), IN SampleGroupNo INT, IN CurrentStatus VARCHAR(10), IN Deleted VARCHAR(10))
BEGIN
  IF `Option` = 'Select' THEN
    SELECT f.DynamicChecklistFormNo, f.DynamicChecklistFormTitle, f.SampleGroupNo, f.CurrentStatus
      FROM p11_DynamicChecklistForm f
     WHERE f.Deleted = 0 AND f.SampleGroupNo = SampleGroupNo AND (IFNULL(CurrentStatus, '') = '' OR f.CurrentStatus = CurrentStatus)
     ORDER BY f.DynamicChecklistFormTitle;
  END IF;
END //

DELIMITER ;
