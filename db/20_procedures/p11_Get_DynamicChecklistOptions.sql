USE smart;
DELIMITER //

-- Option SelectedOptions: the options (ChecklistOptionNo) saved for a checklist field of a
-- dynamic checklist form.
CREATE PROCEDURE p11_Get_DynamicChecklistOptions(IN `Option` VARCHAR(30), IN DynamicChecklistFormNo INT,
  IN ChecklistFieldNo INT)
BEGIN
  IF `Option` = 'SelectedOptions' THEN
    SELECT o.ChecklistOptionNo, o.IsDefault
      FROM p11_DynamicChecklistOptions o JOIN p11_DynamicChecklistFields f ON f.DynamicChecklistFieldNo = o.DynamicChecklistFieldNo
     WHERE f.DynamicChecklistFormNo = DynamicChecklistFormNo AND f.ChecklistFieldNo = ChecklistFieldNo;
  END IF;
END //

DELIMITER ;
