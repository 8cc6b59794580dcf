USE smart;
DELIMITER //

-- Pend reasons of a p11 case (p11_PendReason_PopUp).
--   Read (UniqueInstanceNo): PendReasonList, PendReasonNotes of the case's current pend.
--   Save (UniqueInstanceNo, PendReasonList, PendReasonNotes, FromPage, UserNo): pend the case
--     (stage 2, Pend) with those reasons.
--   Unpend (UniqueInstanceNo, PendReasonNotes, UserNo): back to stage 3 (AIP), keeping the notes.
CREATE PROCEDURE p11_Save_PendReasonList(IN `Option` VARCHAR(20), IN UniqueInstanceNo INT,
  IN PendReasonList VARCHAR(1000), IN PendReasonNotes VARCHAR(4000), IN FromPage VARCHAR(50), IN UserNo INT)
BEGIN
  IF `Option` = 'Read' THEN
    SELECT r.PendReasonList, r.PendReasonNotes FROM p11_PendReason r
     WHERE r.UniqueInstanceNo = UniqueInstanceNo AND r.Pended = 1;
  ELSEIF `Option` = 'Save' THEN
    INSERT INTO p11_PendReason (UniqueInstanceNo, PendReasonList, PendReasonNotes, FromPage, Pended, UpdatedBy, UpdatedDate)
    VALUES (UniqueInstanceNo, PendReasonList, PendReasonNotes, FromPage, 1, UserNo, NOW())
    ON DUPLICATE KEY UPDATE PendReasonList = VALUES(PendReasonList), PendReasonNotes = VALUES(PendReasonNotes),
      FromPage = VALUES(FromPage), Pended = 1, UpdatedBy = VALUES(UpdatedBy), UpdatedDate = VALUES(UpdatedDate);
    UPDATE p11_IntakeForm i SET i.StageNo = 2, i.UpdatedBy = UserNo, i.UpdatedDate = NOW()
     WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'Unpend' THEN
    UPDATE p11_PendReason r SET r.Pended = 0, r.PendReasonNotes = PendReasonNotes, r.UpdatedBy = UserNo, r.UpdatedDate = NOW()
     WHERE r.UniqueInstanceNo = UniqueInstanceNo;
    UPDATE p11_IntakeForm i SET i.StageNo = 3, i.UpdatedBy = UserNo, i.UpdatedDate = NOW()
     WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  END IF;
END //

DELIMITER ;
