USE smart;
DELIMITER //

-- Errors removed from call audits of the report months FromDate to ToDate ('YYYY-MM'), audited by
-- the auditors of QA supervisor SupervisorNo's teams (0: all). Option List: the report grid;
-- Excel: the same rows with the call's details for the export.
CREATE PROCEDURE sam20_RemovalReason(IN `Option` VARCHAR(10), IN FromDate VARCHAR(30), IN ToDate VARCHAR(30),
  IN SupervisorNo VARCHAR(20))
BEGIN
  DECLARE vFrom DATE DEFAULT STR_TO_DATE(CONCAT(FromDate, '-01'), '%Y-%m-%d');
  DECLARE vTo DATE DEFAULT STR_TO_DATE(CONCAT(ToDate, '-01'), '%Y-%m-%d');
  DECLARE vSup INT DEFAULT IFNULL(NULLIF(SupervisorNo, ''), 0);
  DROP TEMPORARY TABLE IF EXISTS tmp_Removed;
  CREATE TEMPORARY TABLE tmp_Removed AS
    SELECT c.UniqueCallNo, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth, g.LookupTitle AS SampleGroup,
           s.SampleName, a.UserName AS AuditorName, v.UserName AS AdvocateName, DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS CallDate,
           e.ErrorNo, e.QuestionNo, e.ErrorCode, ec.ErrorDetail, e.DeductPoint, r.LookupTitle AS RemovalReason,
           rb.UserName AS RemovedBy, DATE_FORMAT(e.RemovedDate, '%Y-%m-%d') AS RemovedDate, e.Comments
      FROM Audit_CallError e
      JOIN Audit_CallRecord c ON c.UniqueCallNo = e.UniqueCallNo
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = c.SampleGroupNo
      LEFT JOIN sam_Sample s ON s.SampleNo = c.SampleNo
      LEFT JOIN sam_User a ON a.UserNo = c.AuditorNo
      LEFT JOIN sam_User v ON v.UserNo = c.AdvocateNo
      LEFT JOIN sam_ErrorCode ec ON ec.ErrorCode = e.ErrorCode
      LEFT JOIN sam_System_CodeList r ON r.LookUpNo = e.RemovalReasonNo
      LEFT JOIN sam_User rb ON rb.UserNo = e.RemovedBy
     WHERE e.Removed = 1 AND c.Deleted = 0 AND c.ReportMonth BETWEEN vFrom AND vTo
       AND (vSup = 0 OR EXISTS (SELECT 1 FROM sam_BuddyGroupMember m JOIN sam_BuddyGroup t ON t.TeamNo = m.TeamNo
                                 WHERE m.UserNo = c.AuditorNo AND m.CurrentStatus = 1 AND t.SupervisorNo = vSup));
  IF `Option` = 'Excel' THEN
    SELECT UniqueCallNo, ReportMonth, SampleGroup, SampleName, AuditorName, AdvocateName, CallDate, QuestionNo,
           ErrorCode, ErrorDetail, DeductPoint, RemovalReason, RemovedBy, RemovedDate, Comments
      FROM tmp_Removed ORDER BY ReportMonth, UniqueCallNo, ErrorNo;
  ELSE
    SELECT UniqueCallNo, ReportMonth, SampleName, AuditorName, ErrorDetail, RemovalReason, RemovedBy, RemovedDate
      FROM tmp_Removed ORDER BY ReportMonth, UniqueCallNo, ErrorNo;
  END IF;
  DROP TEMPORARY TABLE tmp_Removed;
END //

DELIMITER ;
