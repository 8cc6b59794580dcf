USE smart;
DELIMITER //

-- Aging of the released cases of the samples in SampleList (comma list of SampleNo; empty = all)
-- (p11_uc_Inventory_Open, p11_uc_Inventory_Closed).
--   OpenAging: open cases per sample, counted by days since release.
--   OpenDetail (SampleGroupNo, 0 = any): the open cases with their days since release.
--   ClosedAging (StartDate, EndDate MM/dd/yyyy): cases closed (last updated) in the range per
--     sample, counted by days from release to close.
--   ClosedDetail: those cases, 40 columns, the last three the day counts.
CREATE PROCEDURE p11_Get_InventoryAging(IN `Option` VARCHAR(20), IN SampleList VARCHAR(4000), IN SampleGroupNo VARCHAR(20),
  IN StartDate VARCHAR(30), IN EndDate VARCHAR(30))
BEGIN
  DECLARE vFrom DATE DEFAULT STR_TO_DATE(StartDate, '%m/%d/%Y');
  DECLARE vTo DATE DEFAULT STR_TO_DATE(EndDate, '%m/%d/%Y');
  IF `Option` IN ('OpenAging', 'ClosedAging') THEN
    SELECT a.SampleTitle, SUM(a.Days <= 5) AS `0-5`, SUM(a.Days BETWEEN 6 AND 10) AS `6-10`,
           SUM(a.Days BETWEEN 11 AND 20) AS `11-20`, SUM(a.Days BETWEEN 21 AND 30) AS `21-30`,
           SUM(a.Days > 30) AS `31+`, COUNT(*) AS Total
      FROM (SELECT s.SampleTitle,
                   IF(`Option` = 'OpenAging', DATEDIFF(NOW(), i.ReleasedDate), DATEDIFF(i.UpdatedDate, i.ReleasedDate)) AS Days
              FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
             WHERE i.Deleted = 0 AND i.Released = 1
               AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, SampleList))
               AND ((`Option` = 'OpenAging' AND i.ClosedYN = 0)
                 OR (`Option` = 'ClosedAging' AND i.ClosedYN = 1 AND DATE(i.UpdatedDate) BETWEEN vFrom AND vTo))) a
     GROUP BY a.SampleTitle
     ORDER BY a.SampleTitle;
  ELSEIF `Option` = 'OpenDetail' THEN
    SELECT i.UniqueInstanceNo, s.SampleTitle, i.AccountNo, i.AccountName, i.StageNo AS Stage,
           IFNULL(u.UserName, '') AS Auditor, DATE_FORMAT(i.ReleasedDate, '%c/%e/%Y') AS ReleasedDate,
           DATEDIFF(NOW(), i.ReleasedDate) AS DaysOpen
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN sam_User u ON u.UserNo = i.AuditorNo
     WHERE i.Deleted = 0 AND i.Released = 1 AND i.ClosedYN = 0
       AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, SampleList))
       AND (IFNULL(NULLIF(SampleGroupNo, ''), '0') = '0' OR s.SampleGroupNo = SampleGroupNo)
     ORDER BY i.ReleasedDate, i.UniqueInstanceNo;
  ELSEIF `Option` = 'ClosedDetail' THEN
    SELECT i.UniqueInstanceNo,
           s.SampleTitle,
           i.AccountNo,
           i.AccountName,
           i.ClientID,
           i.ContactName,
           i.ContactPhone,
           i.ContactEmail,
           i.TransactionNo,
           i.EffectiveDate,
           i.ClientCommitDate,
           i.InvoiceDate,
           i.TemplateCompletedDate,
           i.ReconDate,
           i.ProductList,
           i.PlatformList,
           i.Plan1,
           i.Plan2,
           i.Plan3,
           i.Plan4,
           i.LiveSoc,
           i.TestSoc,
           i.ClassCount,
           i.InspectionData,
           i.TicketNumber,
           i.OriginalAuditID,
           i.SRNumber,
           i.StatementNo,
           i.InvoiceNo,
           i.DeferredAccount,
           i.BankEnrollment,
           i.PriorityNo,
           DATE_FORMAT(i.CreatedDate, '%c/%e/%Y') AS CreatedDate,
           DATE_FORMAT(i.ReleasedDate, '%c/%e/%Y') AS ReleasedDate,
           DATE_FORMAT(i.UpdatedDate, '%c/%e/%Y') AS ClosedDate,
           IFNULL(u.UserName, '') AS Auditor,
           i.StageNo AS Stage,
           DATEDIFF(i.ReleasedDate, i.CreatedDate) AS DaysToRelease,
           DATEDIFF(i.UpdatedDate, i.ReleasedDate) AS DaysToClose,
           DATEDIFF(i.UpdatedDate, i.CreatedDate) AS TotalDays
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN sam_User u ON u.UserNo = i.AuditorNo
     WHERE i.Deleted = 0 AND i.Released = 1 AND i.ClosedYN = 1 AND DATE(i.UpdatedDate) BETWEEN vFrom AND vTo
       AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, SampleList))
       AND (IFNULL(NULLIF(SampleGroupNo, ''), '0') = '0' OR s.SampleGroupNo = SampleGroupNo)
     ORDER BY i.UpdatedDate, i.UniqueInstanceNo;
  END IF;
END //

DELIMITER ;
