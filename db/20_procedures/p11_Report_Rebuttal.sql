USE smart;
DELIMITER //

-- Rebuttal report (p11_Report_Rebuttal).
--   ErrorRebutted: the audited errors (ErrorYN 1) that a reviewer disagreed with (ResponseNo 2), of
--     SampleNo; filters (0 or empty = any): Month (yyyy-mm-01, month the case was created),
--     SampleRoutingNo, UserNo (a QM who answered the field), StageValue (the case's StageNo).
--   WithComments (AuditFieldNo): the correspondence on that audited field, in order.
CREATE PROCEDURE p11_Report_Rebuttal(IN `Option` VARCHAR(20), IN SampleNo VARCHAR(20), IN `Month` VARCHAR(30),
  IN SampleRoutingNo VARCHAR(20), IN UserNo VARCHAR(20), IN StageValue VARCHAR(20), IN AuditFieldNo VARCHAR(20))
BEGIN
  DECLARE vMonth VARCHAR(30) DEFAULT IFNULL(NULLIF(`Month`, ''), '0');
  DECLARE vRouting INT DEFAULT IFNULL(NULLIF(SampleRoutingNo, ''), 0);
  DECLARE vUser INT DEFAULT IFNULL(NULLIF(UserNo, ''), 0);
  DECLARE vStage INT DEFAULT IFNULL(NULLIF(StageValue, ''), 0);
  IF `Option` = 'ErrorRebutted' THEN
    SELECT f.UniqueAuditFieldNo, i.UniqueInstanceNo, r.SampleRoutingTitle, i.StageNo, c.Title AS Field, f.Comments,
           DATE_FORMAT(i.CreatedDate, '%Y-%m-%d') AS CreatedDate
      FROM p11_AuditField f
      JOIN p11_IntakeForm i ON i.UniqueInstanceNo = f.UniqueInstanceNo
      LEFT JOIN p11_SampleRouting r ON r.SampleRoutingNo = i.SampleRoutingNo
      LEFT JOIN p11_ChecklistField c ON c.FieldNo = f.FieldNo
     WHERE f.ErrorYN = 1 AND i.Deleted = 0 AND i.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0)
       AND EXISTS (SELECT 1 FROM p11_ReviewRecord v WHERE v.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND v.ResponseNo = 2)
       AND (vMonth = '0' OR DATE_FORMAT(i.CreatedDate, '%Y-%m-01') = DATE_FORMAT(DATE(vMonth), '%Y-%m-01'))
       AND (vRouting = 0 OR i.SampleRoutingNo = vRouting)
       AND (vStage = 0 OR i.StageNo = vStage)
       AND (vUser = 0 OR EXISTS (SELECT 1 FROM p11_ReviewRecord q WHERE q.UniqueAuditFieldNo = f.UniqueAuditFieldNo
             AND q.RoleType = 'QM' AND q.UserNo = vUser))
     ORDER BY i.UniqueInstanceNo, f.UniqueAuditFieldNo;
  ELSEIF `Option` = 'WithComments' THEN
    SELECT v.SequenceNo, v.RoleType, u.UserName,
           CASE v.ResponseNo WHEN 1 THEN 'Agree' WHEN 2 THEN 'Disagree' WHEN 3 THEN 'Error removed' WHEN 10 THEN 'Not an error' ELSE '' END AS Response,
           v.Comments, DATE_FORMAT(v.CreatedDate, '%Y-%m-%d %H:%i') AS CreatedDate
      FROM p11_ReviewRecord v LEFT JOIN sam_User u ON u.UserNo = v.UserNo
     WHERE v.UniqueAuditFieldNo = IFNULL(NULLIF(AuditFieldNo, ''), 0)
     ORDER BY v.SequenceNo, v.CreatedDate, v.UniqueReviewNo;
  END IF;
END //

DELIMITER ;
