USE smart;
DELIMITER //

-- Insert (IntakeOptionNo, DynamicIntakeFieldNo, IsDefault, Deleted): an option ticked for a
-- dynamic intake field; returns its UniqueOptionNo.
CREATE PROCEDURE p11_Save_DynamicIntakeOptions(IN `Option` VARCHAR(20), IN IntakeOptionNo INT, IN DynamicIntakeFieldNo INT,
  IN IsDefault VARCHAR(10), IN Deleted VARCHAR(10))
BEGIN
  IF `Option` = 'Insert' THEN
    INSERT INTO p11_DynamicIntakeOptions (DynamicIntakeFieldNo, IntakeOptionNo, IsDefault, Deleted)
    VALUES (DynamicIntakeFieldNo, IntakeOptionNo, IFNULL(NULLIF(IsDefault, ''), 9999), IF(Deleted IN ('1', 'True', 'true'), 1, 0));
    SELECT LAST_INSERT_ID();
  END IF;
END //

DELIMITER ;
