USE smart;
DELIMITER //

-- Inventory report. Lists: Month ('yyyy-mm-01'), SampleGroup, SampleType / Product / LOB ('-- All --'
-- (0) first). Sample: per sample of the group (type, product, line of business: 0 = all; Status 1
-- only active samples) the month's audits by stage. Advocate: per advocate, of one sample (SampleNo;
-- 0 every sample of the group, -1 none). AuditListAL: one advocate's audits (AdvocateNo) of SampleNo
-- (0 = every sample of the group); AuditLevelTop: the audits of the sample Flag. CommandNo is the
-- stage: 1-8, 9 all, 10 skipped.
CREATE PROCEDURE sam20_Inventory(IN `Option` VARCHAR(20), IN ReportMonth VARCHAR(30), IN SampleGroupNo VARCHAR(20),
                                 IN SampleTypeNo VARCHAR(20), IN ProductNo VARCHAR(20), IN LineOfBusinessNo VARCHAR(20),
                                 IN Status VARCHAR(5), IN SampleNo VARCHAR(20), IN AdvocateNo VARCHAR(20),
                                 IN CommandNo VARCHAR(10), IN Flag VARCHAR(20))
BEGIN
  IF `Option` = 'Month' THEN
    SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m-01') AS LookupNo, DATE_FORMAT(c.ReportMonth, '%Y-%m') AS LookupTitle
      FROM Audit_CallRecord c ORDER BY LookupNo DESC;
  ELSEIF `Option` = 'SampleGroup' THEN
    SELECT IFNULL(g.LookupValue, g.LookUpNo) AS LookupNo, g.LookupTitle
      FROM sam_System_CodeList g WHERE g.LookUpCategory = 'SampleGroup' AND g.Status = 1 AND g.Deleted = 0
     ORDER BY g.SortOrder, g.LookUpNo;
  ELSEIF `Option` IN ('SampleType', 'Product', 'LOB') THEN
    SELECT '0' AS LookupNo, '-- All --' AS LookupTitle, 0 AS SortOrder, 0 AS k
    UNION ALL
    SELECT IFNULL(l.LookupValue, l.LookUpNo), l.LookupTitle, l.SortOrder, l.LookUpNo
      FROM sam_System_CodeList l
     WHERE l.LookUpCategory = CASE `Option` WHEN 'LOB' THEN 'LineOfBusiness' ELSE `Option` END AND l.Status = 1 AND l.Deleted = 0
     ORDER BY SortOrder, k;
  ELSE
    DROP TEMPORARY TABLE IF EXISTS tmp_Inventory;
    CREATE TEMPORARY TABLE tmp_Inventory AS
      SELECT c.*, s.SampleName, s.SampleSize, s.Status AS SampleStatus, s.ErrorAttributes AS SampleErrorAttributes
        FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
       WHERE c.ReportMonth = DATE(ReportMonth) AND s.SampleGroupNo = SampleGroupNo
         AND (IFNULL(SampleTypeNo, '0') IN ('0', '') OR s.SampleTypeNo = SampleTypeNo)
         AND (IFNULL(ProductNo, '0') IN ('0', '') OR c.ProductNo = ProductNo)
         AND (IFNULL(LineOfBusinessNo, '0') IN ('0', '') OR c.LineOfBusinessNo = LineOfBusinessNo)
         AND (IFNULL(Status, '0') <> '1' OR s.Status = 1);
    IF `Option` IN ('AuditListAL', 'AuditLevelTop') THEN
      SELECT i.UCK, i.SampleName AS Sample, IF(i.Leveraged, '(PG-L)', '') AS PGL, a.UserName AS Advocate, q.UserName AS Auditor,
             DATE_FORMAT(i.CallDate, '%Y-%m-%d') AS CallDate, i.ErrorCount AS Errors, i.Score AS Score,
             i.Comment AS SkipReason, DATE_FORMAT(i.ClosedDate, '%Y-%m-%d') AS SkippedDate
        FROM tmp_Inventory i LEFT JOIN sam_User a ON a.UserNo = i.AdvocateNo LEFT JOIN sam_User q ON q.UserNo = i.AuditorNo
       WHERE (CommandNo = '9' OR i.StageNo = CommandNo)
         AND CASE WHEN `Option` = 'AuditLevelTop' THEN i.SampleNo = Flag
                  ELSE i.AdvocateNo = AdvocateNo AND (SampleNo = '0' OR i.SampleNo = SampleNo) END
       ORDER BY i.CallDate, i.UniqueCallNo;
    ELSEIF `Option` = 'Advocate' THEN
      SELECT i.AdvocateNo, SUBSTRING_INDEX(u.UserName, ' ', 1) AS FirstName,
             TRIM(SUBSTRING(u.UserName, LENGTH(SUBSTRING_INDEX(u.UserName, ' ', 1)) + 1)) AS LastName,
             SUM(i.StageNo = 1) AS S1, SUM(i.StageNo = 2) AS S2, SUM(i.StageNo = 3) AS S3, SUM(i.StageNo = 4) AS S4,
             SUM(i.StageNo = 5) AS S5, SUM(i.StageNo = 6) AS S6, SUM(i.StageNo = 7) AS S7, SUM(i.StageNo = 8) AS S8,
             COUNT(*) AS S9, SUM(i.StageNo = 10) AS S10, 0 AS Uploads, SUM(i.Leveraged) AS Leveraged,
             SUM(i.ManualEntry) AS ManualEntry, SUM(i.GSPOffice) AS GSPOffice
        FROM tmp_Inventory i JOIN sam_User u ON u.UserNo = i.AdvocateNo
       WHERE SampleNo = '0' OR i.SampleNo = SampleNo
       GROUP BY i.AdvocateNo, u.UserName ORDER BY u.UserName;
    ELSE
      SELECT i.SampleNo, i.SampleErrorAttributes + 0 AS ErrorAttributes, i.SampleName, i.SampleNo AS Flag,
             SUM(i.StageNo = 1) AS S1, SUM(i.StageNo = 2) AS S2, SUM(i.StageNo = 3) AS S3, SUM(i.StageNo = 4) AS S4,
             SUM(i.StageNo = 5) AS S5, SUM(i.StageNo = 6) AS S6, SUM(i.StageNo = 7) AS S7, SUM(i.StageNo = 8) AS S8,
             COUNT(*) AS S9, SUM(i.StageNo = 10) AS S10, IFNULL(MIN(i.SampleSize), 0) AS SampleSize, 0 AS Uploads,
             MIN(i.SampleStatus) + 0 AS SampleStatus
        FROM tmp_Inventory i
       GROUP BY i.SampleNo, i.SampleName, i.SampleErrorAttributes ORDER BY i.SampleName, i.SampleNo;
    END IF;
    DROP TEMPORARY TABLE tmp_Inventory;
  END IF;
END //

DELIMITER ;
