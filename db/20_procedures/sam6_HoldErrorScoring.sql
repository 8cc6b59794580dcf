USE smart;
DELIMITER //

-- uc_EvaluationForm_PTO Save. Transaction D: removes line No's scoring of the evaluation; I or U: stores one error row
-- of line No (DeductPoint = the points the line loses); C: completes the evaluation with caller, line of business and call id.
CREATE PROCEDURE sam6_HoldErrorScoring(IN `No` VARCHAR(20), IN UniqueNo VARCHAR(20), IN ErrorCode VARCHAR(20), IN Comments TEXT,
  IN BusinessOwnerNo VARCHAR(20), IN ErrorCategoryNo VARCHAR(20), IN OptionNo VARCHAR(20), IN `Transaction` VARCHAR(2),
  IN SessionNo VARCHAR(20), IN CallerNo VARCHAR(20), IN EvaluationNo VARCHAR(20), IN QuestionNo VARCHAR(20), IN UniqueErrorNo VARCHAR(20),
  IN DeductPoint VARCHAR(20), IN FormNo VARCHAR(20), IN UserNo VARCHAR(20), IN SOPNo VARCHAR(20), IN SOPStep VARCHAR(200),
  IN LOBNo VARCHAR(20), IN SessionStart VARCHAR(50), IN CallTransactionID VARCHAR(100))
BEGIN
  IF `Transaction` = 'D' THEN
    DELETE FROM sam_EvaluationScore WHERE sam_EvaluationScore.EvaluationNo = EvaluationNo AND sam_EvaluationScore.`No` = `No`;
  ELSEIF `Transaction` IN ('I', 'U') THEN
    INSERT INTO sam_EvaluationScore (SessionNo, EvaluationNo, `No`, UniqueNo, QuestionNo, FormNo, OptionNo, `Transaction`, DeductPoint,
      ErrorCode, Comments, BusinessOwnerNo, ErrorCategoryNo, SOPNo, SOPStep, CallerNo, UserNo)
    VALUES (SessionNo, EvaluationNo, `No`, NULLIF(UniqueNo, ''), NULLIF(QuestionNo, ''), NULLIF(FormNo, ''), NULLIF(OptionNo, ''), `Transaction`,
      IF(DeductPoint REGEXP '^-?[0-9]+(\\.[0-9]+)?$', DeductPoint, 0), ErrorCode, NULLIF(Comments, '&nbsp;'),
      NULLIF(BusinessOwnerNo, ''), NULLIF(ErrorCategoryNo, ''), IF(SOPNo REGEXP '^[0-9]+$', SOPNo, NULL), NULLIF(SOPStep, '&nbsp;'),
      NULLIF(CallerNo, ''), NULLIF(UserNo, ''));
  ELSEIF `Transaction` = 'C' THEN
    UPDATE sam_Evaluation v SET v.CallerNo = NULLIF(CallerNo, ''), v.LOBNo = NULLIF(LOBNo, ''), v.SessionStart = SessionStart,
           v.CallTransactionID = CallTransactionID, v.Completed = 1
     WHERE v.EvaluationNo = EvaluationNo;
  END IF;
END //

DELIMITER ;
