USE smart;
DELIMITER //

-- CopyChecklist (UniqueInstanceNo, ChecklistNo, UniquePlanSelectionNo, PlanNameList): for each plan
-- named in the list (one a line or comma separated) that the case has no selection of this
-- checklist for yet, a new plan selection with the same selected sections and audited fields.
CREATE PROCEDURE p11_Copy_Checklists(IN `Option` VARCHAR(20), IN UniqueInstanceNo INT, IN ChecklistNo INT,
  IN UniquePlanSelectionNo INT, IN PlanNameList VARCHAR(4000))
BEGIN
  DECLARE vList VARCHAR(4000) DEFAULT REPLACE(REPLACE(IFNULL(PlanNameList, ''), '\r', ''), '\n', ',');
  DECLARE vName VARCHAR(255);
  DECLARE vNew INT;
  IF `Option` = 'CopyChecklist' THEN
    WHILE vList <> '' DO
      SET vName = TRIM(SUBSTRING_INDEX(vList, ',', 1));
      SET vList = IF(LOCATE(',', vList) > 0, SUBSTRING(vList, LOCATE(',', vList) + 1), '');
      IF vName <> '' AND NOT EXISTS (SELECT 1 FROM p11_PlanSelection p WHERE p.UniqueInstanceNo = UniqueInstanceNo
                                        AND p.ChecklistNo = ChecklistNo AND p.PlanName = vName) THEN
        INSERT INTO p11_PlanSelection (UniqueInstanceNo, ChecklistNo, PlanName, CreatedDate)
        VALUES (UniqueInstanceNo, ChecklistNo, vName, NOW());
        SET vNew = LAST_INSERT_ID();
        INSERT INTO p11_AuditChecklist (UniqueInstanceNo, UniquePlanSelectionNo, SectionNo, CreatedDate)
        SELECT a.UniqueInstanceNo, vNew, a.SectionNo, NOW() FROM p11_AuditChecklist a
         WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo;
        INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ErrorYN, Comments, UpdatedDate)
        SELECT n.UniqueAuditChecklistNo, f.UniqueInstanceNo, f.FieldNo, f.Audited, f.ErrorYN, f.Comments, NOW()
          FROM p11_AuditField f
          JOIN p11_AuditChecklist o ON o.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo AND o.UniquePlanSelectionNo = UniquePlanSelectionNo
          JOIN p11_AuditChecklist n ON n.UniquePlanSelectionNo = vNew AND n.SectionNo = o.SectionNo;
      END IF;
    END WHILE;
  END IF;
END //

DELIMITER ;
