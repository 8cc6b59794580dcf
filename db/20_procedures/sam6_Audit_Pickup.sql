USE smart;
DELIMITER //

-- Picks up the next new call (stage 0, no auditor) of SampleGroupNo and ReportMonth for auditor
-- UserNo: it becomes his, at stage 1. Returns its FormNo (evaluation form) and UniqueCallNo, or
-- 0 and 0 when none is left. A call of another line of business (LOBNo) is left for others.
CREATE PROCEDURE sam6_Audit_Pickup(IN UserNo INT, IN ReportMonth DATE, IN SampleGroupNo INT, IN SampleTypeNo INT,
  IN ProductNo INT, IN LOBNo INT)
BEGIN
  DECLARE vCall INT;
  SELECT c.UniqueCallNo INTO vCall FROM Audit_CallRecord c
   WHERE c.Deleted = 0 AND c.AuditStageNo = 0 AND c.AuditorNo IS NULL AND c.SampleGroupNo = SampleGroupNo
     AND c.ReportMonth = ReportMonth AND (IFNULL(LOBNo, 0) IN (0, -1) OR c.LOBNo IS NULL OR c.LOBNo = LOBNo)
   ORDER BY c.UniqueCallNo LIMIT 1;
  IF vCall IS NULL THEN
    SELECT 0 AS FormNo, 0 AS UniqueCallNo;
  ELSE
    UPDATE Audit_CallRecord c SET c.AuditorNo = UserNo, c.AuditStageNo = 1, c.AuditDate = NOW() WHERE c.UniqueCallNo = vCall;
    SELECT IFNULL(c.EvaluationFormNo, 0) AS FormNo, c.UniqueCallNo FROM Audit_CallRecord c WHERE c.UniqueCallNo = vCall;
  END IF;
END //

DELIMITER ;
