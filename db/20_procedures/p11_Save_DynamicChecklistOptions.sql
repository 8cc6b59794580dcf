USE smart;
DELIMITER //

-- Option Insert: an option (ChecklistOptionNo, a code-list row) chosen for a dynamic checklist
-- field, IsDefault "1" when it is the field's default.
CREATE PROCEDURE p11_Save_DynamicChecklistOptions(IN `Option` VARCHAR(20), IN DynamicChecklistFieldNo INT,
  IN ChecklistOptionNo INT, IN IsDefault VARCHAR(10))
BEGIN
  IF `Option` = 'Insert' THEN
    INSERT INTO p11_DynamicChecklistOptions (DynamicChecklistFieldNo, ChecklistOptionNo, IsDefault)
    VALUES (DynamicChecklistFieldNo, ChecklistOptionNo, IsDefault);
  END IF;
END //

DELIMITER ;
