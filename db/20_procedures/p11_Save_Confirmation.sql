USE smart;
DELIMITER //

-- The QR auditor's acknowledgements and audited marks (p11_uc_Checklist).
--   Read (UniqueAuditChecklistNo): the acknowledged fields (FieldNo). Save (FieldNo, UniqueAuditChecklistNo):
--   acknowledge a field. SaveSection (UniqueAuditChecklistNo): finalize the section and acknowledge its
--   fields. SaveChecklist (UniquePlanSelectionNo): finalize all its sections.
--   SaveAuditedValueSection (UniquePlanSelectionNo, SectionNo, Audited) / SaveAuditedValueField
--   (UniqueAuditChecklistNo, FieldNo, Audited): mark audited (1) or not (0), by hand.
--   DeleteSectionErrors (UniqueAuditChecklistNo) / DeleteFieldErrors (+ FieldNo): take their errors off.
CREATE PROCEDURE p11_Save_Confirmation(IN `Option` VARCHAR(40), IN UniqueAuditChecklistNo INT, IN FieldNo INT,
  IN SectionNo INT, IN ChecklistNo INT, IN UniqueInstanceNo INT, IN UniquePlanSelectionNo INT, IN Audited VARCHAR(5))
BEGIN
  DECLARE vCase INT DEFAULT (SELECT a.UniqueInstanceNo FROM p11_AuditChecklist a WHERE a.UniqueAuditChecklistNo = UniqueAuditChecklistNo);
  IF `Option` = 'Read' THEN
    SELECT f.FieldNo FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.Acknowledged = 1;
  ELSEIF `Option` IN ('Save', 'SaveAuditedValueField') THEN
    INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, UpdatedDate)
    SELECT UniqueAuditChecklistNo, vCase, FieldNo, 1, NOW() FROM DUAL
     WHERE NOT EXISTS (SELECT 1 FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo);
    UPDATE p11_AuditField f
       SET f.Acknowledged = IF(`Option` = 'Save', 1, f.Acknowledged),
           f.Audited = IF(`Option` = 'Save', f.Audited, Audited = '1'),
           f.ManuallyOverridden = IF(`Option` = 'Save', f.ManuallyOverridden, 1), f.UpdatedDate = NOW()
     WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo;
  ELSEIF `Option` = 'SaveSection' THEN
    INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, Acknowledged, UpdatedDate)
    SELECT UniqueAuditChecklistNo, vCase, cf.FieldNo, 1, 1, NOW() FROM p11_AuditChecklist a
      JOIN p11_ChecklistField cf ON cf.SectionNo = a.SectionNo AND cf.CurrentStatus = 1
     WHERE a.UniqueAuditChecklistNo = UniqueAuditChecklistNo
       AND NOT EXISTS (SELECT 1 FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = cf.FieldNo);
    UPDATE p11_AuditField f SET f.Acknowledged = 1 WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo;
    UPDATE p11_AuditChecklist a SET a.Finalized = 1 WHERE a.UniqueAuditChecklistNo = UniqueAuditChecklistNo;
  ELSEIF `Option` = 'SaveChecklist' THEN
    UPDATE p11_AuditChecklist a SET a.Finalized = 1 WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo;
  ELSEIF `Option` = 'SaveAuditedValueSection' THEN
    UPDATE p11_AuditChecklist a SET a.Audited = (Audited = '1'), a.ManuallyOverridden = 1
     WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo AND a.SectionNo = SectionNo;
  ELSEIF `Option` = 'DeleteSectionErrors' THEN
    UPDATE p11_AuditField f SET f.ErrorYN = 0, f.PlanNameNoList = NULL, f.PlanNameList = NULL
     WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo;
  ELSEIF `Option` = 'DeleteFieldErrors' THEN
    UPDATE p11_AuditField f SET f.ErrorYN = 0, f.PlanNameNoList = NULL, f.PlanNameList = NULL
     WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo;
  END IF;
END //

DELIMITER ;
