USE smart;
DELIMITER //

-- Audit_Dashboard's inventory: the same counts as the newer dashboard's (sam6_Audit_Inventory),
-- without its line-of-business filter.
CREATE PROCEDURE sam6_LoadInventory(IN UserNo INT, IN UserRole VARCHAR(50), IN SampleGroupNo INT, IN ShowBuddy INT)
BEGIN
  CALL sam6_Audit_Inventory(UserNo, UserRole, SampleGroupNo, ShowBuddy, NULL, NULL, NULL);
END //

DELIMITER ;
