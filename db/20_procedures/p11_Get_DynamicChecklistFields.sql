USE smart;
DELIMITER //

-- The checklist-selection fields of a sample's dynamic checklist form (p11_QR_Review): their titles
-- ("Dynamic Checklist Field" code-list rows), labels, level and whether editable and required.
CREATE PROCEDURE p11_Get_DynamicChecklistFields(IN SampleNo INT)
BEGIN
  SELECT c.LookupTitle, IFNULL(f.ChecklistLabel, '') AS ChecklistLabel, f.ChecklistLevel,
         IF(IFNULL(f.IsEditable, '1') IN ('1', 'True', 'Yes'), '1', '0') AS IsEditable,
         IF(IFNULL(f.IsRequired, '0') IN ('1', 'True', 'Yes'), '1', '0') AS IsRequired
    FROM p11_Sample s
    JOIN p11_DynamicChecklistFields f ON f.DynamicChecklistFormNo = s.DynamicChecklistFormNo
    JOIN p11_Codelist c ON c.LookupCategory = 'Dynamic Checklist Field' AND c.LookupNo = f.ChecklistFieldNo
   WHERE s.SampleNo = SampleNo AND s.DynamicChecklistFormNo <> 0;
END //

DELIMITER ;
