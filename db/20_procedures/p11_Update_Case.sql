USE smart;
DELIMITER //

-- Records a change of a case (UniqueInstanceNo) with the user's comment in its activity and makes
-- it. Option: ReOpen (made by p11_ReOpen_IntakeForm), Rebuttal Allowed, Priority (NewValue: the
-- priority) or Delete (DeleteReasonCode: why). ReasonCodeNo: 0-3, the kind of change.
-- The rebuttal of an audited field's error (UniqueAuditFieldNo), recorded as stage-10 review rows:
-- Rebuttal (the reviewer opens it on the closed case), Rebuttal Open (the BO's reasons, ResponseNo 5),
-- Rebuttal Approval (the BM: ResponseNo 1 send to SME review, 2 disapprove), Rebuttal SME Review
-- (the SME: 4 uphold, 3 remove the error from the field, with removal reason, driver and root causes).
-- Each step moves the closed case (10) on through the rebuttal stages the workbenches list: opened
-- (11, the BM's), sent to SME review (12), reviewed (20); a disapproved one goes back to 10.
-- RebuttalOpenComment, ApprovalComment, SMEReviewComment: the latest comment of that step.
CREATE PROCEDURE p11_Update_Case(IN `Option` VARCHAR(30), IN UniqueInstanceNo VARCHAR(20), IN NewValue VARCHAR(255),
  IN Comments VARCHAR(2000), IN UserNo VARCHAR(20), IN ReasonCodeNo VARCHAR(20), IN DeleteReasonCode VARCHAR(20),
  IN UniqueAuditFieldNo INT, IN ResponseNo VARCHAR(20), IN RemovalReasonNo VARCHAR(20), IN DriverNo VARCHAR(20),
  IN RootCauseNo1 VARCHAR(20), IN RootCauseNo2 VARCHAR(20), IN RootCauseNo3 VARCHAR(20))
BEGIN
  DECLARE vNo INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  DECLARE vUser INT DEFAULT IFNULL(NULLIF(UserNo, ''), 0);
  IF `Option` IN ('RebuttalOpenComment', 'ApprovalComment', 'SMEReviewComment') THEN
    SELECT r.Comments FROM p11_ReviewRecord r
     WHERE r.UniqueAuditFieldNo = UniqueAuditFieldNo AND r.StageNo = 10
       AND r.RoleType = CASE `Option` WHEN 'RebuttalOpenComment' THEN 'BO' WHEN 'ApprovalComment' THEN 'BM' ELSE 'SME' END
     ORDER BY r.UniqueReviewNo DESC LIMIT 1;
  ELSE
    IF `Option` = 'Rebuttal Allowed' THEN
      UPDATE p11_IntakeForm i SET i.RebuttalAllowed = 1, i.UpdatedBy = vUser, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = vNo;
    ELSEIF `Option` = 'Priority' THEN
      UPDATE p11_IntakeForm i SET i.PriorityNo = IFNULL(NULLIF(NewValue, ''), 0), i.UpdatedBy = vUser, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = vNo;
    ELSEIF `Option` = 'Delete' THEN
      UPDATE p11_IntakeForm i SET i.Deleted = 1, i.DeleteReasonCode = NULLIF(DeleteReasonCode, ''), i.UpdatedBy = vUser, i.UpdatedDate = NOW()
       WHERE i.UniqueInstanceNo = vNo;
    ELSEIF `Option` IN ('Rebuttal Open', 'Rebuttal Approval', 'Rebuttal SME Review') THEN
      INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, Comments,
             DriverNo, RootCauseNo1, RootCauseNo2, RootCauseNo3, RemoveReasonNo, UserNo, CreatedDate)
      SELECT f.UniqueAuditFieldNo, f.UniqueInstanceNo, IFNULL((SELECT i.SequenceNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = f.UniqueInstanceNo), 0), 10,
             CASE `Option` WHEN 'Rebuttal Open' THEN 'BO' WHEN 'Rebuttal Approval' THEN 'BM' ELSE 'SME' END,
             IF(`Option` = 'Rebuttal Open', 5, IFNULL(NULLIF(ResponseNo, ''), 0)), Comments,
             IFNULL(NULLIF(DriverNo, ''), 0), IFNULL(NULLIF(RootCauseNo1, ''), 0), IFNULL(NULLIF(RootCauseNo2, ''), 0),
             IFNULL(NULLIF(RootCauseNo3, ''), 0), IFNULL(NULLIF(RemovalReasonNo, ''), 0), vUser, NOW()
        FROM p11_AuditField f WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
      IF `Option` = 'Rebuttal SME Review' AND ResponseNo = '3' THEN
        UPDATE p11_AuditField f SET f.ErrorYN = 0, f.AuditorResponseNo = 3, f.UpdatedBy = vUser, f.UpdatedDate = NOW()
         WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
      END IF;
    END IF;
    IF `Option` IN ('Rebuttal', 'Rebuttal Open', 'Rebuttal Approval', 'Rebuttal SME Review') THEN
      UPDATE p11_IntakeForm i
         SET i.StageNo = CASE WHEN `Option` = 'Rebuttal Approval' THEN IF(ResponseNo = '2', 10, 12)
                              WHEN `Option` = 'Rebuttal SME Review' THEN 20 ELSE 11 END,
             i.UpdatedBy = vUser, i.UpdatedDate = NOW()
       WHERE i.UniqueInstanceNo = vNo
         AND i.StageNo = CASE `Option` WHEN 'Rebuttal Approval' THEN 11 WHEN 'Rebuttal SME Review' THEN 12 ELSE 10 END;
    END IF;
    INSERT INTO p11_CaseActivity (UniqueInstanceNo, ActivityType, NewValue, Comments, ReasonCodeNo, UserNo, ActivityDate)
    VALUES (vNo, `Option`, NewValue, Comments, IFNULL(NULLIF(ReasonCodeNo, ''), 0), vUser, NOW());
  END IF;
END //

DELIMITER ;
