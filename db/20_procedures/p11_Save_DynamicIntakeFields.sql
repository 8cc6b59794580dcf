USE smart;
DELIMITER //

-- The fields of a dynamic intake form (p11_Setup_IntakeForm.aspx).
--   SelectedField (DynamicIntakeFormNo, IntakeFieldNo): the field's saved settings, if any.
--   Insert (the settings): saves the field (replacing an earlier save and its options) and returns
--     its DynamicIntakeFieldNo.
--   Delete (DynamicIntakeFormNo, IntakeFieldNo): the field is no longer on the form.
CREATE PROCEDURE p11_Save_DynamicIntakeFields(IN `Option` VARCHAR(20), IN DynamicIntakeFormNo INT, IN IntakeFieldNo INT,
  IN Alias VARCHAR(255), IN IsRequired VARCHAR(10), IN IsEditable VARCHAR(10), IN MinimumValue VARCHAR(10),
  IN IsPrePopulated VARCHAR(10), IN IsDefault VARCHAR(10), IN PreSelected VARCHAR(10), IN IsHidden VARCHAR(10))
BEGIN
  IF `Option` = 'SelectedField' THEN
    SELECT d.DynamicIntakeFieldNo, d.Alias, d.IsRequired, d.IsEditable, d.MinimumValue, d.IsPrePopulated, d.IsDefault,
           d.PreSelected, d.IsHidden
      FROM p11_DynamicIntakeFields d
     WHERE d.DynamicIntakeFormNo = DynamicIntakeFormNo AND d.IntakeFieldNo = IntakeFieldNo AND d.Deleted = 0;
  ELSEIF `Option` IN ('Insert', 'Delete') THEN
    UPDATE p11_DynamicIntakeOptions o JOIN p11_DynamicIntakeFields d ON d.DynamicIntakeFieldNo = o.DynamicIntakeFieldNo
       SET o.Deleted = 1
     WHERE d.DynamicIntakeFormNo = DynamicIntakeFormNo AND d.IntakeFieldNo = IntakeFieldNo;
    UPDATE p11_DynamicIntakeFields d SET d.Deleted = 1
     WHERE d.DynamicIntakeFormNo = DynamicIntakeFormNo AND d.IntakeFieldNo = IntakeFieldNo;
    IF `Option` = 'Insert' THEN
      INSERT INTO p11_DynamicIntakeFields (DynamicIntakeFormNo, IntakeFieldNo, Alias, IsRequired, IsEditable, MinimumValue,
        IsPrePopulated, IsDefault, PreSelected, IsHidden)
      VALUES (DynamicIntakeFormNo, IntakeFieldNo, NULLIF(Alias, ''), IFNULL(NULLIF(IsRequired, ''), 0), IFNULL(NULLIF(IsEditable, ''), 1),
        NULLIF(MinimumValue, ''), IFNULL(NULLIF(IsPrePopulated, ''), 0), IFNULL(NULLIF(IsDefault, ''), 0),
        IFNULL(NULLIF(PreSelected, ''), 0), NULLIF(IsHidden, ''));
      SELECT LAST_INSERT_ID();
    END IF;
  END IF;
END //

DELIMITER ;
