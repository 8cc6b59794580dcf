USE vista;
DELIMITER //

-- The external system's account transactions whose account number starts with AccountNo and
-- whose name contains AccountName (an empty term matches all; both empty: none).
CREATE PROCEDURE CEM_SearchIntakeForm(IN AccountNo VARCHAR(255), IN AccountName VARCHAR(255))
BEGIN
  SELECT f.UniqueID, f.AccountNo, f.AccountName, f.TransactionID, f.EffectiveDate, f.AccountEffectiveDate, f.ClientID, f.MarketSegment
    FROM CEM_IntakeForm f
   WHERE (IFNULL(AccountNo, '') <> '' OR IFNULL(AccountName, '') <> '')
     AND f.AccountNo LIKE CONCAT(IFNULL(AccountNo, ''), '%')
     AND f.AccountName LIKE CONCAT('%', IFNULL(AccountName, ''), '%')
   ORDER BY f.AccountNo, f.TransactionID;
END //

DELIMITER ;
