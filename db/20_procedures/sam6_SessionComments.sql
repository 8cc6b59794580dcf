USE smart;
DELIMITER //

-- The checklist comments of call UniqueCallNo (Transaction A).
CREATE PROCEDURE sam6_SessionComments(IN UniqueCallNo INT, IN `Transaction` VARCHAR(10))
BEGIN
  SELECT IFNULL(c.Comments, '') AS Comments FROM Audit_CallRecord c WHERE c.UniqueCallNo = UniqueCallNo;
END //

DELIMITER ;
