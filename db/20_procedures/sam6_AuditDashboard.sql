USE smart;
DELIMITER //

-- Call-audit dashboard (New_Audit_Dashboard, CallAuditDetail). Option
--   1  the questions of call UniqueCallNo that have errors (QuestionNo, QuestionName, GroupNo, Errors);
--   L  the calls of SampleGroupNo and ReportMonth at stage StageNo (0 with 1, an inbox with its held
--      stage below it) for UserRole/UserNo (an Advocate his, an Auditor the ones his inventory counts
--      for ShowBuddy), narrowed by SupervisorNo and AdvocateNo (0: all);
--   SV, AV  the supervisors / advocates of those calls (LookupTitle/LookupNo after "-- All --" 0);
--   4  the SampleTypeNo of sample SampleNo;
--   5  skip call UniqueCallNo (deleted with SkipReasonNo by UserNo) and pick up the auditor's next new
--      call of the same group and month: FormNo, UniqueCallNo (0, 0 when none);
--   6  submit (OnHold 0 or none) or hold (1) call UniqueCallNo at stage StageNo. The odd stages are
--      the inboxes (3 advocate, 5 auditor, 7 QA supervisor, 9 product supervisor, 11 appeal panel),
--      the even ones below them the same held. Submitting a new audit (0, 1) scores it and sends it
--      to the advocate (3) when it has errors, else closes it (20); the advocate's answers go to the
--      auditor (5) when one disagrees or asks a removal, the auditor's to the QA supervisor (7) when
--      a removal is asked, the product supervisor's to the appeal panel (11); the rest close (20).
--      Holding moves an inbox stage to its held stage;
--   7  'Pass' when every error of the call has an answer, else 'Fail';
--   8, 9  mark / clear question GroupNo/QuestionNo of the call as not applicable; 10 the marked ones.
CREATE PROCEDURE sam6_AuditDashboard(IN `Option` VARCHAR(10), IN UniqueCallNo INT, IN SampleGroupNo INT,
  IN ReportMonth VARCHAR(20), IN StageNo INT, IN SupervisorNo INT, IN AdvocateNo INT, IN UserNo INT,
  IN UserRole VARCHAR(50), IN SampleNo INT, IN SkipReasonNo INT, IN OnHold INT, IN GroupNo INT, IN QuestionNo INT,
  IN ShowBuddy INT)
