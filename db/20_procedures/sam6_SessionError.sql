USE smart;
DELIMITER //

-- Audit_Dashboard's error codes on a call. Transaction I: record error code ErrorCode on question
-- GroupNo/QuestionNo of call UniqueCallNo (DeductPoint, Comments, SOP; an empty grid cell's '&nbsp;' is none); U: change error
-- UniqueErrorNo; D: remove it; C: save the caller type (and for SampleGroupNo 5 the call time and
-- duration) of the call.
CREATE PROCEDURE sam6_SessionError(IN `Transaction` VARCHAR(10), IN UniqueCallNo INT, IN UniqueErrorNo INT,
  IN ErrorCode INT, IN BusinessOwnerNo INT, IN Comments VARCHAR(2000), IN DeductPoint DECIMAL(6,2), IN GroupNo INT,
  IN QuestionNo INT, IN ErrorCategoryNo INT, IN CallerNo INT, IN UserNo INT, IN SOPNo VARCHAR(10), IN SOPStep VARCHAR(100),
  IN SampleGroupNo INT, IN CallTimeStamp VARCHAR(30), IN CallDuration VARCHAR(10), IN OnHold INT)
BEGIN
  IF `Transaction` = 'I' THEN
    INSERT INTO Audit_CallError (UniqueCallNo, GroupNo, QuestionNo, ErrorCode, DeductPoint, Comments, SOPNo, SOPStep, UserNo)
    VALUES (UniqueCallNo, GroupNo, QuestionNo, ErrorCode, IFNULL(DeductPoint, 0), Comments, NULLIF(SOPNo, '&nbsp;'), NULLIF(SOPStep, '&nbsp;'), UserNo);
  ELSEIF `Transaction` = 'U' THEN
    UPDATE Audit_CallError e SET e.ErrorCode = ErrorCode, e.Comments = Comments, e.SOPNo = NULLIF(SOPNo, '&nbsp;'),
           e.SOPStep = NULLIF(SOPStep, '&nbsp;'), e.UserNo = UserNo
     WHERE e.ErrorNo = UniqueErrorNo;
  ELSEIF `Transaction` = 'D' THEN
    UPDATE Audit_CallError e SET e.Removed = 1, e.RemovedDate = NOW() WHERE e.ErrorNo = UniqueErrorNo;
  ELSEIF `Transaction` = 'C' THEN
    CALL sam6_AuditError('C', UniqueCallNo, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL,
      NULL, UserNo, NULL, NULL, CallerNo, OnHold, SampleGroupNo, CallTimeStamp, CallDuration);
  END IF;
END //

DELIMITER ;
