USE smart;
DELIMITER //

-- Accounts of an indicator (p11_Setup_Indicator.aspx).
--   AccountName (IndicatorNo, CurrentStatus): "-- Select Account --" (0), then the accounts (LookupTitle, LookupNo = UniqueNo).
--   Select (IndicatorNo, Search, AccountName): the grid, active and inactive accounts (the page keeps
--     an edited account's row after an update); Search "0" = no search (else account no or name
--     contains it), AccountName "0" = all accounts (else that UniqueNo).
--   SelectDV (UniqueNo) / Insert (IndicatorNo, AccountNo, AccountName, CurrentStatus) / Update (UniqueNo, ...).
CREATE PROCEDURE p11_Get_Indicator(IN `Option` VARCHAR(20), IN IndicatorNo INT, IN CurrentStatus VARCHAR(10),
  IN Search VARCHAR(100), IN AccountName VARCHAR(255), IN UniqueNo INT, IN AccountNo VARCHAR(50))
BEGIN
  IF `Option` = 'AccountName' THEN
    SELECT '-- Select Account --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT a.AccountName AS LookupTitle, a.UniqueNo AS LookupNo FROM p11_IndicatorAccount a
       WHERE a.IndicatorNo = IndicatorNo AND a.CurrentStatus = IFNULL(CurrentStatus, 1)
       ORDER BY a.AccountName LIMIT 100000) x;
  ELSEIF `Option` = 'Select' THEN
    SELECT a.UniqueNo, a.AccountNo, a.AccountName, a.CurrentStatus FROM p11_IndicatorAccount a
     WHERE a.IndicatorNo = IndicatorNo
       AND (IFNULL(AccountName, '0') = '0' OR a.UniqueNo = AccountName)
       AND (IFNULL(Search, '0') IN ('0', '') OR a.AccountNo LIKE CONCAT('%', Search, '%') OR a.AccountName LIKE CONCAT('%', Search, '%'))
     ORDER BY a.AccountName;
  ELSEIF `Option` = 'SelectDV' THEN
    SELECT a.UniqueNo, a.AccountNo, a.AccountName, a.CurrentStatus FROM p11_IndicatorAccount a WHERE a.UniqueNo = UniqueNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_IndicatorAccount (IndicatorNo, AccountNo, AccountName, CurrentStatus, UpdatedDate)
    VALUES (IndicatorNo, AccountNo, AccountName, IF(CurrentStatus IN ('1', 'True', 'true'), 1, 0), NOW());
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_IndicatorAccount a SET a.AccountNo = AccountNo, a.AccountName = AccountName,
      a.CurrentStatus = IF(CurrentStatus IN ('1', 'True', 'true'), 1, 0), a.UpdatedDate = NOW()
     WHERE a.UniqueNo = UniqueNo;
  END IF;
END //

DELIMITER ;
