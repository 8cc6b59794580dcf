USE smart;
DELIMITER //

-- Records a change of a case (UniqueInstanceNo) with the user's comment in its activity and makes
-- it. Option: ReOpen (made by p11_ReOpen_IntakeForm), Rebuttal Allowed, Priority (NewValue: the
-- priority) or Delete (DeleteReasonCode: why). ReasonCodeNo: 0-3, the kind of change.
CREATE PROCEDURE p11_Update_Case(IN `Option` VARCHAR(30), IN UniqueInstanceNo VARCHAR(20), IN NewValue VARCHAR(255),
  IN Comments VARCHAR(2000), IN UserNo VARCHAR(20), IN ReasonCodeNo VARCHAR(20), IN DeleteReasonCode VARCHAR(20))
BEGIN
  DECLARE vNo INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  DECLARE vUser INT DEFAULT IFNULL(NULLIF(UserNo, ''), 0);
  IF `Option` = 'Rebuttal Allowed' THEN
    UPDATE p11_IntakeForm i SET i.RebuttalAllowed = 1, i.UpdatedBy = vUser, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = vNo;
  ELSEIF `Option` = 'Priority' THEN
    UPDATE p11_IntakeForm i SET i.PriorityNo = IFNULL(NULLIF(NewValue, ''), 0), i.UpdatedBy = vUser, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = vNo;
  ELSEIF `Option` = 'Delete' THEN
    UPDATE p11_IntakeForm i SET i.Deleted = 1, i.DeleteReasonCode = NULLIF(DeleteReasonCode, ''), i.UpdatedBy = vUser, i.UpdatedDate = NOW()
     WHERE i.UniqueInstanceNo = vNo;
  END IF;
  INSERT INTO p11_CaseActivity (UniqueInstanceNo, ActivityType, NewValue, Comments, ReasonCodeNo, UserNo, ActivityDate)
  VALUES (vNo, `Option`, NewValue, Comments, IFNULL(NULLIF(ReasonCodeNo, ''), 0), vUser, NOW());
END //

DELIMITER ;
