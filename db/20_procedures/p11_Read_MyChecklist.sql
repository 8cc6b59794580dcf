USE smart;
DELIMITER //

-- The QR auditor's checklist of a case (p11_uc_Checklist). A field counts as audited unless marked
-- not audited (p11_AuditField.Audited 0 with ManuallyOverridden 1); finalized once acknowledged. A field whose E2E
-- error is charged to several BO teams has a row per team and counts once.
--   Checklist (UniqueInstanceNo) / Section (UniquePlanSelectionNo) / Field (UniqueAuditChecklistNo,
--     SectionNo): the grids' rows. Summary / ErrorCharged / SMEJournal (UniqueInstanceNo): the
--     summary per plan selection, the errors charged and the SME questions.
--   Scalars: GetStartedOrFinalizedSectionCount ("finalized of all"), GetFinalizedSectionCount
--     (UniqueInstanceNo, UniquePlanSelectionNo); SMECount (UniqueInstanceNo: NotAnswered,
--     SMESubmitted, ErrorCount); CheckFieldForAcknowledged (FieldNo, UniqueAuditChecklistNo);
--     GetSectionAcknowledgeCount, GetSectionUnacknowledgeCount, CheckSectionForAllAcknowledged,
--     GetFinalizedFieldCount, GetSectionErrorCount (UniqueAuditChecklistNo).
--   RemoveError (UniqueAuditFieldNo): take the error off the field.
CREATE PROCEDURE p11_Read_MyChecklist(IN `Option` VARCHAR(40), IN UniqueInstanceNo INT, IN UniquePlanSelectionNo INT,
  IN UniqueAuditChecklistNo INT, IN SectionNo INT, IN FieldNo INT, IN UniqueAuditFieldNo INT)
