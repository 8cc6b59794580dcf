USE smart;
DELIMITER //

-- Call-audit dashboard inventory: per report month of sample group SampleGroupNo, the number of
-- calls at each audit stage (S0 new calls to pick up, S1..S11 the stages of the error answers, where
-- an inbox S3..S11 counts its held calls too, S20 closed) and the user's own: an Auditor sees the calls he audits (and, with ShowBuddy 1, those
-- of his QA team; 2 all), an Advocate his calls, the other roles every call. Deleted calls are left
-- out. LOBNo narrows the list to calls of that line of business (or of none); SampleTypeNo and
-- ProductNo are taken but calls carry neither.
CREATE PROCEDURE sam6_Audit_Inventory(IN UserNo INT, IN UserRole VARCHAR(50), IN SampleGroupNo INT, IN ShowBuddy INT,
  IN SampleTypeNo INT, IN ProductNo INT, IN LOBNo INT)
BEGIN
  SELECT DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS ReportMonth, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS Month,
         SUM(c.AuditStageNo = 0 AND c.AuditorNo IS NULL) AS S0,
         SUM(c.AuditStageNo = 1 AND (UserRole <> 'Auditor' OR c.AuditorNo IS NOT NULL)) AS S1,
         SUM(c.AuditStageNo = 2) AS S2, SUM(c.AuditStageNo IN (2, 3)) AS S3, SUM(c.AuditStageNo = 4) AS S4,
         SUM(c.AuditStageNo IN (4, 5)) AS S5, SUM(c.AuditStageNo = 6) AS S6, SUM(c.AuditStageNo IN (6, 7)) AS S7,
         SUM(c.AuditStageNo = 8) AS S8, SUM(c.AuditStageNo IN (8, 9)) AS S9, SUM(c.AuditStageNo = 10) AS S10,
         SUM(c.AuditStageNo IN (10, 11)) AS S11, SUM(c.AuditStageNo = 20) AS S20,
         COUNT(*) AS Total, SUM(c.AuditStageNo BETWEEN 1 AND 11) AS InProcess, SUM(c.AuditStageNo = 99) AS S99
    FROM Audit_CallRecord c
   WHERE c.Deleted = 0 AND c.SampleGroupNo = SampleGroupNo
     AND (IFNULL(LOBNo, 0) IN (0, -1) OR c.LOBNo IS NULL OR c.LOBNo = LOBNo)
     AND (UserRole <> 'Auditor' OR c.AuditorNo IS NULL OR c.AuditorNo = UserNo OR IFNULL(ShowBuddy, 0) = 2
          OR (IFNULL(ShowBuddy, 0) = 1 AND c.AuditorNo IN (SELECT m2.UserNo FROM sam_BuddyGroupMember m1
              JOIN sam_BuddyGroupMember m2 ON m2.TeamNo = m1.TeamNo AND m2.CurrentStatus = 1
              WHERE m1.UserNo = UserNo AND m1.CurrentStatus = 1)))
     AND (UserRole <> 'Advocate' OR c.AdvocateNo = UserNo)
   GROUP BY c.ReportMonth
   ORDER BY c.ReportMonth DESC;
END //

DELIMITER ;
