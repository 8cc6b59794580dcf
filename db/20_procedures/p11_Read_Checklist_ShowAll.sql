USE smart;
DELIMITER //

-- The case's checklists for p11_uc_Checklist_ShowAll.
--   Checklist (UniqueInstanceNo): its plan selections with checklist title and selected sections.
--   Section (UniquePlanSelectionNo): the sections selected for it, with audited fields and errors.
--   SectionX (ChecklistNo, UniqueInstanceNo): the checklist's sections no plan selection of the case took.
--   Field (SectionNo, UniqueInstanceNo): the section's fields, with the case's audited fields and errors.
CREATE PROCEDURE p11_Read_Checklist_ShowAll(IN `Option` VARCHAR(20), IN UniqueInstanceNo INT,
  IN UniquePlanSelectionNo INT, IN ChecklistNo INT, IN SectionNo INT)
BEGIN
  IF `Option` = 'Checklist' THEN
    SELECT p.UniquePlanSelectionNo, p.ChecklistNo, c.Title AS ChecklistTitle, p.PlanName,
           (SELECT COUNT(*) FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo) AS SectionCount
      FROM p11_PlanSelection p JOIN p11_Checklist c ON c.ChecklistNo = p.ChecklistNo
     WHERE p.UniqueInstanceNo = UniqueInstanceNo
     ORDER BY c.SortOrder, c.Title, p.UniquePlanSelectionNo;
  ELSEIF `Option` = 'Section' THEN
    SELECT s.SectionNo, s.Title AS SectionTitle,
           (SELECT COUNT(*) FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND f.Audited = 1) AS Audited,
           (SELECT COUNT(*) FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND f.ErrorYN = 1) AS Errors
      FROM p11_AuditChecklist a JOIN p11_ChecklistSection s ON s.SectionNo = a.SectionNo
     WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo
     ORDER BY s.SortOrder, s.SectionNo;
  ELSEIF `Option` = 'SectionX' THEN
    SELECT s.SectionNo, s.Title AS SectionTitle
      FROM p11_ChecklistSection s
     WHERE s.ChecklistNo = ChecklistNo AND s.CurrentStatus = 1
       AND NOT EXISTS (SELECT 1 FROM p11_AuditChecklist a WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.SectionNo = s.SectionNo)
     ORDER BY s.SortOrder, s.SectionNo;
  ELSEIF `Option` = 'Field' THEN
    SELECT f.FieldNo, f.Title AS FieldTitle,
           (SELECT COUNT(*) FROM p11_AuditField x WHERE x.FieldNo = f.FieldNo AND x.UniqueInstanceNo = UniqueInstanceNo AND x.Audited = 1) AS Audited,
           (SELECT COUNT(*) FROM p11_AuditField x WHERE x.FieldNo = f.FieldNo AND x.UniqueInstanceNo = UniqueInstanceNo AND x.ErrorYN = 1) AS Errors
      FROM p11_ChecklistField f
     WHERE f.SectionNo = SectionNo AND f.CurrentStatus = 1
     ORDER BY f.SortOrder, f.FieldNo;
  END IF;
END //

DELIMITER ;
