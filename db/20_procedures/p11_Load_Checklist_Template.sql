USE smart;
DELIMITER //

-- Checklist templates (named subsets of a checklist's sections). Options:
--   ReadChecklistAll (ChecklistGroupNo): the group's checklists for a drop-down, after a select row 0.
--   Select (ChecklistNo, CurrentStatus): the checklist's templates.
--   ReadTemplate (ChecklistTemplateNo): one template with its checklist, group and sample group;
--     without ChecklistTemplateNo, (ChecklistNo): the checklist's active templates for a drop-down.
--   ReadAddedTemplate (UniquePlanSelectionNo): the templates loaded into a case's plan selection.
--   Insert (ChecklistNo, ChecklistTemplateName, CurrentStatus, UserNo) / Update (ChecklistTemplateNo, ...).
--   ReadItems (ChecklistTemplateNo): its SectionNo rows.
--   SaveSection (ChecklistTemplateNo, SelectedSections "1,2," or "-1,", UserNo): its sections become those.
CREATE PROCEDURE p11_Load_Checklist_Template(IN `Option` VARCHAR(30), IN ChecklistGroupNo INT, IN ChecklistNo INT,
  IN ChecklistTemplateNo INT, IN ChecklistTemplateName VARCHAR(255), IN CurrentStatus VARCHAR(10),
  IN SelectedSections TEXT, IN UserNo INT, IN UniquePlanSelectionNo INT)
BEGIN
  IF `Option` = 'ReadChecklistAll' THEN
    SELECT 0 AS LookupNo, '-- Select Checklist --' AS LookupTitle
    UNION ALL
    SELECT * FROM (SELECT c.ChecklistNo, c.Title FROM p11_Checklist c
     WHERE c.ChecklistGroupNo = ChecklistGroupNo AND c.CurrentStatus = 1 ORDER BY c.SortOrder, c.Title LIMIT 100000) x;
  ELSEIF `Option` = 'Select' THEN
    SELECT t.ChecklistTemplateNo, t.ChecklistNo, t.ChecklistTemplateName,
           (SELECT COUNT(*) FROM p11_ChecklistTemplateSection ts WHERE ts.ChecklistTemplateNo = t.ChecklistTemplateNo) AS SectionCount,
           CAST(t.CurrentStatus AS SIGNED) AS CurrentStatus
      FROM p11_ChecklistTemplate t
     WHERE t.ChecklistNo = ChecklistNo AND (IFNULL(CurrentStatus, '') = '' OR t.CurrentStatus = CurrentStatus)
     ORDER BY t.ChecklistTemplateName;
  ELSEIF `Option` = 'ReadTemplate' AND ChecklistTemplateNo IS NULL THEN
    SELECT t.ChecklistTemplateNo AS LookupNo, t.ChecklistTemplateName AS LookupTitle FROM p11_ChecklistTemplate t
     WHERE t.ChecklistNo = ChecklistNo AND t.CurrentStatus = 1
     ORDER BY t.ChecklistTemplateName, t.ChecklistTemplateNo;
  ELSEIF `Option` = 'ReadAddedTemplate' THEN
    SELECT t.ChecklistTemplateNo, t.ChecklistTemplateName FROM p11_PlanSelectionTemplate p
      JOIN p11_ChecklistTemplate t ON t.ChecklistTemplateNo = p.ChecklistTemplateNo
     WHERE p.UniquePlanSelectionNo = UniquePlanSelectionNo
     ORDER BY t.ChecklistTemplateName;
  ELSEIF `Option` = 'ReadTemplate' THEN
    SELECT t.ChecklistTemplateNo, t.ChecklistTemplateName, t.ChecklistNo, c.Title AS ChecklistTitle,
           c.ChecklistGroupNo, g.ChecklistGroupTitle, g.SampleGroupNo, s.LookupTitle AS SampleGroup, CAST(t.CurrentStatus AS SIGNED) AS CurrentStatus
      FROM p11_ChecklistTemplate t JOIN p11_Checklist c ON c.ChecklistNo = t.ChecklistNo
      JOIN p11_ChecklistGroup g ON g.ChecklistGroupNo = c.ChecklistGroupNo
      LEFT JOIN p11_Codelist s ON s.LookupCategory = 'Sample Group' AND s.LookupNo = g.SampleGroupNo
     WHERE t.ChecklistTemplateNo = ChecklistTemplateNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_ChecklistTemplate (ChecklistNo, ChecklistTemplateName, CurrentStatus, CreatedBy)
    VALUES (ChecklistNo, ChecklistTemplateName, IFNULL(CurrentStatus, 1), UserNo);
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_ChecklistTemplate t SET t.ChecklistTemplateName = ChecklistTemplateName,
           t.ChecklistNo = IFNULL(NULLIF(ChecklistNo, 0), t.ChecklistNo), t.CurrentStatus = IFNULL(CurrentStatus, t.CurrentStatus)
     WHERE t.ChecklistTemplateNo = ChecklistTemplateNo;
  ELSEIF `Option` = 'ReadItems' THEN
    SELECT ts.SectionNo FROM p11_ChecklistTemplateSection ts WHERE ts.ChecklistTemplateNo = ChecklistTemplateNo;
  ELSEIF `Option` = 'SaveSection' THEN
    DELETE FROM p11_ChecklistTemplateSection WHERE p11_ChecklistTemplateSection.ChecklistTemplateNo = ChecklistTemplateNo;
    INSERT INTO p11_ChecklistTemplateSection (ChecklistTemplateNo, SectionNo, UserNo)
    SELECT ChecklistTemplateNo, s.SectionNo, UserNo FROM p11_ChecklistSection s
     WHERE FIND_IN_SET(s.SectionNo, SelectedSections) > 0;
  END IF;
END //

DELIMITER ;
