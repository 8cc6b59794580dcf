USE smart;
DELIMITER //

-- The options (LookUpNo, LookupTitle, IsDefault) ticked for the field named Category in the
-- sample's dynamic intake form. SelectedOptions (DynamicIntakeFormNo, IntakeFieldNo): the option
-- numbers ticked for that field of that form.
CREATE PROCEDURE p11_Get_DynamicIntakeOptions(IN `Option` VARCHAR(20), IN Category VARCHAR(100), IN SampleNo VARCHAR(20),
  IN DynamicIntakeFormNo VARCHAR(20), IN IntakeFieldNo VARCHAR(20))
BEGIN
  IF `Option` = 'SelectedOptions' THEN
    SELECT o.IntakeOptionNo, o.IsDefault
      FROM p11_DynamicIntakeFields d JOIN p11_DynamicIntakeOptions o ON o.DynamicIntakeFieldNo = d.DynamicIntakeFieldNo AND o.Deleted = 0
     WHERE d.DynamicIntakeFormNo = DynamicIntakeFormNo AND d.IntakeFieldNo = IntakeFieldNo AND d.Deleted = 0;
  ELSE
    SELECT o.IntakeOptionNo AS LookUpNo, c.LookupTitle, IF(o.IsDefault = 1, 1, 0) AS IsDefault
      FROM p11_Sample s
      JOIN p11_DynamicIntakeFields d ON d.DynamicIntakeFormNo = s.DynamicIntakeFormNo AND d.Deleted = 0
      JOIN p11_Codelist f ON f.LookupCategory = 'Intake Field' AND f.LookupNo = d.IntakeFieldNo AND f.LookupTitle = Category
      JOIN p11_DynamicIntakeOptions o ON o.DynamicIntakeFieldNo = d.DynamicIntakeFieldNo AND o.Deleted = 0
      JOIN p11_Codelist c ON c.LookupCategory = Category AND c.LookupNo = o.IntakeOptionNo
     WHERE s.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0)
     ORDER BY c.SortOrder, c.LookupNo;
  END IF;
END //

DELIMITER ;
