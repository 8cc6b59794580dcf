USE smart;
DELIMITER //

-- Option SelectedOptions: the options (ChecklistOptionNo) saved for a checklist field of a
-- dynamic checklist form.
-- For a case's sample (p11_QR_Review): Options (Category, SampleNo) / ProductDropDownOptions (SampleNo):
-- the options of the sample's form field titled Category / "Product Drop Down" (LookupTitle, LookupNo,
-- IsDefault); Checklist Level (SampleNo): 1 primary and 2 additional checklists where the form has
-- fields of that level, and 3 both.
CREATE PROCEDURE p11_Get_DynamicChecklistOptions(IN `Option` VARCHAR(30), IN DynamicChecklistFormNo INT,
  IN ChecklistFieldNo INT, IN Category VARCHAR(100), IN SampleNo INT, IN DocumentTypeNo VARCHAR(20),
  IN BusinessTypeNo VARCHAR(20), IN FundingTypeNo VARCHAR(20), IN WorkTypeNo VARCHAR(20))
BEGIN
  IF `Option` = 'SelectedOptions' THEN
    SELECT o.ChecklistOptionNo, o.IsDefault
      FROM p11_DynamicChecklistOptions o JOIN p11_DynamicChecklistFields f ON f.DynamicChecklistFieldNo = o.DynamicChecklistFieldNo
     WHERE f.DynamicChecklistFormNo = DynamicChecklistFormNo AND f.ChecklistFieldNo = ChecklistFieldNo;
  ELSEIF `Option` IN ('Options', 'ProductDropDownOptions') THEN
    SELECT v.LookupTitle, v.LookupNo, IF(IFNULL(o.IsDefault, '0') IN ('1', 'True', 'Yes'), 1, 0) AS IsDefault
      FROM p11_Sample s
      JOIN p11_DynamicChecklistFields f ON f.DynamicChecklistFormNo = s.DynamicChecklistFormNo
      JOIN p11_Codelist c ON c.LookupCategory = 'Dynamic Checklist Field' AND c.LookupNo = f.ChecklistFieldNo
      JOIN p11_DynamicChecklistOptions o ON o.DynamicChecklistFieldNo = f.DynamicChecklistFieldNo
      JOIN p11_Codelist v ON v.LookupCategory = IF(`Option` = 'Options', Category, 'Product Drop Down') AND v.LookupNo = o.ChecklistOptionNo
     WHERE s.SampleNo = SampleNo AND c.LookupTitle = IF(`Option` = 'Options', Category, 'Product Drop Down')
     ORDER BY v.SortOrder, v.LookupTitle;
  ELSEIF `Option` = 'Checklist Level' THEN
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT 'Primary Checklist' AS LookupTitle, 1 AS LookupNo FROM DUAL
       WHERE EXISTS (SELECT 1 FROM p11_Sample s JOIN p11_DynamicChecklistFields f ON f.DynamicChecklistFormNo = s.DynamicChecklistFormNo WHERE s.SampleNo = SampleNo AND f.ChecklistLevel = 1)
      UNION ALL
      SELECT 'Additional Checklist', 2 FROM DUAL
       WHERE EXISTS (SELECT 1 FROM p11_Sample s JOIN p11_DynamicChecklistFields f ON f.DynamicChecklistFormNo = s.DynamicChecklistFormNo WHERE s.SampleNo = SampleNo AND f.ChecklistLevel = 2)
      UNION ALL
      SELECT 'Both', 3 FROM DUAL
       WHERE (SELECT COUNT(DISTINCT f.ChecklistLevel) FROM p11_Sample s JOIN p11_DynamicChecklistFields f ON f.DynamicChecklistFormNo = s.DynamicChecklistFormNo WHERE s.SampleNo = SampleNo AND f.ChecklistLevel IN (1, 2)) = 2
    ) x ORDER BY x.LookupNo;
  END IF;
END //

DELIMITER ;
