USE smart;
DELIMITER //

-- Single values of a p11 case. InventoryNo (UniqueInstanceNo): the inventory stage it stands in.
-- BOResponseNo (UniqueInstanceNo, FieldNo, UniqueAuditChecklistNo): the BO's latest response to the
-- field's error (0: none yet).
CREATE PROCEDURE p11_Get_SystemValue(IN `Option` VARCHAR(30), IN UniqueInstanceNo INT, IN FieldNo INT, IN UniqueAuditChecklistNo INT)
BEGIN
  IF `Option` = 'InventoryNo' THEN
    SELECT IFNULL((SELECT i.StageNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo), 0) AS InventoryNo;
  ELSEIF `Option` = 'BOResponseNo' THEN
    SELECT IFNULL((SELECT r.ResponseNo FROM p11_ReviewRecord r JOIN p11_AuditField f ON f.UniqueAuditFieldNo = r.UniqueAuditFieldNo
                    WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo AND r.RoleType = 'BO'
                    ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0) AS BOResponseNo;
  END IF;
END //

DELIMITER ;
