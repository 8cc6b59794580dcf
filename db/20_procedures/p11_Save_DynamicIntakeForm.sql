USE smart;
DELIMITER //

-- Dynamic intake forms (p11_Setup_IntakeForm.aspx; p11_Setup_Sample.aspx lists them).
--   DeletedCount: how many forms are deleted.
--   Select (SampleGroupNo, CurrentStatus, Deleted): the sample group's forms; Deleted ticked lists
--     the deleted ones, else CurrentStatus (empty: any).
--   SelectDV (DynamicIntakeFormNo) / Insert (SampleGroupNo, DynamicIntakeFormTitle, CurrentStatus,
--     Comments) / Update (DynamicIntakeFormNo, ..., Deleted).
CREATE PROCEDURE p11_Save_DynamicIntakeForm(IN `Option` VARCHAR(20), IN DynamicIntakeFormNo INT,
  IN DynamicIntakeFormTitle VARCHAR(255), IN SampleGroupNo INT, IN CurrentStatus VARCHAR(10), IN Deleted VARCHAR(10),
  IN UserNo INT, IN Comments VARCHAR(2000))
BEGIN
  DECLARE vDeleted INT DEFAULT IF(Deleted IN ('1', 'True', 'true'), 1, 0);
  IF `Option` = 'DeletedCount' THEN
    SELECT COUNT(*) FROM p11_DynamicIntakeForm f WHERE f.Deleted = 1;
  ELSEIF `Option` = 'Select' THEN
    SELECT f.DynamicIntakeFormNo, f.DynamicIntakeFormTitle, f.SampleGroupNo, f.CurrentStatus
      FROM p11_DynamicIntakeForm f
     WHERE f.SampleGroupNo = SampleGroupNo AND f.Deleted = vDeleted
       AND (vDeleted = 1 OR IFNULL(CurrentStatus, '') = '' OR f.CurrentStatus = CurrentStatus)
     ORDER BY f.DynamicIntakeFormTitle;
  ELSEIF `Option` = 'SelectDV' THEN
    SELECT f.DynamicIntakeFormNo, f.DynamicIntakeFormTitle, f.SampleGroupNo, g.LookupTitle AS SampleGroup,
           CAST(f.CurrentStatus AS SIGNED) AS CurrentStatus, IF(f.CurrentStatus = 1, 'Active', 'Inactive') AS Status,
           f.Comments, f.Deleted
      FROM p11_DynamicIntakeForm f
      LEFT JOIN p11_Codelist g ON g.LookupCategory = 'Sample Group' AND g.LookupNo = f.SampleGroupNo
     WHERE f.DynamicIntakeFormNo = DynamicIntakeFormNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_DynamicIntakeForm (DynamicIntakeFormTitle, SampleGroupNo, Comments, CurrentStatus, UpdatedBy, UpdatedDate)
    VALUES (DynamicIntakeFormTitle, SampleGroupNo, Comments, IF(IFNULL(CurrentStatus, '1') IN ('1', 'True', 'true', ''), 1, 0), UserNo, NOW());
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_DynamicIntakeForm f SET f.DynamicIntakeFormTitle = DynamicIntakeFormTitle, f.SampleGroupNo = SampleGroupNo,
      f.Comments = Comments, f.CurrentStatus = IF(CurrentStatus IN ('1', 'True', 'true'), 1, 0), f.Deleted = vDeleted,
      f.UpdatedBy = UserNo, f.UpdatedDate = NOW()
     WHERE f.DynamicIntakeFormNo = DynamicIntakeFormNo;
  END IF;
END //

DELIMITER ;
