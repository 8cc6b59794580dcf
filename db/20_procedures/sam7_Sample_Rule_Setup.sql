USE smart;
DELIMITER //

-- DynamicCEMRules.aspx. A rule line is a condition on sam_Sample_RuleRecord; options 5, 6 and 7
-- first run it there, so a rule that does not run raises an error and nothing is stored.
-- OptionNo: 1 the rule lines of SampleNo; 5 add RuleLine to SampleNo; 6 store RuleLine in line
-- UniqueNo; 7 test only; 8 the records all of SampleNo's active lines select (all when it has none).
CREATE PROCEDURE sam7_Sample_Rule_Setup(IN OptionNo INT, IN UniqueNo VARCHAR(20), IN SampleNo VARCHAR(20), IN RuleLine VARCHAR(1000))
BEGIN
  DECLARE vWhere TEXT;
  IF OptionNo = 1 THEN
    SELECT l.UniqueNo, l.RuleLine, l.SortOrder, l.Status FROM sam_SampleRuleLine l
     WHERE l.SampleNo = NULLIF(SampleNo, '') ORDER BY l.SortOrder, l.UniqueNo;
  ELSEIF OptionNo IN (5, 6, 7) THEN
    SET @sam7_RuleSql = CONCAT('SELECT COUNT(*) INTO @sam7_RuleCount FROM sam_Sample_RuleRecord r WHERE (', IFNULL(RuleLine, ''), ')');
    PREPARE stmt FROM @sam7_RuleSql;
    EXECUTE stmt;
    DEALLOCATE PREPARE stmt;
    IF OptionNo = 5 THEN
      IF NOT EXISTS (SELECT 1 FROM sam_Sample s WHERE s.SampleNo = NULLIF(SampleNo, '')) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'No such sample';
      END IF;
      INSERT INTO sam_SampleRuleLine (SampleNo, RuleLine) VALUES (SampleNo, TRIM(RuleLine));
    ELSEIF OptionNo = 6 THEN
      IF NOT EXISTS (SELECT 1 FROM sam_SampleRuleLine l WHERE l.UniqueNo = NULLIF(UniqueNo, '')) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'No such rule line';
      END IF;
      UPDATE sam_SampleRuleLine l SET l.RuleLine = TRIM(RuleLine) WHERE l.UniqueNo = UniqueNo;
    END IF;
  ELSEIF OptionNo = 8 THEN
    SELECT IFNULL(GROUP_CONCAT(CONCAT('(', l.RuleLine, ')') ORDER BY l.SortOrder, l.UniqueNo SEPARATOR ' AND '), '1 = 1') INTO vWhere
      FROM sam_SampleRuleLine l WHERE l.SampleNo = NULLIF(SampleNo, '') AND l.Status = 1;
    SET @sam7_RuleSql = CONCAT('SELECT r.RecordNo, r.AccountNo, r.State, r.Channel, r.Amount FROM sam_Sample_RuleRecord r WHERE ', vWhere,
                               ' ORDER BY r.RecordNo');
    PREPARE stmt FROM @sam7_RuleSql;
    EXECUTE stmt;
    DEALLOCATE PREPARE stmt;
  END IF;
END //

DELIMITER ;
