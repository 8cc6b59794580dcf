USE smart;
DELIMITER //

-- PG_AccountList. OptionNo: 1 the samples whose name has Search, with their account count; 2 a
-- sample's account numbers as one comma list; 3 replace them with AccountNoList (a comma list of
-- numbers); a bad number leaves them as they were and returns one row with ErrorMessage.
CREATE PROCEDURE sam7_GetPGAccount(IN OptionNo INT, IN Search VARCHAR(100), IN SampleNo INT, IN AccountNoList TEXT)
BEGIN
  DECLARE rest TEXT;
  DECLARE item VARCHAR(255);
  DECLARE err VARCHAR(300);
  IF OptionNo = 1 THEN
    SELECT s.SampleNo, s.SampleName, (SELECT COUNT(*) FROM sam_SamplePGAccount p WHERE p.SampleNo = s.SampleNo) AS Accounts
      FROM sam_Sample s
     WHERE s.Deleted = 0 AND s.SampleName LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%')
     ORDER BY s.SampleName;
  ELSEIF OptionNo = 2 THEN
    SELECT IFNULL(GROUP_CONCAT(p.AccountNo ORDER BY p.AccountNo SEPARATOR ','), '') AS AccountNoList
      FROM sam_SamplePGAccount p WHERE p.SampleNo = SampleNo;
  ELSEIF OptionNo = 3 THEN
    CREATE OR REPLACE TEMPORARY TABLE pg_list (AccountNo VARCHAR(255) PRIMARY KEY);
    SET rest = CONCAT(IFNULL(AccountNoList, ''), ',');
    WHILE rest <> '' DO
      SET item = TRIM(REPLACE(REPLACE(REPLACE(SUBSTRING_INDEX(rest, ',', 1), '\r', ''), '\n', ''), '\t', ''));
      SET rest = SUBSTRING(rest, LENGTH(SUBSTRING_INDEX(rest, ',', 1)) + 2);
      IF item <> '' THEN
        INSERT IGNORE INTO pg_list VALUES (item);
      END IF;
    END WHILE;
    SET err = (SELECT CONCAT('Not an account number: ', l.AccountNo)
      FROM pg_list l WHERE l.AccountNo NOT REGEXP '^[0-9]{1,30}$' ORDER BY l.AccountNo LIMIT 1);
    IF err IS NULL THEN
      DELETE FROM sam_SamplePGAccount WHERE sam_SamplePGAccount.SampleNo = SampleNo;
      INSERT INTO sam_SamplePGAccount (SampleNo, AccountNo) SELECT SampleNo, l.AccountNo FROM pg_list l;
    ELSE
      SELECT err AS ErrorMessage;
    END IF;
    DROP TEMPORARY TABLE pg_list;
  END IF;
END //

DELIMITER ;
