USE smart;
DELIMITER //

-- The sections chosen for a case's plan selection (p11_QR_Review_PopUp).
--   Read (UniqueInstanceNo, ChecklistNo, UniquePlanSelectionNo): SectionNo and Locked (1 once a
--     field of it has been audited).
--   Save (+ SelectedSections "n,m,", SelectedTemplates "0,t,"): the unlocked sections become the
--     selected ones, and the loaded templates those listed.
CREATE PROCEDURE p11_Load_AuditChecklist(IN `Option` VARCHAR(20), IN UniqueInstanceNo INT, IN ChecklistNo INT,
  IN UniquePlanSelectionNo INT, IN SelectedSections VARCHAR(4000), IN SelectedTemplates VARCHAR(4000))
BEGIN
  IF `Option` = 'Read' THEN
    SELECT a.SectionNo, IF(EXISTS (SELECT 1 FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND f.Audited = 1), 1, 0) AS Locked
      FROM p11_AuditChecklist a
     WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo AND a.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'Save' THEN
    DELETE a FROM p11_AuditChecklist a
     WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo AND FIND_IN_SET(a.SectionNo, IFNULL(SelectedSections, '')) = 0
       AND NOT EXISTS (SELECT 1 FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND f.Audited = 1);
    INSERT INTO p11_AuditChecklist (UniqueInstanceNo, UniquePlanSelectionNo, SectionNo, CreatedDate)
    SELECT UniqueInstanceNo, UniquePlanSelectionNo, s.SectionNo, NOW() FROM p11_ChecklistSection s
     WHERE s.ChecklistNo = ChecklistNo AND FIND_IN_SET(s.SectionNo, IFNULL(SelectedSections, '')) > 0
       AND NOT EXISTS (SELECT 1 FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo AND a.SectionNo = s.SectionNo);
    DELETE p FROM p11_PlanSelectionTemplate p WHERE p.UniquePlanSelectionNo = UniquePlanSelectionNo;
    INSERT INTO p11_PlanSelectionTemplate (UniquePlanSelectionNo, ChecklistTemplateNo)
    SELECT UniquePlanSelectionNo, t.ChecklistTemplateNo FROM p11_ChecklistTemplate t
     WHERE FIND_IN_SET(t.ChecklistTemplateNo, IFNULL(SelectedTemplates, '')) > 0;
  END IF;
END //

DELIMITER ;
