USE smart;
DELIMITER //

-- Auditor error rate for the auditors of QA supervisor SupervisorNo's teams (0: all), over the
-- report month ReportMonth (a date) for ReportOption 1, the three months from it for 2, or the
-- year to its end for 3. An error removed from an audit counts against its auditor. Columns 2-9
-- are the figures the page totals; 7 and 9 are rates ('0.00 %').
CREATE PROCEDURE sam20_AuditorErrorRate(IN ReportMonth VARCHAR(30), IN ReportOption VARCHAR(10), IN SupervisorNo VARCHAR(20))
BEGIN
  DECLARE vMonth DATE DEFAULT DATE_FORMAT(COALESCE(STR_TO_DATE(ReportMonth, '%Y-%m-%d'), STR_TO_DATE(ReportMonth, '%m/%d/%Y')), '%Y-%m-01');
  DECLARE vSup INT DEFAULT IFNULL(NULLIF(SupervisorNo, ''), 0);
  DECLARE vFrom DATE;
  DECLARE vTo DATE;
  IF ReportOption = '2' THEN
    SET vFrom = vMonth, vTo = DATE_ADD(vMonth, INTERVAL 2 MONTH);
  ELSEIF ReportOption = '3' THEN
    SET vFrom = MAKEDATE(YEAR(vMonth), 1), vTo = vMonth;
  ELSE
    SET vFrom = vMonth, vTo = vMonth;
  END IF;
  SELECT x.AuditorName, x.QASupervisor, x.Audits, x.ErrorsCharged, x.Rebuttals, x.RebuttalsOpen, x.ErrorsRemoved,
         CONCAT(FORMAT(IFNULL(100 * x.ErrorsRemoved / NULLIF(x.ErrorsCharged, 0), 0), 2), ' %') AS RemovedRate,
         x.AuditsWithRemoval,
         CONCAT(FORMAT(IFNULL(100 * x.AuditsWithRemoval / NULLIF(x.Audits, 0), 0), 2), ' %') AS ErrorRate
    FROM (SELECT c.AuditorNo, a.UserName AS AuditorName,
                 (SELECT MIN(q.UserName) FROM sam_BuddyGroupMember m JOIN sam_BuddyGroup t ON t.TeamNo = m.TeamNo
                    JOIN sam_User q ON q.UserNo = t.SupervisorNo WHERE m.UserNo = c.AuditorNo AND m.CurrentStatus = 1) AS QASupervisor,
                 COUNT(*) AS Audits,
                 SUM((SELECT COUNT(*) FROM Audit_CallError e WHERE e.UniqueCallNo = c.UniqueCallNo)) AS ErrorsCharged,
                 SUM((SELECT COUNT(*) FROM Audit_Rebuttal r WHERE r.UniqueCallNo = c.UniqueCallNo)) AS Rebuttals,
                 SUM((SELECT COUNT(*) FROM Audit_Rebuttal r WHERE r.UniqueCallNo = c.UniqueCallNo AND r.Status = 0)) AS RebuttalsOpen,
                 SUM((SELECT COUNT(*) FROM Audit_CallError e WHERE e.UniqueCallNo = c.UniqueCallNo AND e.Removed = 1)) AS ErrorsRemoved,
                 SUM(EXISTS (SELECT 1 FROM Audit_CallError e WHERE e.UniqueCallNo = c.UniqueCallNo AND e.Removed = 1)) AS AuditsWithRemoval
            FROM Audit_CallRecord c
            JOIN sam_User a ON a.UserNo = c.AuditorNo
           WHERE c.Deleted = 0 AND c.ReportMonth BETWEEN vFrom AND vTo
             AND (vSup = 0 OR EXISTS (SELECT 1 FROM sam_BuddyGroupMember m JOIN sam_BuddyGroup t ON t.TeamNo = m.TeamNo
                                       WHERE m.UserNo = c.AuditorNo AND m.CurrentStatus = 1 AND t.SupervisorNo = vSup))
           GROUP BY c.AuditorNo, a.UserName) x
   ORDER BY x.AuditorName, x.AuditorNo;
END //

DELIMITER ;
