USE smart;
DELIMITER //

-- FromRecheck (UniqueInstanceNo, Comments, UserNo): QR recheck reopens the case's checklist (stage 3,
-- AIP), the comment kept as a QR review record of the case. SendToChecklist (UniqueInstanceNo,
-- SampleNo): the case goes back to its checklist selection (stage 3). Create (UniqueInstanceNo,
-- ChecklistLevelNo): the chosen checklists go to the audit (stage 3, AIP); SetAuditedField: their
-- sections not marked by hand count as audited.
CREATE PROCEDURE p11_Create_Checklist(IN `Option` VARCHAR(30), IN UniqueInstanceNo INT, IN Comments VARCHAR(4000), IN UserNo INT,
  IN SampleNo INT, IN ChecklistLevelNo VARCHAR(20))
BEGIN
  IF `Option` = 'FromRecheck' THEN
    INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, Comments, UserNo, CreatedDate)
    SELECT 0, i.UniqueInstanceNo, i.SequenceNo, i.StageNo, 'QR', Comments, UserNo, NOW()
      FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo;
    UPDATE p11_IntakeForm i SET i.StageNo = 3, i.UpdatedBy = UserNo, i.UpdatedDate = NOW()
     WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'Create' THEN
    UPDATE p11_IntakeForm i SET i.StageNo = 3, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'SetAuditedField' THEN
    UPDATE p11_AuditChecklist a SET a.Audited = 1 WHERE a.UniqueInstanceNo = UniqueInstanceNo AND a.ManuallyOverridden = 0;
  ELSEIF `Option` = 'SendToChecklist' THEN
    UPDATE p11_IntakeForm i SET i.StageNo = 3, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  END IF;
END //

DELIMITER ;
