USE smart;
DELIMITER //

-- Holds on an audited field (p11_ReviewPage_PopUp). SaveHoldReason (UniqueAuditFieldNo,
-- HoldReasonList = the hold reason): the field is on hold for that reason; UnHoldReason: no longer.
CREATE PROCEDURE p11_Save_HoldReason(IN `Option` VARCHAR(20), IN StageNo INT, IN UniqueAuditFieldNo INT,
  IN UniqueInstanceNo INT, IN UserNo INT, IN HoldReasonList VARCHAR(100), IN Comments VARCHAR(4000), IN RoleType VARCHAR(10))
BEGIN
  IF `Option` = 'SaveHoldReason' THEN
    UPDATE p11_AuditField f SET f.OnHold = 1, f.HoldReasonNo = IFNULL(NULLIF(HoldReasonList, ''), 0), f.UpdatedBy = UserNo, f.UpdatedDate = NOW()
     WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
  ELSEIF `Option` = 'UnHoldReason' THEN
    UPDATE p11_AuditField f SET f.OnHold = 0, f.HoldReasonNo = 0 WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo AND f.OnHold = 1;
  END IF;
END //

DELIMITER ;
