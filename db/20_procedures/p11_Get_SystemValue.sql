USE smart;
DELIMITER //

-- Single values of a p11 case. InventoryNo (UniqueInstanceNo): the inventory stage it stands in.
CREATE PROCEDURE p11_Get_SystemValue(IN `Option` VARCHAR(30), IN UniqueInstanceNo INT)
BEGIN
  IF `Option` = 'InventoryNo' THEN
    SELECT IFNULL((SELECT i.StageNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo), 0) AS InventoryNo;
  END IF;
END //

DELIMITER ;
