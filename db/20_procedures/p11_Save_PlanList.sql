USE smart;
DELIMITER //

-- An auditor's error on a checklist field (p11_MyChecklist_PopUp), by UniqueAuditChecklistNo and FieldNo.
--   PlanName (UniquePlanSelectionNo): the plans of the plan selection (UniquePlanNameNo, PlanName).
--   MyComments / MyPlanNameList / MyNetwork: the field's error comments (ErrorComments), chosen plans
--     (UniquePlanNameNo) and network (NetworkNo; also by UniqueAuditFieldNo).
--   PlanNameList (PlanNameList "n,m,"): the plans the error touches.
--   Disjoints (ErrorComments, NetworkNo, UniqueInstanceNo, BOTeamNo, BONo): record the error. An E2E error
--     (BOTeamNoList "n,m", the BO teams the QR ticked) has a row of the field for each of those teams: a row of
--     a team no longer ticked takes a newly ticked one, other new teams get a copy, the rest of those rows go.
--   Remove: take the error off the field.
--   ThisChecklist (UniquePlanSelectionNo) / CopyList (UniqueInstanceNo, UniquePlanSelectionNo, FieldNo):
--     the plan selection, and the case's other plan selections whose chosen sections hold the field.
--   CopyError (UniquePlanSelectionNo = the target, FieldNo, UniqueInstanceNo): the same error there.
--   By UniqueAuditFieldNo (p11_ReviewPage_PopUp): ThisField (its checklist and field), CopyResponseList
--   (the case's other fields in error), ErrorCharged (UniqueAuditChecklistNo: FieldNo, PlanCount of
--   the fields in error), PlanNameByFieldNo (its plans: UniqueNo, PlanName); RemovePlan
--   (UniqueNo, UniqueInstanceNo, RemovedByUserNo, RemovedInventoryNo) takes a plan off the field's error;
--   CopyErrorByFieldList (BOTeamNo, UserNo) charges the field's error to one more BO team (a copy of its row).
CREATE PROCEDURE p11_Save_PlanList(IN `Option` VARCHAR(30), IN UniqueAuditChecklistNo INT, IN FieldNo INT,
  IN UniquePlanSelectionNo INT, IN UniqueInstanceNo INT, IN UniqueAuditFieldNo INT, IN PlanNameList VARCHAR(1000),
  IN ErrorComments VARCHAR(4000), IN NetworkNo VARCHAR(20), IN BOTeamNoList VARCHAR(1000), IN BOTeamNo VARCHAR(20),
  IN BONo VARCHAR(20), IN UniqueNo INT, IN RemovedByUserNo INT, IN RemovedInventoryNo INT, IN UserRole VARCHAR(10),
  IN StageNo INT, IN UserNo INT)
