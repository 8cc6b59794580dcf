USE smart;
DELIMITER //

-- Reads the checklist hierarchy (Option Select). Target ItemChecklistGroup / ItemChecklist /
-- ItemSection / ItemField: the rows under SampleGroupNo / ChecklistGroupNo / ChecklistNo /
-- SectionNo with CurrentStatus (none: all). Target ChecklistGroup / Checklist / Section / Field:
-- the one row of that number. A checklist's QuickTipNo says where it has quick tips: 1 sections,
-- 2 fields, 3 both.
CREATE PROCEDURE p11_Get_Checklist(IN `Option` VARCHAR(20), IN Target VARCHAR(30), IN SampleGroupNo INT,
  IN ChecklistGroupNo INT, IN ChecklistNo INT, IN SectionNo INT, IN FieldNo INT, IN CurrentStatus VARCHAR(10))
BEGIN
  IF `Option` = 'Select' THEN
    IF Target IN ('ItemChecklistGroup', 'ChecklistGroup') THEN
      SELECT g.ChecklistGroupNo, g.SampleGroupNo, s.LookupTitle AS SampleGroup, g.ChecklistGroupTitle, CAST(g.CurrentStatus AS SIGNED) AS CurrentStatus
        FROM p11_ChecklistGroup g LEFT JOIN p11_Codelist s ON s.LookupCategory = 'Sample Group' AND s.LookupNo = g.SampleGroupNo
       WHERE (Target = 'ChecklistGroup' AND g.ChecklistGroupNo = ChecklistGroupNo)
          OR (Target = 'ItemChecklistGroup' AND g.SampleGroupNo = SampleGroupNo
              AND (IFNULL(CurrentStatus, '') = '' OR g.CurrentStatus = CurrentStatus))
       ORDER BY g.ChecklistGroupTitle;
    ELSEIF Target IN ('ItemChecklist', 'Checklist') THEN
      SELECT c.ChecklistNo, c.ChecklistGroupNo, c.Title, c.QuickTipNo, CASE c.QuickTipNo WHEN 1 THEN 'Section' WHEN 2 THEN 'Field' ELSE 'Section and Field' END AS QuickTipLevel, c.SortOrder, CAST(c.CurrentStatus AS SIGNED) AS CurrentStatus
        FROM p11_Checklist c
       WHERE (Target = 'Checklist' AND c.ChecklistNo = ChecklistNo)
          OR (Target = 'ItemChecklist' AND c.ChecklistGroupNo = ChecklistGroupNo
              AND (IFNULL(CurrentStatus, '') = '' OR c.CurrentStatus = CurrentStatus))
       ORDER BY c.SortOrder, c.Title;
    ELSEIF Target IN ('ItemSection', 'Section') THEN
      SELECT s.SectionNo, s.ChecklistNo, s.Title, s.SourceDocumentNo, IFNULL(d.SourceDocumentTitle, '') AS SourceDocument,
             IFNULL(s.QuickTip, '') AS QuickTip, s.SortOrder, CAST(s.CurrentStatus AS SIGNED) AS CurrentStatus
        FROM p11_ChecklistSection s LEFT JOIN p11_SourceDocument d ON d.SourceDocumentNo = s.SourceDocumentNo
       WHERE (Target = 'Section' AND s.SectionNo = SectionNo)
          OR (Target = 'ItemSection' AND s.ChecklistNo = ChecklistNo
              AND (IFNULL(CurrentStatus, '') = '' OR s.CurrentStatus = CurrentStatus))
       ORDER BY s.SortOrder, s.Title;
    ELSEIF Target IN ('ItemField', 'Field') THEN
      SELECT f.FieldNo, f.SectionNo, f.Title, f.SourceDocumentNo, IFNULL(d.SourceDocumentTitle, '') AS SourceDocument,
             IFNULL(f.QuickTip, '') AS QuickTip, f.SortOrder, CAST(f.CurrentStatus AS SIGNED) AS CurrentStatus
        FROM p11_ChecklistField f LEFT JOIN p11_SourceDocument d ON d.SourceDocumentNo = f.SourceDocumentNo
       WHERE (Target = 'Field' AND f.FieldNo = FieldNo)
          OR (Target = 'ItemField' AND f.SectionNo = SectionNo
              AND (IFNULL(CurrentStatus, '') = '' OR f.CurrentStatus = CurrentStatus))
       ORDER BY f.SortOrder, f.Title;
    END IF;
  END IF;
END //

DELIMITER ;
