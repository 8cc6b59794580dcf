USE smart;
DELIMITER //

-- The checklist fields (code list 'Dynamic Checklist Field') a dynamic checklist form shows at a
-- level (1 primary, 2 secondary). Options: SelectedFields (the saved row of ChecklistFieldNo at
-- ChecklistLevel); Insert (replaces that row and its options, returns the new
-- DynamicChecklistFieldNo); Delete (removes it and its options).
CREATE PROCEDURE p11_Save_DynamicChecklistFields(IN `Option` VARCHAR(20), IN DynamicChecklistFormNo INT,
  IN ChecklistFieldNo INT, IN ChecklistLevel INT, IN ChecklistLabel VARCHAR(255), IN IsRequired VARCHAR(10),
  IN IsDefault VARCHAR(10), IN IsEditable VARCHAR(10), IN Preselected VARCHAR(10))
BEGIN
  IF `Option` = 'SelectedFields' THEN
    SELECT f.DynamicChecklistFieldNo, IFNULL(f.ChecklistLabel, '') AS ChecklistLabel, IFNULL(f.Preselected, '') AS Preselected,
           IFNULL(f.IsRequired, '') AS IsRequired, IFNULL(f.IsDefault, '9999') AS IsDefault, IFNULL(f.IsEditable, '') AS IsEditable
      FROM p11_DynamicChecklistFields f
     WHERE f.DynamicChecklistFormNo = DynamicChecklistFormNo AND f.ChecklistFieldNo = ChecklistFieldNo
       AND f.ChecklistLevel = ChecklistLevel;
  ELSEIF `Option` IN ('Insert', 'Delete') THEN
    DELETE o FROM p11_DynamicChecklistOptions o JOIN p11_DynamicChecklistFields f ON f.DynamicChecklistFieldNo = o.DynamicChecklistFieldNo
     WHERE f.DynamicChecklistFormNo = DynamicChecklistFormNo AND f.ChecklistFieldNo = ChecklistFieldNo
       AND f.ChecklistLevel = ChecklistLevel;
    DELETE f FROM p11_DynamicChecklistFields f
     WHERE f.DynamicChecklistFormNo = DynamicChecklistFormNo AND f.ChecklistFieldNo = ChecklistFieldNo
       AND f.ChecklistLevel = ChecklistLevel;
    IF `Option` = 'Insert' THEN
      INSERT INTO p11_DynamicChecklistFields (DynamicChecklistFormNo, ChecklistFieldNo, ChecklistLevel, ChecklistLabel,
             Preselected, IsRequired, IsDefault, IsEditable)
      VALUES (DynamicChecklistFormNo, ChecklistFieldNo, ChecklistLevel, ChecklistLabel, Preselected, IsRequired,
             IsDefault, IsEditable);
      SELECT LAST_INSERT_ID() AS DynamicChecklistFieldNo;
    END IF;
  END IF;
END //

DELIMITER ;
