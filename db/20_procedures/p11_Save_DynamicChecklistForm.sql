USE smart;
DELIMITER //

-- Dynamic checklist forms. Options: DeletedCount (how many forms are marked deleted); Select
-- (SampleGroupNo, CurrentStatus, Deleted 'True'/'False', none: not deleted): the forms;
-- ReadForm (DynamicChecklistFormNo): one form; Insert / Update.
CREATE PROCEDURE p11_Save_DynamicChecklistForm(IN `Option` VARCHAR(20), IN DynamicChecklistFormNo INT,
  IN DynamicChecklistFormTitle VARCHAR(255), IN SampleGroupNo INT, IN CurrentStatus VARCHAR(10), IN Deleted VARCHAR(10))
BEGIN
  IF `Option` = 'DeletedCount' THEN
    SELECT COUNT(*) FROM p11_DynamicChecklistForm f WHERE f.Deleted = 1;
  ELSEIF `Option` = 'Select' THEN
    SELECT f.DynamicChecklistFormNo, f.DynamicChecklistFormTitle, f.SampleGroupNo, s.LookupTitle AS SampleGroup,
           CAST(f.CurrentStatus AS SIGNED) AS CurrentStatus, CAST(f.Deleted AS SIGNED) AS Deleted
      FROM p11_DynamicChecklistForm f LEFT JOIN p11_Codelist s ON s.LookupCategory = 'Sample Group' AND s.LookupNo = f.SampleGroupNo
     WHERE (IFNULL(SampleGroupNo, 0) = 0 OR f.SampleGroupNo = SampleGroupNo)
       AND (IFNULL(CurrentStatus, '') = '' OR f.CurrentStatus = CurrentStatus)
       AND f.Deleted = (IFNULL(Deleted, '') IN ('True', '1'))
     ORDER BY f.DynamicChecklistFormTitle;
  ELSEIF `Option` = 'ReadForm' THEN
    SELECT f.DynamicChecklistFormNo, f.DynamicChecklistFormTitle, f.SampleGroupNo, s.LookupTitle AS SampleGroup,
           CAST(f.CurrentStatus AS SIGNED) AS CurrentStatus, CAST(f.Deleted AS SIGNED) AS Deleted
      FROM p11_DynamicChecklistForm f LEFT JOIN p11_Codelist s ON s.LookupCategory = 'Sample Group' AND s.LookupNo = f.SampleGroupNo
     WHERE f.DynamicChecklistFormNo = DynamicChecklistFormNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_DynamicChecklistForm (DynamicChecklistFormTitle, SampleGroupNo, CurrentStatus)
    VALUES (DynamicChecklistFormTitle, SampleGroupNo, IFNULL(CurrentStatus, 1));
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_DynamicChecklistForm f SET f.DynamicChecklistFormTitle = DynamicChecklistFormTitle,
           f.SampleGroupNo = IFNULL(SampleGroupNo, f.SampleGroupNo), f.CurrentStatus = IFNULL(CurrentStatus, f.CurrentStatus),
           f.Deleted = IF(Deleted IS NULL, f.Deleted, Deleted IN ('True', '1'))
     WHERE f.DynamicChecklistFormNo = DynamicChecklistFormNo;
  END IF;
END //

DELIMITER ;
