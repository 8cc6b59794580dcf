USE smart;
DELIMITER //

-- Single values of a p11 case. InventoryNo (UniqueInstanceNo): the inventory stage it stands in.
-- BOResponseNo (UniqueInstanceNo, FieldNo, UniqueAuditChecklistNo): the BO's latest response to the
-- field's error (0: none yet). Rebuttal (UniqueInstanceNo): "Yes" when the closed case allows a
-- rebuttal. By UniqueAuditFieldNo: RebuttalOpened ("Yes" once a BO opened one), RebuttalStageNo and
-- BMRebuttalStatus (the BM's rebuttal response, 0: none; RebuttalStageNo 0 none, 1 opened, 2 with the SME,
-- 3 done), QMClosedStatus / RebuttalStatus (the QM's and SME's responses, removal
-- reason, rebuttal steps).
CREATE PROCEDURE p11_Get_SystemValue(IN `Option` VARCHAR(30), IN UniqueInstanceNo INT, IN FieldNo INT, IN UniqueAuditChecklistNo INT,
  IN UniqueAuditFieldNo INT)
BEGIN
  DECLARE vBM INT DEFAULT 0;
  SET vBM = IFNULL((SELECT r.ResponseNo FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.StageNo = 10
                     AND r.RoleType = 'BM' ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0);
  IF `Option` = 'InventoryNo' THEN
    SELECT IFNULL((SELECT i.StageNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo), 0) AS InventoryNo;
  ELSEIF `Option` = 'BOResponseNo' THEN
    SELECT IFNULL((SELECT r.ResponseNo FROM p11_ReviewRecord r JOIN p11_AuditField f ON f.UniqueAuditFieldNo = r.UniqueAuditFieldNo
                    WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo AND r.RoleType = 'BO'
                    ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0) AS BOResponseNo;
  ELSEIF `Option` = 'Rebuttal' THEN
    SELECT IF(EXISTS (SELECT 1 FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo AND i.ClosedYN = 1 AND i.RebuttalAllowed = 1), 'Yes', 'No') AS Rebuttal;
  ELSEIF `Option` = 'RebuttalOpened' THEN
    SELECT IF(EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.ResponseNo = 5), 'Yes', 'No') AS RebuttalOpened;
  ELSEIF `Option` = 'RebuttalStageNo' THEN
    SELECT CASE WHEN EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.StageNo = 10 AND r.RoleType = 'SME') THEN 3
                WHEN EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.StageNo = 10 AND r.RoleType = 'BM')
                THEN IF(vBM = 2, 3, 2)
                WHEN EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.ResponseNo = 5) THEN 1
                ELSE 0 END AS Value;
  ELSEIF `Option` = 'BMRebuttalStatus' THEN
    SELECT vBM AS Value;
  ELSEIF `Option` IN ('QMClosedStatus', 'RebuttalStatus') THEN
    SELECT IFNULL((SELECT r.ResponseNo FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.RoleType = 'SME' ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0) AS SMEResponseNo,
           IFNULL((SELECT r.ResponseNo FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.RoleType = 'QM' ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0) AS QMResponseNo,
           IFNULL((SELECT r.RemoveReasonNo FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0) AS RemoveReasonNo,
           vBM AS RebuttalApprovalNo,
           IF(EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.ResponseNo = 5), 1, 0) AS RebuttalOpened,
           IF(vBM = 1, 1, 0) AS RebuttalApproved,
           IF(EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.StageNo = 10 AND r.RoleType = 'SME')
              OR vBM = 2, 1, 0) AS RebuttalClosed;
  END IF;
END //

DELIMITER ;
