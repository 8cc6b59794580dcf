USE smart;
DELIMITER //

-- GSP accuracy. Option Vendor / Stream: the lists ('-- All --' first). Partner / Group / Sample:
-- the GSP calls (those with a vendor) of the report month ('yyyy-mm', the month list's text),
-- of the vendor (its name; '-- All --' = every vendor) and audit stream (0 = all), one row per
-- vendor, sample group or sample. ReportTypeNo is a GSPReportType code: value 1 the share of
-- calls without errors, 2 the average overall score.
CREATE PROCEDURE sam20_GSP_Accuracy(IN `Option` VARCHAR(20), IN ReportMonth VARCHAR(30), IN Vendor VARCHAR(100),
                                    IN GSPAuditStream VARCHAR(20), IN ReportTypeNo VARCHAR(20))
BEGIN
  DECLARE rt VARCHAR(10) DEFAULT IFNULL((SELECT r.LookupValue FROM sam_System_CodeList r
                                          WHERE r.LookUpCategory = 'GSPReportType' AND r.LookUpNo = ReportTypeNo), '1');
  IF `Option` = 'Vendor' THEN
    SELECT '0' AS LookupNo, '-- All --' AS LookupTitle
    UNION ALL
    SELECT * FROM (SELECT DISTINCT c.Vendor, c.Vendor AS t FROM Audit_CallRecord c WHERE c.Vendor IS NOT NULL ORDER BY c.Vendor) v;
  ELSEIF `Option` = 'Stream' THEN
    SELECT '0' AS LookupNo, '-- All --' AS LookupTitle, 0 AS SortOrder
    UNION ALL
    SELECT IFNULL(t.LookupValue, t.LookUpNo), t.LookupTitle, t.SortOrder
      FROM sam_System_CodeList t WHERE t.LookUpCategory = 'GSPAuditStream' AND t.Status = 1 AND t.Deleted = 0
     ORDER BY SortOrder;
  ELSE
    SELECT CASE `Option` WHEN 'Partner' THEN c.Vendor
                         WHEN 'Group' THEN (SELECT MIN(g.LookupTitle) FROM sam_System_CodeList g
                                             WHERE g.LookUpCategory = 'SampleGroup' AND s.SampleGroupNo = IFNULL(g.LookupValue, g.LookUpNo))
                         ELSE s.SampleName END AS `Name`,
           COUNT(*) AS Audits, SUM(c.ErrorCount) AS Errors,
           ROUND(CASE rt WHEN '2' THEN AVG(c.Score) ELSE 100 * SUM(c.ErrorCount = 0) / COUNT(*) END, 2) AS Accuracy
      FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
     WHERE c.Vendor IS NOT NULL AND DATE_FORMAT(c.ReportMonth, '%Y-%m') = ReportMonth
       AND (Vendor = '-- All --' OR c.Vendor = Vendor)
       AND (IFNULL(GSPAuditStream, '0') IN ('0', '') OR c.GSPAuditStream = GSPAuditStream)
     GROUP BY CASE `Option` WHEN 'Partner' THEN c.Vendor WHEN 'Group' THEN s.SampleGroupNo ELSE s.SampleNo END
     ORDER BY 1;
  END IF;
END //

DELIMITER ;
