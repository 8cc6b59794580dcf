USE smart;
DELIMITER //

-- Daily production. Option BuddyGroup / QASupervisor: the lists ('-- All --' first; a QA
-- supervisor stands for the QA team he heads). Production (the default): the audits closed
-- from StartDate to EndDate (none until both are dates), one row per day and auditor; BySampleGroup / ByAudit: one day's
-- (ClosedDate) audits of one auditor by sample group or one by one. Empty filters mean all.
CREATE PROCEDURE sam20_DailyProduction(IN `Option` VARCHAR(20), IN StartDate VARCHAR(30), IN EndDate VARCHAR(30),
                                       IN ClosedDate VARCHAR(30), IN AuditorNo VARCHAR(20), IN SampleGroupNo VARCHAR(20),
                                       IN BuddyGroupNo VARCHAR(20), IN QATeamNo VARCHAR(20))
BEGIN
  IF `Option` = 'BuddyGroup' THEN
    SELECT '' AS LookupNo, '-- All --' AS LookupTitle
    UNION ALL
    SELECT * FROM (SELECT t.TeamNo, t.TeamTitle FROM sam_BuddyGroup t WHERE t.Status = 1 ORDER BY t.TeamTitle) b;
  ELSEIF `Option` = 'QASupervisor' THEN
    SELECT '' AS LookupNo, '-- All --' AS LookupTitle
    UNION ALL
    SELECT * FROM (SELECT t.TeamNo, u.UserName FROM sam_BuddyGroup t JOIN sam_User u ON u.UserNo = t.AdminNo
                    WHERE t.Status = 1 ORDER BY u.UserName) q;
  ELSE
    DROP TEMPORARY TABLE IF EXISTS tmp_DailyProduction;
    CREATE TEMPORARY TABLE tmp_DailyProduction AS
      SELECT c.*, s.SampleName, s.SampleGroupNo AS GroupNo, u.UserName AS Auditor, a.UserName AS Advocate
        FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
        LEFT JOIN sam_User u ON u.UserNo = c.AuditorNo LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
       WHERE c.ClosedDate IS NOT NULL
         AND (IFNULL(SampleGroupNo, '') = '' OR s.SampleGroupNo = SampleGroupNo)
         AND (IFNULL(BuddyGroupNo, '') = '' OR c.BuddyGroupNo = BuddyGroupNo)
         AND (IFNULL(QATeamNo, '') = '' OR c.QATeamNo = QATeamNo);
    IF `Option` = 'BySampleGroup' THEN
      SELECT (SELECT MIN(g.LookupTitle) FROM sam_System_CodeList g
               WHERE g.LookUpCategory = 'SampleGroup' AND d.GroupNo = IFNULL(g.LookupValue, g.LookUpNo)) AS SampleGroup,
             COUNT(*) AS Audits, SUM(d.ErrorCount) AS Errors, ROUND(AVG(d.Score), 2) AS AverageScore
        FROM tmp_DailyProduction d
       WHERE d.ClosedDate = DATE(ClosedDate) AND d.AuditorNo = AuditorNo
       GROUP BY d.GroupNo ORDER BY 1;
    ELSEIF `Option` = 'ByAudit' THEN
      SELECT d.UCK, d.SampleName AS Sample, d.Advocate, DATE_FORMAT(d.CallDate, '%Y-%m-%d') AS CallDate,
             d.Score AS Score, d.ErrorCount AS Errors
        FROM tmp_DailyProduction d
       WHERE d.ClosedDate = DATE(ClosedDate) AND d.AuditorNo = AuditorNo
       ORDER BY d.UniqueCallNo;
    ELSE
      SELECT DATE_FORMAT(d.ClosedDate, '%Y-%m-%d') AS ClosedDate, d.AuditorNo, d.Auditor, COUNT(*) AS Audits,
             COUNT(DISTINCT d.SampleNo) AS Samples, SUM(d.ErrorCount) AS Errors, SUM(d.Leveraged) AS Leveraged,
             SUM(d.ManualEntry) AS ManualEntry, ROUND(AVG(d.Score), 2) AS AverageScore,
             COUNT(DISTINCT d.GroupNo) AS SampleGroups
        FROM tmp_DailyProduction d
       WHERE d.ClosedDate BETWEEN DATE(StartDate) AND DATE(EndDate)
       GROUP BY d.ClosedDate, d.AuditorNo, d.Auditor ORDER BY d.ClosedDate, d.Auditor;
    END IF;
    DROP TEMPORARY TABLE tmp_DailyProduction;
  END IF;
END //

DELIMITER ;
