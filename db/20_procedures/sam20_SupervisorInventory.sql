USE smart;
DELIMITER //

-- Supervisor inventory. Option Supervisor: the advocates' supervisors; Month: the report months
-- ('yyyy-mm-01'). Advocate: per advocate of the supervisor, the month's audits by stage
-- (1 New .. 8 Closed, Total, Skipped). AuditList: the audits of one advocate (AdvocateNo) for
-- CommandNo, a stage 1-8, 9 all of them or 10 the skipped ones.
CREATE PROCEDURE sam20_SupervisorInventory(IN `Option` VARCHAR(20), IN SupervisorNo VARCHAR(20), IN ReportMonth VARCHAR(30),
                                           IN AdvocateNo VARCHAR(20), IN CommandNo VARCHAR(10))
BEGIN
  IF `Option` = 'Supervisor' THEN
    SELECT DISTINCT u.UserNo AS LookupNo, u.UserName AS LookupTitle
      FROM Audit_CallRecord c JOIN sam_User u ON u.UserNo = c.SupervisorNo ORDER BY u.UserName, u.UserNo;
  ELSEIF `Option` = 'Month' THEN
    SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS LookupNo, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS LookupTitle
      FROM Audit_CallRecord c ORDER BY LookupNo DESC;
  ELSEIF `Option` = 'AuditList' THEN
    SELECT c.UCK, s.SampleName AS Sample, DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate, q.UserName AS Auditor,
           (SELECT t.LookupTitle FROM sam_System_CodeList t WHERE t.LookUpCategory = 'SampleStage' AND t.LookupValue = c.StageNo) AS Stage,
           c.Score AS Score
      FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo LEFT JOIN sam_User q ON q.UserNo = c.AuditorNo
     WHERE c.SupervisorNo = SupervisorNo AND c.ReportMonth = DATE(ReportMonth) AND c.AdvocateNo = AdvocateNo
       AND (CommandNo = '9' OR c.StageNo = CommandNo)
     ORDER BY c.CallDate, c.UniqueCallNo;
  ELSE
    SELECT c.AdvocateNo, SUBSTRING_INDEX(u.UserName, ' ', 1) AS FirstName,
           TRIM(SUBSTRING(u.UserName, LENGTH(SUBSTRING_INDEX(u.UserName, ' ', 1)) + 1)) AS LastName, u.NTID,
           SUM(c.StageNo = 1) AS S1, SUM(c.StageNo = 2) AS S2, SUM(c.StageNo = 3) AS S3, SUM(c.StageNo = 4) AS S4,
           SUM(c.StageNo = 5) AS S5, SUM(c.StageNo = 6) AS S6, SUM(c.StageNo = 7) AS S7, SUM(c.StageNo = 8) AS S8,
           COUNT(*) AS S9, SUM(c.StageNo = 10) AS S10
      FROM Audit_CallRecord c JOIN sam_User u ON u.UserNo = c.AdvocateNo
     WHERE c.SupervisorNo = SupervisorNo AND c.ReportMonth = DATE(ReportMonth)
     GROUP BY c.AdvocateNo, u.UserName, u.NTID ORDER BY u.UserName;
  END IF;
END //

DELIMITER ;
