USE smart;
DELIMITER //

-- UpdateAudits: one audit record of AuditTypeNo 1 (p11_IntakeForm), 2 (bia_IntakeForm) or 3
-- (Audit_CallRecord, keyed by UniqueCallNo; the others by UniqueInstanceNo).
-- GetRecord: the record UniqueInstanceNo, every column. GetFields: its columns with their types
-- named as SQL Server names them (bit, int, datetime, varchar ...), is_pk (1 or NULL) and
-- character_maximum_length. GetValue: column Field of the record as the page shows it (dates
-- M/d/yyyy-style, bits True/False). AddToHistory: log a change in AuditHistory.
CREATE PROCEDURE sys_UpdateAudits(IN `Option` VARCHAR(20), IN AuditTypeNo INT, IN UniqueInstanceNo VARCHAR(20),
  IN Field VARCHAR(128), IN Comments VARCHAR(1000), IN UserNo INT, IN ChangedField VARCHAR(128),
  IN OldValue TEXT, IN NewValue TEXT)
BEGIN
  DECLARE vTable VARCHAR(64) DEFAULT ELT(AuditTypeNo, 'p11_IntakeForm', 'bia_IntakeForm', 'Audit_CallRecord');
  DECLARE vKey VARCHAR(64) DEFAULT IF(AuditTypeNo = 3, 'UniqueCallNo', 'UniqueInstanceNo');
  DECLARE vType VARCHAR(64);
  DECLARE vColType VARCHAR(64);
  IF `Option` = 'GetFields' THEN
    SELECT c.COLUMN_NAME AS column_name,
           CASE WHEN c.COLUMN_TYPE = 'tinyint(1)' THEN 'bit'
                WHEN c.DATA_TYPE IN ('date', 'datetime', 'timestamp') THEN 'datetime'
                WHEN c.DATA_TYPE = 'double' THEN 'float'
                WHEN c.DATA_TYPE IN ('text', 'mediumtext', 'longtext', 'char') THEN 'varchar'
                ELSE c.DATA_TYPE END AS data_type,
           IF(c.COLUMN_KEY = 'PRI', 1, NULL) AS is_pk, c.CHARACTER_MAXIMUM_LENGTH AS character_maximum_length
      FROM information_schema.COLUMNS c
     WHERE c.TABLE_SCHEMA = 'smart' AND c.TABLE_NAME = vTable
     ORDER BY c.ORDINAL_POSITION;
  ELSEIF `Option` = 'GetRecord' THEN
    IF EXISTS (SELECT 1 FROM information_schema.TABLES t WHERE t.TABLE_SCHEMA = 'smart' AND t.TABLE_NAME = vTable) THEN
      SET @sys_UpdateAudits_Key = UniqueInstanceNo;
      EXECUTE IMMEDIATE CONCAT('SELECT * FROM smart.', vTable, ' WHERE ', vKey, ' = ?') USING @sys_UpdateAudits_Key;
    ELSE
      SELECT NULL AS Record LIMIT 0;
    END IF;
  ELSEIF `Option` = 'GetValue' THEN
    SELECT c.DATA_TYPE, c.COLUMN_TYPE INTO vType, vColType FROM information_schema.COLUMNS c
     WHERE c.TABLE_SCHEMA = 'smart' AND c.TABLE_NAME = vTable AND c.COLUMN_NAME = Field;
    IF vType IS NOT NULL THEN
      SET @sys_UpdateAudits_Key = UniqueInstanceNo;
      EXECUTE IMMEDIATE CONCAT('SELECT ',
        CASE WHEN vColType = 'tinyint(1)' THEN CONCAT('IF(`', Field, '`, ''True'', ''False'')')
             WHEN vType IN ('date', 'datetime', 'timestamp') THEN CONCAT('DATE_FORMAT(`', Field, '`, ''%m/%d/%Y %H:%i:%s'')')
             ELSE CONCAT('CAST(`', Field, '` AS CHAR)') END,
        ' FROM smart.', vTable, ' WHERE ', vKey, ' = ?') USING @sys_UpdateAudits_Key;
    END IF;
  ELSEIF `Option` = 'AddToHistory' THEN
    INSERT INTO AuditHistory (AuditTypeNo, UniqueInstanceNo, ChangedField, OldValue, NewValue, Comments, UserNo)
    VALUES (AuditTypeNo, UniqueInstanceNo, ChangedField, OldValue, NewValue, Comments, UserNo);
  END IF;
END //

DELIMITER ;
