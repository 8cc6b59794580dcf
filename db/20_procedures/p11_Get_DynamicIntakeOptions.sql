USE smart;
DELIMITER //

-- SelectedOptions (DynamicIntakeFormNo, IntakeFieldNo): the option numbers ticked for that field
-- of that form (IntakeOptionNo, IsDefault).
CREATE PROCEDURE p11_Get_DynamicIntakeOptions(IN `Option` VARCHAR(20), IN Category VARCHAR(100), IN SampleNo VARCHAR(20),
  IN DynamicIntakeFormNo VARCHAR(20), IN IntakeFieldNo VARCHAR(20))
BEGIN
  IF `Option` = 'SelectedOptions' THEN
    SELECT o.IntakeOptionNo, o.IsDefault
      FROM p11_DynamicIntakeFields d JOIN p11_DynamicIntakeOptions o ON o.DynamicIntakeFieldNo = d.DynamicIntakeFieldNo AND o.Deleted = 0
     WHERE d.DynamicIntakeFormNo = DynamicIntakeFormNo AND d.IntakeFieldNo = IntakeFieldNo AND d.Deleted = 0;
  END IF;
END //

DELIMITER ;
