USE vista;
DELIMITER //

-- Vista stand-in: account transactions whose number starts with AccountNo and whose name contains
-- AccountName (either may be empty; nothing when both are).
CREATE PROCEDURE CEM_SearchAccount(IN AccountNo VARCHAR(50), IN AccountName VARCHAR(255))
BEGIN
  SELECT c.UniqueID, c.AccountNo, c.AccountName, c.TransactionID, c.EffectiveDate, c.AccountEffectiveDate, c.ClientID
  FROM CEM_IntakeForm c
  WHERE (IFNULL(AccountNo, '') <> '' OR IFNULL(AccountName, '') <> '')
    AND (IFNULL(AccountNo, '') = '' OR c.AccountNo LIKE CONCAT(AccountNo, '%'))
    AND (IFNULL(AccountName, '') = '' OR c.AccountName LIKE CONCAT('%', AccountName, '%'))
  ORDER BY c.AccountName, c.UniqueID;
END //

DELIMITER ;