BEGIN
  DECLARE vCase INT DEFAULT (SELECT a.UniqueInstanceNo FROM p11_AuditChecklist a WHERE a.UniqueAuditChecklistNo = UniqueAuditChecklistNo);
  DECLARE vFirst INT;
  DECLARE vTeam, vList VARCHAR(1000);
  IF `Option` = 'PlanName' THEN
    SELECT n.UniquePlanNameNo, n.PlanName FROM p11_PlanName n WHERE n.UniquePlanSelectionNo = UniquePlanSelectionNo
     ORDER BY n.PlanName, n.UniquePlanNameNo;
  ELSEIF `Option` = 'MyComments' THEN
    SELECT f.Comments AS ErrorComments FROM p11_AuditField f
     WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo AND f.ErrorYN = 1;
  ELSEIF `Option` = 'MyPlanNameList' THEN
    SELECT n.UniquePlanNameNo FROM p11_AuditField f JOIN p11_PlanName n ON FIND_IN_SET(n.UniquePlanNameNo, f.PlanNameNoList) > 0
     WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo;
  ELSEIF `Option` = 'MyNetwork' THEN
    SELECT f.NetworkNo FROM p11_AuditField f
     WHERE (f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo) OR f.UniqueAuditFieldNo = UniqueAuditFieldNo;
  ELSEIF `Option` IN ('PlanNameList', 'Disjoints') THEN
    IF NOT EXISTS (SELECT 1 FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo) THEN
      INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, UpdatedDate)
      VALUES (UniqueAuditChecklistNo, vCase, FieldNo, 1, NOW());
    END IF;
    IF `Option` = 'PlanNameList' THEN
      UPDATE p11_AuditField f SET f.PlanNameNoList = PlanNameList,
             f.PlanNameList = (SELECT GROUP_CONCAT(n.PlanName ORDER BY n.PlanName SEPARATOR ', ') FROM p11_PlanName n
                                WHERE FIND_IN_SET(n.UniquePlanNameNo, PlanNameList) > 0)
       WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo;
    ELSE
      UPDATE p11_AuditField f SET f.Audited = 1, f.ErrorYN = 1, f.AuditorResponseNo = 1, f.Comments = ErrorComments,
             f.NetworkNo = IFNULL(NULLIF(NetworkNo, ''), 0),
             f.BOTeamNo = IF(IFNULL(BOTeamNoList, '') = '', IFNULL(NULLIF(BOTeamNo, ''), 0), f.BOTeamNo),
             f.BONo = IFNULL(NULLIF(BONo, ''), 0), f.UpdatedDate = NOW()
       WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo;
      SET vList = IFNULL(BOTeamNoList, '');
      WHILE vList <> '' DO
        SET vTeam = SUBSTRING_INDEX(vList, ',', 1), vList = SUBSTRING(vList, LENGTH(vTeam) + 2);
        SET vFirst = (SELECT MIN(f.UniqueAuditFieldNo) FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo
                       AND f.FieldNo = FieldNo AND FIND_IN_SET(f.BOTeamNo, BOTeamNoList) = 0);
        IF NOT EXISTS (SELECT 1 FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo AND f.BOTeamNo = vTeam) THEN
          IF vFirst IS NOT NULL THEN
            UPDATE p11_AuditField f SET f.BOTeamNo = vTeam WHERE f.UniqueAuditFieldNo = vFirst;
          ELSE
            INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ManuallyOverridden, Acknowledged, ErrorYN,
                   Comments, AuditorResponseNo, PlanNameList, PlanNameNoList, NetworkNo, BOTeamNo, BONo, UpdatedDate)
            SELECT f.UniqueAuditChecklistNo, f.UniqueInstanceNo, f.FieldNo, f.Audited, f.ManuallyOverridden, f.Acknowledged, f.ErrorYN,
                   f.Comments, f.AuditorResponseNo, f.PlanNameList, f.PlanNameNoList, f.NetworkNo, vTeam, f.BONo, NOW()
              FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo LIMIT 1;
          END IF;
        END IF;
      END WHILE;
      DELETE FROM p11_AuditField WHERE IFNULL(BOTeamNoList, '') <> '' AND p11_AuditField.UniqueAuditChecklistNo = UniqueAuditChecklistNo
         AND p11_AuditField.FieldNo = FieldNo AND FIND_IN_SET(p11_AuditField.BOTeamNo, BOTeamNoList) = 0;
    END IF;
  ELSEIF `Option` = 'CopyErrorByFieldList' THEN
    INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, ManuallyOverridden, Acknowledged, ErrorYN,
           Comments, AuditorResponseNo, PlanNameList, PlanNameNoList, NetworkNo, BOTeamNo, BONo, UpdatedBy, UpdatedDate)
    SELECT f.UniqueAuditChecklistNo, f.UniqueInstanceNo, f.FieldNo, f.Audited, f.ManuallyOverridden, f.Acknowledged, f.ErrorYN,
           f.Comments, f.AuditorResponseNo, f.PlanNameList, f.PlanNameNoList, f.NetworkNo, BOTeamNo, IFNULL(NULLIF(BONo, ''), 0),
           IFNULL(UserNo, f.UpdatedBy), NOW()
      FROM p11_AuditField f WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo
       AND NOT EXISTS (SELECT 1 FROM p11_AuditField x WHERE x.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo AND x.FieldNo = f.FieldNo AND x.BOTeamNo = BOTeamNo);
  ELSEIF `Option` = 'Remove' THEN
    UPDATE p11_AuditField f SET f.ErrorYN = 0, f.Comments = ErrorComments, f.PlanNameNoList = NULL, f.PlanNameList = NULL,
           f.AuditorResponseNo = IF(EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo), 3, 1),
           f.UpdatedDate = NOW()
     WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo;
  ELSEIF `Option` IN ('ThisChecklist', 'CopyList') THEN
    SELECT p.UniquePlanSelectionNo, c.Title AS ChecklistTitle, IFNULL(p.PlanName, '') AS PlanName
      FROM p11_PlanSelection p JOIN p11_Checklist c ON c.ChecklistNo = p.ChecklistNo
     WHERE (`Option` = 'ThisChecklist' AND p.UniquePlanSelectionNo = UniquePlanSelectionNo)
        OR (`Option` = 'CopyList' AND p.UniqueInstanceNo = UniqueInstanceNo AND p.UniquePlanSelectionNo <> UniquePlanSelectionNo
            AND EXISTS (SELECT 1 FROM p11_AuditChecklist a JOIN p11_ChecklistField cf ON cf.SectionNo = a.SectionNo
                         WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND cf.FieldNo = FieldNo))
     ORDER BY c.Title, p.UniquePlanSelectionNo;
  ELSEIF `Option` = 'CopyError' THEN
    INSERT INTO p11_AuditField (UniqueAuditChecklistNo, UniqueInstanceNo, FieldNo, Audited, UpdatedDate)
    SELECT a.UniqueAuditChecklistNo, a.UniqueInstanceNo, FieldNo, 1, NOW()
      FROM p11_AuditChecklist a JOIN p11_ChecklistField cf ON cf.SectionNo = a.SectionNo AND cf.FieldNo = FieldNo
     WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo
       AND NOT EXISTS (SELECT 1 FROM p11_AuditField x WHERE x.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo AND x.FieldNo = FieldNo);
    UPDATE p11_AuditField t
      JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = t.UniqueAuditChecklistNo AND a.UniquePlanSelectionNo = UniquePlanSelectionNo
      JOIN p11_AuditField s ON s.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND s.FieldNo = FieldNo
       SET t.Audited = 1, t.ErrorYN = s.ErrorYN, t.AuditorResponseNo = s.AuditorResponseNo, t.Comments = s.Comments,
           t.NetworkNo = s.NetworkNo, t.BOTeamNo = s.BOTeamNo, t.BONo = s.BONo, t.UpdatedDate = NOW()
     WHERE t.FieldNo = FieldNo;
  ELSEIF `Option` IN ('ThisField', 'CopyResponseList') THEN
    SELECT f.UniqueAuditFieldNo, c.Title AS ChecklistTitle, cf.Title AS FieldName
      FROM p11_AuditField f JOIN p11_ChecklistField cf ON cf.FieldNo = f.FieldNo
      JOIN p11_ChecklistSection s ON s.SectionNo = cf.SectionNo JOIN p11_Checklist c ON c.ChecklistNo = s.ChecklistNo
     WHERE (`Option` = 'ThisField' AND f.UniqueAuditFieldNo = UniqueAuditFieldNo)
        OR (`Option` = 'CopyResponseList' AND f.ErrorYN = 1 AND f.UniqueAuditFieldNo <> UniqueAuditFieldNo
            AND f.UniqueInstanceNo = (SELECT x.UniqueInstanceNo FROM p11_AuditField x WHERE x.UniqueAuditFieldNo = UniqueAuditFieldNo))
     ORDER BY c.Title, cf.SortOrder, f.UniqueAuditFieldNo;
  ELSEIF `Option` = 'ErrorCharged' THEN
    SELECT f.FieldNo, (LENGTH(IFNULL(f.PlanNameNoList, '')) - LENGTH(REPLACE(IFNULL(f.PlanNameNoList, ''), ',', ''))) AS PlanCount
      FROM p11_AuditField f WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.ErrorYN = 1;
  ELSEIF `Option` = 'PlanNameByFieldNo' THEN
    SELECT n.UniquePlanNameNo AS UniqueNo, n.PlanName FROM p11_AuditField f
      JOIN p11_PlanName n ON FIND_IN_SET(n.UniquePlanNameNo, f.PlanNameNoList) > 0
     WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo ORDER BY n.PlanName;
  ELSEIF `Option` = 'RemovePlan' THEN
    UPDATE p11_AuditField f SET f.PlanNameNoList = REPLACE(CONCAT(',', f.PlanNameNoList), CONCAT(',', UniqueNo, ','), ',')
     WHERE f.UniqueInstanceNo = UniqueInstanceNo AND FIND_IN_SET(UniqueNo, f.PlanNameNoList) > 0;
    UPDATE p11_AuditField f SET f.PlanNameNoList = TRIM(LEADING ',' FROM f.PlanNameNoList),
           f.PlanNameList = (SELECT GROUP_CONCAT(n.PlanName ORDER BY n.PlanName SEPARATOR ', ') FROM p11_PlanName n
                              WHERE FIND_IN_SET(n.UniquePlanNameNo, TRIM(LEADING ',' FROM f.PlanNameNoList)) > 0)
     WHERE f.UniqueInstanceNo = UniqueInstanceNo;
  END IF;
END //

DELIMITER ;
