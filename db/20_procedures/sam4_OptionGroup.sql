USE smart;
DELIMITER //

-- EvaluationQuestion: the answer options of an option group (Option 1), after a 0 entry for nothing chosen.
CREATE PROCEDURE sam4_OptionGroup(IN OptionGroupNo VARCHAR(20), IN `Option` VARCHAR(10))
BEGIN
  SELECT 0 AS LookupNo, '-- Select --' AS LookupTitle
  UNION ALL
  SELECT * FROM (SELECT o.OptionNo AS LookupNo, o.OptionTitle AS LookupTitle FROM sam_OptionGroup o
   WHERE o.OptionGroupNo = OptionGroupNo ORDER BY o.SortOrder, o.OptionNo) l;
END //

DELIMITER ;
