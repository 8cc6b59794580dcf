USE smart;
DELIMITER //

-- Daily production of the cases closed from StartDate through EndDate (M/d/yyyy) for the samples
-- of SampleList ("3,7"; empty = all), QR team TeamNo and auditor UserNo ("0" = all) and the
-- platform named Platform (one of a case's PlatformList; "-- Show All Platforms --" = all). Options:
--   Auditor: per day closed, sample, auditor, document/business/work type: reviewed, accurate,
--     accounts, errors removed (AuditorResponseNo 3), errors (ErrorYN), error rate, inaccurate,
--     inaccuracy rate (the grid keys).
--   BusinessType: the same counts per business type.
--   IntakeForm (SampleNo, AuditorNo, Date, DocumentTypeNo, BusinessTypeNo, WorkTypeNo): the cases of one Auditor row.
CREATE PROCEDURE p11_Report_DailyProduction(IN `Option` VARCHAR(20), IN SampleList VARCHAR(4000), IN StartDate VARCHAR(30),
  IN EndDate VARCHAR(30), IN TeamNo VARCHAR(20), IN UserNo VARCHAR(20), IN Platform VARCHAR(100), IN SampleNo VARCHAR(20),
  IN AuditorNo VARCHAR(20), IN `Date` VARCHAR(30), IN DocumentTypeNo VARCHAR(20), IN BusinessTypeNo VARCHAR(20),
  IN WorkTypeNo VARCHAR(20))
BEGIN
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(StartDate, '%m/%d/%Y'), STR_TO_DATE(StartDate, '%Y-%m-%d'));
  DECLARE vTo DATE DEFAULT COALESCE(STR_TO_DATE(EndDate, '%m/%d/%Y'), STR_TO_DATE(EndDate, '%Y-%m-%d'));
  DECLARE vAll INT DEFAULT IFNULL(Platform, '') IN ('', '-- Show All Platforms --');
  IF `Option` = 'IntakeForm' THEN
    SELECT i.UniqueInstanceNo AS `Instance`, s.SampleTitle AS `Sample`, i.AccountNo AS `Account`, i.AccountName AS `Account Name`,
           i.PlatformList AS `Platform`, DATE_FORMAT(i.DateClosed, '%m/%d/%Y') AS `Closed`,
           IF(i.Accurate = 1, 'Yes', 'No') AS `Accurate`
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
     WHERE i.Deleted = 0 AND i.SampleNo = SampleNo AND i.AuditorNo = AuditorNo
       AND DATE(i.DateClosed) = COALESCE(STR_TO_DATE(`Date`, '%m/%d/%Y'), DATE(`Date`))
       AND i.DocumentTypeNo = DocumentTypeNo AND i.BusinessTypeNo = BusinessTypeNo AND i.WorkTypeNo = WorkTypeNo
       AND (vAll OR FIND_IN_SET(Platform, REPLACE(i.PlatformList, ', ', ',')) > 0)
       AND (IFNULL(NULLIF(TeamNo, ''), '0') = '0' OR i.QRTeamNo = TeamNo)
     ORDER BY i.UniqueInstanceNo;
  ELSE
    DROP TEMPORARY TABLE IF EXISTS tmp_DP;
    CREATE TEMPORARY TABLE tmp_DP AS
      SELECT i.UniqueInstanceNo, i.SampleNo, i.AuditorNo, DATE(i.DateClosed) AS DateClosed, i.DocumentTypeNo, i.BusinessTypeNo,
             i.WorkTypeNo, i.QRTeamNo, i.PlatformList AS Platform, i.AccountNo, i.Accurate,
             (SELECT COUNT(*) FROM p11_AuditField f WHERE f.UniqueInstanceNo = i.UniqueInstanceNo AND f.ErrorYN = 1) AS Errors,
             (SELECT COUNT(*) FROM p11_AuditField f WHERE f.UniqueInstanceNo = i.UniqueInstanceNo AND f.AuditorResponseNo = 3) AS Removed
        FROM p11_IntakeForm i
       WHERE i.Deleted = 0 AND i.DateClosed >= vFrom AND i.DateClosed < vTo + INTERVAL 1 DAY
         AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, REPLACE(SampleList, ' ', '')) > 0)
         AND (IFNULL(NULLIF(TeamNo, ''), '0') = '0' OR i.QRTeamNo = TeamNo)
         AND (IFNULL(NULLIF(UserNo, ''), '0') = '0' OR i.AuditorNo = UserNo)
         AND (vAll OR FIND_IN_SET(Platform, REPLACE(i.PlatformList, ', ', ',')) > 0);
    IF `Option` = 'BusinessType' THEN
      SELECT IFNULL(b.LookupTitle, '(none)') AS `Business Type`, COUNT(*) AS `Reviewed`, SUM(d.Accurate = 1) AS `Accurate`,
             SUM(d.Accurate = 0) AS `Inaccurate`, SUM(d.Errors) AS `Errors`, SUM(d.Removed) AS `Errors Removed`
        FROM tmp_DP d LEFT JOIN p11_Codelist b ON b.LookupCategory = 'Business Type' AND b.LookupNo = d.BusinessTypeNo
       GROUP BY d.BusinessTypeNo, b.LookupTitle ORDER BY `Business Type`;
    ELSE
      SELECT d.AuditorNo, d.SampleNo, DATE_FORMAT(d.DateClosed, '%m/%d/%Y') AS DateClosed, d.DocumentTypeNo, d.BusinessTypeNo,
             d.WorkTypeNo, s.SampleTitle, t.TeamName, u.UserName AS AuditorName, MIN(d.Platform) AS Platform,
             dt.LookupTitle AS DocumentType, bt.LookupTitle AS BusinessType, wt.LookupTitle AS WorkType,
             COUNT(*) AS Reviewed, SUM(d.Accurate = 1) AS Accurate, COUNT(DISTINCT d.AccountNo) AS Accounts,
             SUM(d.Removed) AS ErrorsRemoved, SUM(d.Errors) AS Errors,
             CONCAT(FORMAT(100 * SUM(d.Errors) / COUNT(*), 2), ' %') AS ErrorRate, SUM(d.Accurate = 0) AS Inaccurate,
             CONCAT(FORMAT(100 * SUM(d.Accurate = 0) / GREATEST(SUM(d.Accurate IS NOT NULL), 1), 2), ' %') AS InaccuracyRate
        FROM tmp_DP d JOIN p11_Sample s ON s.SampleNo = d.SampleNo
        LEFT JOIN p11_Team t ON t.TeamNo = d.QRTeamNo
        LEFT JOIN sam_User u ON u.UserNo = d.AuditorNo
        LEFT JOIN p11_Codelist dt ON dt.LookupCategory = 'Document Type' AND dt.LookupNo = d.DocumentTypeNo
        LEFT JOIN p11_Codelist bt ON bt.LookupCategory = 'Business Type' AND bt.LookupNo = d.BusinessTypeNo
        LEFT JOIN p11_Codelist wt ON wt.LookupCategory = 'Work Type' AND wt.LookupNo = d.WorkTypeNo
       GROUP BY d.DateClosed, d.SampleNo, d.AuditorNo, d.DocumentTypeNo, d.BusinessTypeNo, d.WorkTypeNo,
             s.SampleTitle, t.TeamName, u.UserName, dt.LookupTitle, bt.LookupTitle, wt.LookupTitle
       ORDER BY d.DateClosed, s.SampleTitle, u.UserName;
    END IF;
    DROP TEMPORARY TABLE tmp_DP;
  END IF;
END //

DELIMITER ;
