USE smart;
DELIMITER //

-- uc_EvaluationForm_PTO: an evaluation's scored lines (No, DeductPoint, OptionNo, Transaction S = saved; Score = points left,
-- TotalLost); OptionNo 3: the error rows of line LineNo.
CREATE PROCEDURE sam6_EvaluationDetail(IN FormNo VARCHAR(20), IN SessionNo VARCHAR(20), IN EvaluationNo VARCHAR(20), IN OptionNo VARCHAR(10), IN `LineNo` VARCHAR(20))
BEGIN
  DECLARE vLost INT;
  IF OptionNo = '3' THEN
    SELECT s.ErrorCode, IFNULL(s.Comments, '') AS Comments, s.BusinessOwnerNo, s.ErrorCategoryNo, s.SOPNo, IFNULL(s.SOPStep, '') AS SOPStep
      FROM sam_EvaluationScore s WHERE s.EvaluationNo = EvaluationNo AND s.`No` = `LineNo` ORDER BY s.UniqueErrorNo;
  ELSE
    SELECT IFNULL(SUM(l.DeductPoint), 0) INTO vLost
      FROM (SELECT MAX(s.DeductPoint) AS DeductPoint FROM sam_EvaluationScore s WHERE s.EvaluationNo = EvaluationNo GROUP BY s.`No`) l;
    SELECT v.SessionNo, s.`No`, MAX(s.DeductPoint) AS DeductPoint, MAX(IFNULL(s.OptionNo, 0)) AS OptionNo, 'S' AS `Transaction`,
           MIN(s.UniqueErrorNo) AS UniqueErrorNo,
           (SELECT IFNULL(SUM(t.Score), 0) FROM sam_EvaluationFormDetail t WHERE t.FormNo = v.FormNo AND t.QuestionNo = 0 AND t.Deleted = 0 AND t.Excluded = 0) - vLost AS Score,
           vLost AS TotalLost, IFNULL(v.CallerNo, 0) AS CallerNo, IFNULL(v.LOBNo, 0) AS LobNo
      FROM sam_Evaluation v JOIN sam_EvaluationScore s ON s.EvaluationNo = v.EvaluationNo
     WHERE v.EvaluationNo = EvaluationNo
     GROUP BY v.EvaluationNo, s.`No`;
  END IF;
END //

DELIMITER ;
