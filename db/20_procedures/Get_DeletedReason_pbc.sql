USE smart;
DELIMITER //

-- Deleted audits report. Options SG_DDL (sample groups), ReportDDL (report months of deleted
-- calls), QA_DDL (QA supervisors) fill the filters as LookupTitle/LookupNo, "0" standing for all;
-- S lists the deleted calls matching SampleGroupNo, ReportMonth, SupervisorNo (0 = all) and
-- SkipReasonNo (0 = all).
CREATE PROCEDURE Get_DeletedReason_pbc(IN `Option` VARCHAR(20), IN SampleGroupNo INT, IN ReportMonth VARCHAR(20),
  IN SupervisorNo INT, IN SkipReasonNo VARCHAR(20))
BEGIN
  IF `Option` = 'SG_DDL' THEN
    SELECT '-- All --' AS LookupTitle, '0' AS LookupNo, -1 AS SortOrder, 0 AS SortNo
    UNION ALL
    SELECT g.LookupTitle, g.LookUpNo, g.SortOrder, g.LookUpNo AS SortNo FROM sam_System_CodeList g
     WHERE g.LookUpCategory = 'SampleGroup' AND g.Status = 1 AND g.Deleted = 0
     ORDER BY SortOrder, SortNo;
  ELSEIF `Option` = 'ReportDDL' THEN
    SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m') AS LookupTitle, DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS LookupNo
      FROM Audit_CallRecord c WHERE c.Deleted = 1 AND c.ReportMonth IS NOT NULL
     ORDER BY LookupNo DESC;
  ELSEIF `Option` = 'QA_DDL' THEN
    SELECT '-- All --' AS LookupTitle, '0' AS LookupNo, '' AS SortName
    UNION
    SELECT u.UserName, u.UserNo, u.UserName FROM Audit_CallRecord c JOIN sam_User u ON u.UserNo = c.QASupervisorNo
     ORDER BY SortName, LookupNo;
  ELSEIF `Option` = 'S' THEN
    SELECT c.CallTransactionID, g.LookupTitle AS AuditStream, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS ReportMonth,
           q.UserName AS QASupervisor, a.UserName AS Auditor, v.UserName AS Advocate,
           r.LookupTitle AS SkipReason, c.DeletedComments AS Comments, d.UserName AS DeletedBy, c.DateDeleted
      FROM Audit_CallRecord c
      LEFT JOIN sam_System_CodeList g ON g.LookUpNo = c.SampleGroupNo
      LEFT JOIN sam_System_CodeList r ON r.LookUpNo = c.SkipReasonNo
      LEFT JOIN sam_User q ON q.UserNo = c.QASupervisorNo
      LEFT JOIN sam_User a ON a.UserNo = c.AuditorNo
      LEFT JOIN sam_User v ON v.UserNo = c.AdvocateNo
      LEFT JOIN sam_User d ON d.UserNo = c.DeletedBy
     WHERE c.Deleted = 1
       AND (IFNULL(SampleGroupNo, 0) = 0 OR c.SampleGroupNo = SampleGroupNo)
       AND (IFNULL(ReportMonth, '') = '' OR c.ReportMonth = ReportMonth)
       AND (IFNULL(SupervisorNo, 0) = 0 OR c.QASupervisorNo = SupervisorNo)
       AND (IFNULL(SkipReasonNo, '0') IN ('', '0') OR c.SkipReasonNo = SkipReasonNo)
     ORDER BY c.ReportMonth DESC, c.CallTransactionID;
  END IF;
END //

DELIMITER ;
