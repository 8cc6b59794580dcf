USE smart;
DELIMITER //

-- Answers to an audit error (Audit_Rebuttal). Option S: the answer to error UniqueErrorNo
-- (Response N when none yet, RemovalReasonNo, Comments); 1: save the answer of UserNo (Response
-- A, D or R with RemovalReasonNo, Comments) at stage StageNo; the comment is kept with the error's
-- comments; at the Remove/Uphold stages (1, 4-7, 10, 11) Remove (R) with a reason takes the error off
-- the audit and accepts its open rebuttals (Status 1), Uphold (U) keeps it on and denies them (2);
-- 4: submit call UniqueCallNo at stage StageNo (as sam6_AuditDashboard option 6); 5: skip
-- it with SkipReasonNo and pick up the next (sam6_AuditDashboard option 5): FormNo, UniqueCallNo.
CREATE PROCEDURE sam6_SaveRebuttal(IN `Option` VARCHAR(10), IN UniqueErrorNo INT, IN Response VARCHAR(10),
  IN RemovalReasonNo INT, IN Comments VARCHAR(2000), IN UserNo INT, IN StageNo INT, IN UniqueCallNo INT, IN SkipReasonNo INT)
BEGIN
  IF `Option` = 'S' THEN
    SELECT x.Response, x.RemovalReasonNo, x.Comments
      FROM (SELECT b.Response, b.RemovalReasonNo, b.Comments, 1 AS k, b.RebuttalNo FROM Audit_Rebuttal b WHERE b.ErrorNo = UniqueErrorNo
            UNION ALL SELECT 'N', NULL, '', 0, 0) x
     ORDER BY x.k DESC, x.RebuttalNo DESC LIMIT 1;
  ELSEIF `Option` = '1' THEN
    INSERT INTO Audit_Rebuttal (UniqueCallNo, ErrorNo, RequestedBy, Response, Comments, RemovalReasonNo, Status)
    SELECT e.UniqueCallNo, e.ErrorNo, UserNo, Response, Comments, IF(Response = 'R', NULLIF(NULLIF(RemovalReasonNo, -1), 0), NULL), 0
      FROM Audit_CallError e WHERE e.ErrorNo = UniqueErrorNo;
    IF IFNULL(Comments, '') <> '' THEN
      INSERT INTO Audit_ErrorComment (UniqueErrorNo, UserNo, Comments) VALUES (UniqueErrorNo, UserNo, Comments);
    END IF;
    IF StageNo IN (1, 4, 5, 6, 7, 10, 11) AND (Response = 'U' OR (Response = 'R' AND NULLIF(NULLIF(RemovalReasonNo, -1), 0) IS NOT NULL)) THEN
      UPDATE Audit_CallError e SET e.Removed = (Response = 'R'), e.RemovalReasonNo = IF(Response = 'R', RemovalReasonNo, NULL),
             e.RemovedBy = IF(Response = 'R', UserNo, NULL), e.RemovedDate = IF(Response = 'R', NOW(), NULL)
       WHERE e.ErrorNo = UniqueErrorNo;
      UPDATE Audit_Rebuttal b SET b.Status = IF(Response = 'R', 1, 2) WHERE b.ErrorNo = UniqueErrorNo AND b.Status = 0;
    END IF;
  ELSEIF `Option` = '4' THEN
    CALL sam6_AuditDashboard('6', UniqueCallNo, NULL, NULL, StageNo, NULL, NULL, UserNo, NULL, NULL, NULL, 0, NULL, NULL, NULL);
  ELSEIF `Option` = '5' THEN
    CALL sam6_AuditDashboard('5', UniqueCallNo, NULL, NULL, NULL, NULL, NULL, UserNo, NULL, NULL, SkipReasonNo, NULL, NULL, NULL, NULL);
  END IF;
END //

DELIMITER ;
