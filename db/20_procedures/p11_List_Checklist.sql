USE smart;
DELIMITER //

-- CheckList (SampleNo, ...): "-- Select Checklist --" (0), then the active checklists of the sample's
-- checklist group (the type filters narrow nothing here).
CREATE PROCEDURE p11_List_Checklist(IN `Option` VARCHAR(20), IN SampleNo INT, IN FundingTypeNo VARCHAR(20),
  IN BusinessTypeNo VARCHAR(20), IN DocumentTypeNo VARCHAR(20), IN ProductTypeNo VARCHAR(20), IN WorkTypeNo VARCHAR(20),
  IN LegProductTypeNo VARCHAR(20))
BEGIN
  IF `Option` = 'CheckList' THEN
    SELECT '-- Select Checklist --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT c.Title AS LookupTitle, c.ChecklistNo AS LookupNo FROM p11_Checklist c JOIN p11_Sample s ON s.ChecklistGroupNo = c.ChecklistGroupNo
       WHERE s.SampleNo = SampleNo AND c.CurrentStatus = 1 ORDER BY c.SortOrder, c.Title LIMIT 100000) x;
  END IF;
END //

DELIMITER ;