BEGIN
  DECLARE vStage INT;
  DECLARE vErrors INT;
  DECLARE vNext INT;
  IF `Option` = '1' THEN
    SELECT q.QuestionNo, q.QuestionName, e.GroupNo, COUNT(*) AS Errors
      FROM Audit_CallError e
      JOIN sam_EvaluationQuestion q ON q.QuestionNo = e.QuestionNo
     WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0
     GROUP BY q.QuestionNo, q.QuestionName, e.GroupNo
     ORDER BY e.GroupNo, q.QuestionNo;
  ELSEIF `Option` IN ('L', 'SV', 'AV') THEN
    DROP TEMPORARY TABLE IF EXISTS tmp_AuditDashboard;
    CREATE TEMPORARY TABLE tmp_AuditDashboard AS
    SELECT c.UniqueCallNo, 0 AS SessionNo, 1 AS IsReady, IFNULL(c.EvaluationFormNo, 0) AS EvaluationFormNo,
           c.CallTransactionID, a.UserName AS Advocate, c.AdvocateNo, au.UserName AS Auditor, c.CallTimeStamp,
           c.AuditStageNo, c.Score, s.UserName AS Supervisor, g.SupervisorNo,
           (SELECT COUNT(*) FROM Audit_CallError e WHERE e.UniqueCallNo = c.UniqueCallNo AND e.Removed = 0) AS Errors,
           (SELECT COUNT(DISTINCT b.ErrorNo) FROM Audit_Rebuttal b WHERE b.UniqueCallNo = c.UniqueCallNo) AS Answered
      FROM Audit_CallRecord c
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
      LEFT JOIN sam_User au ON au.UserNo = c.AuditorNo
      LEFT JOIN sam_SupervisorGroup g ON g.SupervisorGroupNo = c.SupervisorGroupNo
      LEFT JOIN sam_User s ON s.UserNo = g.SupervisorNo
     WHERE c.Deleted = 0 AND c.SampleGroupNo = SampleGroupNo AND c.ReportMonth = ReportMonth
       AND (c.AuditStageNo = StageNo OR (StageNo IN (0, 1) AND c.AuditStageNo = 1)
            OR (StageNo IN (3, 5, 7, 9, 11) AND c.AuditStageNo = StageNo - 1))
       AND (UserRole <> 'Advocate' OR c.AdvocateNo = UserNo)
       AND (UserRole <> 'Auditor' OR (c.AuditorNo IS NULL AND c.AuditStageNo <> 1) OR c.AuditorNo = UserNo OR IFNULL(ShowBuddy, 0) = 2
            OR (IFNULL(ShowBuddy, 0) = 1 AND c.AuditorNo IN (SELECT m2.UserNo FROM sam_BuddyGroupMember m1
                JOIN sam_BuddyGroupMember m2 ON m2.TeamNo = m1.TeamNo AND m2.CurrentStatus = 1
                WHERE m1.UserNo = UserNo AND m1.CurrentStatus = 1)));
    IF `Option` = 'L' THEN
      SELECT * FROM tmp_AuditDashboard t
       WHERE (IFNULL(SupervisorNo, 0) IN (0, -1) OR t.SupervisorNo = SupervisorNo)
         AND (IFNULL(AdvocateNo, 0) IN (0, -1) OR t.AdvocateNo = AdvocateNo)
       ORDER BY t.CallTransactionID, t.UniqueCallNo;
    ELSEIF `Option` = 'SV' THEN
      SELECT '-- All --' AS LookupTitle, 0 AS LookupNo, '' AS k
      UNION SELECT t.Supervisor, t.SupervisorNo, t.Supervisor FROM tmp_AuditDashboard t WHERE t.SupervisorNo IS NOT NULL
      ORDER BY k, LookupNo;
    ELSE
      SELECT '-- All --' AS LookupTitle, 0 AS LookupNo, '' AS k
      UNION SELECT t.Advocate, t.AdvocateNo, t.Advocate FROM tmp_AuditDashboard t WHERE t.AdvocateNo IS NOT NULL
      ORDER BY k, LookupNo;
    END IF;
    DROP TEMPORARY TABLE tmp_AuditDashboard;
  ELSEIF `Option` = '4' THEN
    SELECT s.SampleTypeNo FROM sam_Sample s WHERE s.SampleNo = SampleNo;
  ELSEIF `Option` = '5' THEN
    UPDATE Audit_CallRecord c SET c.Deleted = 1, c.SkipReasonNo = SkipReasonNo, c.DeletedBy = UserNo, c.DateDeleted = NOW()
     WHERE c.UniqueCallNo = UniqueCallNo;
    SELECT n.UniqueCallNo INTO vNext FROM Audit_CallRecord n JOIN Audit_CallRecord c ON c.UniqueCallNo = UniqueCallNo
     WHERE n.Deleted = 0 AND n.AuditStageNo = 0 AND n.AuditorNo IS NULL AND n.SampleGroupNo = c.SampleGroupNo
       AND n.ReportMonth = c.ReportMonth ORDER BY n.UniqueCallNo LIMIT 1;
    IF vNext IS NULL THEN
      SELECT 0 AS FormNo, 0 AS UniqueCallNo;
    ELSE
      UPDATE Audit_CallRecord c SET c.AuditorNo = UserNo, c.AuditStageNo = 1, c.AuditDate = NOW() WHERE c.UniqueCallNo = vNext;
      SELECT IFNULL(c.EvaluationFormNo, 0) AS FormNo, c.UniqueCallNo FROM Audit_CallRecord c WHERE c.UniqueCallNo = vNext;
    END IF;
  ELSEIF `Option` = '6' THEN
    SELECT c.AuditStageNo INTO vStage FROM Audit_CallRecord c WHERE c.UniqueCallNo = UniqueCallNo;
    SET StageNo = IFNULL(StageNo, vStage);
    SELECT COUNT(*) INTO vErrors FROM Audit_CallError e WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0;
    IF IFNULL(OnHold, 0) = 1 THEN
      SET vNext = IF(StageNo IN (0, 1), 1, IF(StageNo % 2 = 1, StageNo - 1, StageNo));
    ELSEIF StageNo IN (0, 1) THEN
      SET vNext = IF(vErrors > 0, 3, 20);
      UPDATE Audit_CallRecord c
         SET c.Score = GREATEST((SELECT IFNULL(SUM(d.Score), 0) FROM sam_EvaluationFormDetail d WHERE d.FormNo = c.EvaluationFormNo AND d.QuestionNo = 0 AND d.Deleted = 0 AND d.Excluded = 0)
                       - (SELECT IFNULL(SUM(x.d), 0) FROM (SELECT MAX(e.DeductPoint) AS d FROM Audit_CallError e
                           WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0 GROUP BY e.GroupNo, e.QuestionNo) x), 0),
             c.AuditorNo = IFNULL(c.AuditorNo, UserNo)
       WHERE c.UniqueCallNo = UniqueCallNo;
    ELSEIF StageNo IN (2, 3) THEN
      SET vNext = IF(EXISTS (SELECT 1 FROM Audit_Rebuttal b WHERE b.UniqueCallNo = UniqueCallNo AND b.Response IN ('D', 'R')), 5, 20);
    ELSEIF StageNo IN (4, 5) THEN
      SET vNext = IF(EXISTS (SELECT 1 FROM Audit_Rebuttal b WHERE b.UniqueCallNo = UniqueCallNo AND b.Response = 'R'), 7, 20);
    ELSEIF StageNo IN (8, 9) THEN
      SET vNext = 11;
    ELSE
      SET vNext = 20;
    END IF;
    UPDATE Audit_CallRecord c SET c.AuditStageNo = vNext, c.DateClosed = IF(vNext = 20, NOW(), c.DateClosed)
     WHERE c.UniqueCallNo = UniqueCallNo;
  ELSEIF `Option` = '7' THEN
    SELECT IF(EXISTS (SELECT 1 FROM Audit_CallError e WHERE e.UniqueCallNo = UniqueCallNo AND e.Removed = 0
                 AND NOT EXISTS (SELECT 1 FROM Audit_Rebuttal b WHERE b.ErrorNo = e.ErrorNo)), 'Fail', 'Pass') AS CheckResponse;
  ELSEIF `Option` = '8' THEN
    INSERT IGNORE INTO Audit_QuestionNA (UniqueCallNo, GroupNo, QuestionNo) VALUES (UniqueCallNo, GroupNo, QuestionNo);
  ELSEIF `Option` = '9' THEN
    DELETE FROM Audit_QuestionNA WHERE Audit_QuestionNA.UniqueCallNo = UniqueCallNo
       AND Audit_QuestionNA.GroupNo = GroupNo AND Audit_QuestionNA.QuestionNo = QuestionNo;
  ELSEIF `Option` = '10' THEN
    SELECT n.GroupNo, n.QuestionNo FROM Audit_QuestionNA n WHERE n.UniqueCallNo = UniqueCallNo ORDER BY n.GroupNo, n.QuestionNo;
  END IF;
END //

DELIMITER ;
