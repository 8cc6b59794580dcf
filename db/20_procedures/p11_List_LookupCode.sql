USE smart;
DELIMITER //

-- Lists for drop-downs (LookupNo, LookupTitle). Options: LookupWithSelect (a "-- Select --" row
-- 0, then the active rows of LookupCategory); Lookup (the active rows of LookupCategory);
-- ChecklistGroup (a select row 0, then the active checklist groups of SampleGroupNo); PreSelect
-- (the rows of Category with Status Option1; Option2, the preselect choice, does not narrow them).
CREATE PROCEDURE p11_List_LookupCode(IN `Option` VARCHAR(50), IN LookupCategory VARCHAR(100),
  IN CurrentStatus VARCHAR(10), IN SampleGroupNo INT, IN Category VARCHAR(100), IN Option1 VARCHAR(10),
  IN Option2 VARCHAR(10))
BEGIN
  IF `Option` = 'LookupWithSelect' THEN
    SELECT 0 AS LookupNo, '-- Select --' AS LookupTitle, -1 AS SortOrder
    UNION ALL
    SELECT c.LookUpNo, c.LookupTitle, c.SortOrder FROM sam_System_CodeList c
     WHERE c.LookUpCategory = LookupCategory AND c.Deleted = 0 AND c.Status = 1
    ORDER BY SortOrder, LookupTitle;
  ELSEIF `Option` = 'Lookup' THEN
    SELECT c.LookUpNo AS LookupNo, c.LookupTitle FROM sam_System_CodeList c
     WHERE c.LookUpCategory = LookupCategory AND c.Deleted = 0 AND c.Status = 1
     ORDER BY c.SortOrder, c.LookupTitle;
  ELSEIF `Option` = 'ChecklistGroup' THEN
    SELECT 0 AS LookupNo, '-- Select Checklist Group --' AS LookupTitle
    UNION ALL
    SELECT * FROM (SELECT g.ChecklistGroupNo, g.ChecklistGroupTitle FROM p11_ChecklistGroup g
     WHERE g.SampleGroupNo = SampleGroupNo AND g.CurrentStatus = 1 ORDER BY g.ChecklistGroupTitle LIMIT 100000) x;
  ELSEIF `Option` = 'PreSelect' THEN
    SELECT c.LookUpNo AS LookupNo, c.LookupTitle FROM sam_System_CodeList c
     WHERE c.LookUpCategory = Category AND c.Deleted = 0 AND c.Status = IFNULL(Option1, 1)
     ORDER BY c.SortOrder, c.LookupTitle;
  END IF;
END //

DELIMITER ;
