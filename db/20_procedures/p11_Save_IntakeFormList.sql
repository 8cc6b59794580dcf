USE smart;
DELIMITER //

-- An intake form's ticked products and platforms (Option: Product or Platform). Action Reset
-- clears the list, Update adds ListNo to it. Option Select (UniqueInstanceNo): both lists.
CREATE PROCEDURE p11_Save_IntakeFormList(IN `Option` VARCHAR(20), IN `Action` VARCHAR(20), IN ListNo VARCHAR(20), IN UniqueInstanceNo VARCHAR(20))
BEGIN
  DECLARE vNo INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  IF `Option` = 'Select' THEN
    SELECT l.ListType, l.ListNo FROM p11_IntakeFormList l WHERE l.UniqueInstanceNo = vNo ORDER BY l.ListType, l.ListNo;
  ELSEIF `Action` = 'Reset' THEN
    DELETE FROM p11_IntakeFormList WHERE p11_IntakeFormList.UniqueInstanceNo = vNo AND ListType = `Option`;
  ELSEIF `Action` = 'Update' THEN
    INSERT IGNORE INTO p11_IntakeFormList (UniqueInstanceNo, ListType, ListNo) VALUES (vNo, `Option`, IFNULL(NULLIF(ListNo, ''), 0));
  END IF;
END //

DELIMITER ;
