USE smart;
DELIMITER //

-- The rebuttal (re-evaluation request) report over the call audits of a report month (a date) and
-- sample group, narrowed by SampleNo, AuditorNo and RemovalReason (0: all). Options: Sample,
-- Auditor and RemovalReason fill the lists (after an "All" row); Summary: per auditor, audits and
-- their rebuttals by outcome; AuditDetail: auditor AuditorNo's audits; RebuttalDetail: the rebuttals.
CREATE PROCEDURE sam20_RebuttalReport(IN `Option` VARCHAR(20), IN ReportMonth VARCHAR(30), IN SampleGroupNo VARCHAR(20),
  IN SampleNo VARCHAR(20), IN AuditorNo VARCHAR(20), IN RemovalReason VARCHAR(20))
BEGIN
  DECLARE vMonth DATE DEFAULT DATE_FORMAT(COALESCE(STR_TO_DATE(ReportMonth, '%Y-%m-%d'), STR_TO_DATE(ReportMonth, '%m/%d/%Y')), '%Y-%m-01');
  DECLARE vSample INT DEFAULT IFNULL(NULLIF(SampleNo, ''), 0);
  DECLARE vAuditor INT DEFAULT IFNULL(NULLIF(AuditorNo, ''), 0);
  DECLARE vReason INT DEFAULT IFNULL(NULLIF(RemovalReason, ''), 0);
  IF `Option` = 'Sample' THEN
    SELECT 'All Samples' AS LookupTitle, 0 AS LookupNo, 0 AS SortKey
    UNION ALL
    SELECT DISTINCT s.SampleName, s.SampleNo, 1 FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
     WHERE c.SampleGroupNo = NULLIF(SampleGroupNo, '')
     ORDER BY SortKey, LookupTitle, LookupNo;
  ELSEIF `Option` = 'Auditor' THEN
    SELECT 'All Auditors' AS LookupTitle, 0 AS LookupNo, 0 AS SortKey
    UNION ALL
    SELECT DISTINCT u.UserName, u.UserNo, 1 FROM Audit_CallRecord c JOIN sam_User u ON u.UserNo = c.AuditorNo
     WHERE c.SampleGroupNo = NULLIF(SampleGroupNo, '')
     ORDER BY SortKey, LookupTitle, LookupNo;
  ELSEIF `Option` = 'RemovalReason' THEN
    SELECT 'All Reasons' AS LookupTitle, 0 AS LookupNo, -1 AS SortOrder
    UNION ALL
    SELECT r.LookupTitle, r.LookUpNo, r.SortOrder FROM sam_System_CodeList r
     WHERE r.LookUpCategory = 'RemovalReason' AND r.Status = 1 AND r.Deleted = 0
     ORDER BY SortOrder, LookupNo;
  ELSE
    DROP TEMPORARY TABLE IF EXISTS tmp_RebuttalCall;
    CREATE TEMPORARY TABLE tmp_RebuttalCall AS
      SELECT c.UniqueCallNo, c.AuditorNo, c.SampleNo, c.AdvocateNo, c.CallDate, c.AuditDate, c.Score
        FROM Audit_CallRecord c
       WHERE c.Deleted = 0 AND c.ReportMonth = vMonth AND c.SampleGroupNo = NULLIF(SampleGroupNo, '')
         AND (vSample = 0 OR c.SampleNo = vSample) AND (vAuditor = 0 OR c.AuditorNo = vAuditor);
    IF `Option` = 'Summary' THEN
      SELECT c.AuditorNo, a.UserName AS AuditorName, COUNT(DISTINCT c.UniqueCallNo) AS Audits, COUNT(r.RebuttalNo) AS Rebuttals,
             IFNULL(SUM(r.Status = 1), 0) AS Accepted, IFNULL(SUM(r.Status = 2), 0) AS Denied, IFNULL(SUM(r.Status = 0), 0) AS Pending
        FROM tmp_RebuttalCall c
        JOIN sam_User a ON a.UserNo = c.AuditorNo
        LEFT JOIN Audit_Rebuttal r ON r.UniqueCallNo = c.UniqueCallNo AND (vReason = 0 OR r.RemovalReasonNo = vReason)
       GROUP BY c.AuditorNo, a.UserName
       ORDER BY a.UserName, c.AuditorNo;
    ELSEIF `Option` = 'AuditDetail' THEN
      SELECT c.UniqueCallNo, s.SampleName, v.UserName AS AdvocateName, DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate,
             DATE_FORMAT(c.AuditDate, '%Y-%m-%d') AS AuditDate, c.Score,
             (SELECT COUNT(*) FROM Audit_CallError e WHERE e.UniqueCallNo = c.UniqueCallNo) AS Errors,
             (SELECT COUNT(*) FROM Audit_Rebuttal r WHERE r.UniqueCallNo = c.UniqueCallNo
                 AND (vReason = 0 OR r.RemovalReasonNo = vReason)) AS Rebuttals
        FROM tmp_RebuttalCall c
        LEFT JOIN sam_Sample s ON s.SampleNo = c.SampleNo
        LEFT JOIN sam_User v ON v.UserNo = c.AdvocateNo
       WHERE c.AuditorNo = AuditorNo
       ORDER BY c.AuditDate, c.UniqueCallNo;
    ELSEIF `Option` = 'RebuttalDetail' THEN
      SELECT r.RebuttalNo, c.UniqueCallNo, s.SampleName, a.UserName AS AuditorName, ec.ErrorDetail, q.UserName AS RequestedBy,
             DATE_FORMAT(r.RequestDate, '%Y-%m-%d') AS RequestDate,
             CASE r.Status WHEN 1 THEN 'Accepted' WHEN 2 THEN 'Denied' ELSE 'Pending' END AS Outcome,
             rr.LookupTitle AS RemovalReason, r.Comments
        FROM tmp_RebuttalCall c
        JOIN Audit_Rebuttal r ON r.UniqueCallNo = c.UniqueCallNo
        LEFT JOIN Audit_CallError e ON e.ErrorNo = r.ErrorNo
        LEFT JOIN sam_ErrorCode ec ON ec.ErrorCode = e.ErrorCode
        LEFT JOIN sam_Sample s ON s.SampleNo = c.SampleNo
        LEFT JOIN sam_User a ON a.UserNo = c.AuditorNo
        LEFT JOIN sam_User q ON q.UserNo = r.RequestedBy
        LEFT JOIN sam_System_CodeList rr ON rr.LookUpNo = r.RemovalReasonNo
       WHERE vReason = 0 OR r.RemovalReasonNo = vReason
       ORDER BY r.RequestDate, r.RebuttalNo;
    END IF;
    DROP TEMPORARY TABLE tmp_RebuttalCall;
  END IF;
END //

DELIMITER ;