BEGIN
  IF `Option` = 'Checklist' THEN
    SELECT p.ChecklistNo, c.Title AS ChecklistTitle, p.UniquePlanSelectionNo, IFNULL(p.PlanName, '') AS PlanName,
           COUNT(a.UniqueAuditChecklistNo) AS SectionCount,
           CONCAT(SUM(IFNULL(a.Finalized, 0)), '/', COUNT(a.UniqueAuditChecklistNo)) AS Progress,
           COUNT(a.UniqueAuditChecklistNo) - SUM(IFNULL(a.Finalized, 0)) AS OpenSections,
           (SELECT COUNT(DISTINCT f.UniqueAuditChecklistNo, f.FieldNo) FROM p11_AuditField f JOIN p11_AuditChecklist x ON x.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo
             WHERE x.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND f.ErrorYN = 1) AS Errors
      FROM p11_PlanSelection p JOIN p11_Checklist c ON c.ChecklistNo = p.ChecklistNo
      LEFT JOIN p11_AuditChecklist a ON a.UniquePlanSelectionNo = p.UniquePlanSelectionNo
     WHERE p.UniqueInstanceNo = UniqueInstanceNo
     GROUP BY p.UniquePlanSelectionNo, p.ChecklistNo, c.Title, p.PlanName, c.SortOrder
     ORDER BY c.SortOrder, c.Title, p.UniquePlanSelectionNo;
  ELSEIF `Option` = 'Section' THEN
    SELECT a.UniqueAuditChecklistNo, a.SectionNo, s.Title AS SectionTitle,
           (SELECT COUNT(*) FROM p11_ChecklistField cf WHERE cf.SectionNo = a.SectionNo AND cf.CurrentStatus = 1) AS FieldCount,
           (SELECT COUNT(DISTINCT f.FieldNo) FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND f.Acknowledged = 1) AS FinalizedFields,
           (SELECT COUNT(DISTINCT f.FieldNo) FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND f.ErrorYN = 1) AS Errors,
           CAST(a.Audited AS SIGNED) AS Audited, CAST(a.ManuallyOverridden AS SIGNED) AS ManuallyOverridden, CAST(a.Finalized AS SIGNED) AS Finalized
      FROM p11_AuditChecklist a JOIN p11_ChecklistSection s ON s.SectionNo = a.SectionNo
     WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo
     ORDER BY s.SortOrder, s.SectionNo;
  ELSEIF `Option` = 'Field' THEN
    SELECT cf.FieldNo, cf.Title AS FieldName,
           CAST(IFNULL(f.Audited, 1) AS SIGNED) AS Audited, CAST(IFNULL(f.ManuallyOverridden, 0) AS SIGNED) AS ManuallyOverridden
      FROM p11_ChecklistField cf
      LEFT JOIN p11_AuditField f ON f.UniqueAuditFieldNo = (SELECT MIN(x.UniqueAuditFieldNo) FROM p11_AuditField x
             WHERE x.FieldNo = cf.FieldNo AND x.UniqueAuditChecklistNo = UniqueAuditChecklistNo)
     WHERE cf.SectionNo = SectionNo AND cf.CurrentStatus = 1
     ORDER BY cf.SortOrder, cf.FieldNo;
  ELSEIF `Option` = 'Summary' THEN
    SELECT c.Title AS ChecklistTitle, IFNULL(p.PlanName, '') AS PlanName, '' AS Status,
           (SELECT COUNT(*) FROM p11_ChecklistSection s WHERE s.ChecklistNo = p.ChecklistNo AND s.CurrentStatus = 1) AS Sections,
           (SELECT COUNT(*) FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo) AS SelectedSections,
           (SELECT COUNT(*) FROM p11_AuditChecklist a JOIN p11_ChecklistField cf ON cf.SectionNo = a.SectionNo AND cf.CurrentStatus = 1
             WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo) AS Fields,
           (SELECT COUNT(*) FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND a.Finalized = 1) AS FinalizedSections,
           (SELECT COUNT(DISTINCT a.UniqueAuditChecklistNo, f.FieldNo) FROM p11_AuditChecklist a JOIN p11_AuditField f ON f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo
             WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND f.Acknowledged = 1) AS FinalizedFields,
           (SELECT COUNT(*) FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND a.Finalized = 0) AS OpenSections,
           (SELECT COUNT(*) FROM p11_AuditChecklist a JOIN p11_ChecklistField cf ON cf.SectionNo = a.SectionNo AND cf.CurrentStatus = 1
             LEFT JOIN p11_AuditField f ON f.UniqueAuditFieldNo = (SELECT MIN(x.UniqueAuditFieldNo) FROM p11_AuditField x
                                          WHERE x.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND x.FieldNo = cf.FieldNo)
             WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND a.Audited = 1 AND IFNULL(f.Audited, 1) = 1) AS Opportunities,
           (SELECT COUNT(DISTINCT a.UniqueAuditChecklistNo, f.FieldNo) FROM p11_AuditChecklist a JOIN p11_AuditField f ON f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo
             WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND f.ErrorYN = 1) AS Errors
      FROM p11_PlanSelection p JOIN p11_Checklist c ON c.ChecklistNo = p.ChecklistNo
     WHERE p.UniqueInstanceNo = UniqueInstanceNo
     ORDER BY c.SortOrder, c.Title, p.UniquePlanSelectionNo;
  ELSEIF `Option` = 'ErrorCharged' THEN
    SELECT f.UniqueAuditFieldNo, c.Title AS ChecklistTitle, IFNULL(p.PlanName, '') AS PlanName, s.Title AS SectionTitle,
           cf.Title AS FieldName, IFNULL(f.PlanNameList, '') AS PlanNameList, IFNULL(f.Comments, '') AS Comments,
           IF(EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo), 1, 0) AS Locked
      FROM p11_AuditField f JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo
      JOIN p11_ChecklistSection s ON s.SectionNo = a.SectionNo JOIN p11_Checklist c ON c.ChecklistNo = s.ChecklistNo
      JOIN p11_ChecklistField cf ON cf.FieldNo = f.FieldNo
      LEFT JOIN p11_PlanSelection p ON p.UniquePlanSelectionNo = a.UniquePlanSelectionNo
     WHERE f.UniqueInstanceNo = UniqueInstanceNo AND f.ErrorYN = 1
     ORDER BY c.Title, s.SortOrder, cf.SortOrder;
  ELSEIF `Option` = 'SMEJournal' THEN
    SELECT q.UniqueAuditChecklistNo, q.UniqueQANo, q.FieldNo, s.Title AS SectionTitle, cf.Title AS FieldName,
           q.Question, q.Answer, IFNULL(t.TeamName, '') AS SMETeam
      FROM p11_SMEQuestion q JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = q.UniqueAuditChecklistNo
      JOIN p11_ChecklistSection s ON s.SectionNo = a.SectionNo
      LEFT JOIN p11_ChecklistField cf ON cf.FieldNo = q.FieldNo
      LEFT JOIN p11_Team t ON t.TeamNo = q.SMETeamNo
     WHERE a.UniqueInstanceNo = UniqueInstanceNo AND q.Deleted = 0
     ORDER BY q.UniqueQANo;
  ELSEIF `Option` IN ('GetStartedOrFinalizedSectionCount', 'GetFinalizedSectionCount') THEN
    SELECT IF(`Option` = 'GetFinalizedSectionCount', CAST(SUM(a.Finalized) AS CHAR), CONCAT(SUM(a.Finalized), '/', COUNT(*))) AS Value
      FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo AND a.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'SMECount' THEN
    SELECT IFNULL(SUM(q.UniqueQANo IS NOT NULL AND q.Answer IS NULL), 0) AS NotAnswered, COUNT(q.UniqueQANo) AS SMESubmitted,
           (SELECT COUNT(DISTINCT f.UniqueAuditChecklistNo, f.FieldNo) FROM p11_AuditField f WHERE f.UniqueInstanceNo = UniqueInstanceNo AND f.ErrorYN = 1) AS ErrorCount
      FROM p11_AuditChecklist a LEFT JOIN p11_SMEQuestion q ON q.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND q.Deleted = 0
     WHERE a.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'CheckFieldForAcknowledged' THEN
    SELECT COUNT(*) FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo AND f.Acknowledged = 1;
  ELSEIF `Option` IN ('GetSectionAcknowledgeCount', 'GetSectionUnacknowledgeCount', 'GetFinalizedFieldCount') THEN
    SELECT IF(`Option` = 'GetSectionUnacknowledgeCount',
              (SELECT COUNT(*) FROM p11_ChecklistField cf WHERE cf.SectionNo = a.SectionNo AND cf.CurrentStatus = 1) - COUNT(DISTINCT f.FieldNo),
              COUNT(DISTINCT f.FieldNo)) AS Value
      FROM p11_AuditChecklist a LEFT JOIN p11_AuditField f ON f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND f.Acknowledged = 1
     WHERE a.UniqueAuditChecklistNo = UniqueAuditChecklistNo GROUP BY a.SectionNo;
  ELSEIF `Option` = 'CheckSectionForAllAcknowledged' THEN
    SELECT CAST(a.Finalized AS SIGNED) FROM p11_AuditChecklist a WHERE a.UniqueAuditChecklistNo = UniqueAuditChecklistNo;
  ELSEIF `Option` = 'GetSectionErrorCount' THEN
    SELECT COUNT(DISTINCT f.FieldNo) FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.ErrorYN = 1;
  ELSEIF `Option` = 'RemoveError' THEN
    UPDATE p11_AuditField f SET f.ErrorYN = 0, f.PlanNameNoList = NULL, f.PlanNameList = NULL, f.UpdatedDate = NOW()
     WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
  END IF;
END //

DELIMITER ;
