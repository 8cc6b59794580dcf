USE smart;
DELIMITER //

-- Benefit results (p11_Report_BenefitResult, Report_BenefitResultBO) of the benefit audits
-- (p11_BenefitAudit) of the cases of SampleList audited from StartDate to EndDate (m/d/yyyy).
-- Filters (0, empty or the list's "-- Show All ..." text = any): BOTeamNo, BONo, LocationSiteNo,
-- ProductList / PlatformList (a title in the case's lists), BusinessType and MarketSegment (titles);
-- ExcludeIterative, ExcludeProject, OnlyBOOwned: "True" / "False".
-- Option: BOTeam (a row per BO team), BusinessOwner (per business owner), AuditDetail (per case),
-- Monthly (per month of the audit date). Ratios: point ascertainment 1 - C/B, discrepancy C/B.
CREATE PROCEDURE p11_Report_BenefitResult(IN `Option` VARCHAR(20), IN SampleList VARCHAR(2000), IN StartDate VARCHAR(30),
  IN EndDate VARCHAR(30), IN BOTeamNo VARCHAR(20), IN BONo VARCHAR(20), IN RollUp VARCHAR(10), IN LocationSiteNo VARCHAR(20),
  IN ExcludeIterative VARCHAR(10), IN ExcludeProject VARCHAR(10), IN OnlyBOOwned VARCHAR(10), IN ProductList VARCHAR(255),
  IN PlatformList VARCHAR(255), IN BusinessType VARCHAR(255), IN MarketSegment VARCHAR(255))
BEGIN
  DECLARE vList VARCHAR(2000) DEFAULT REPLACE(IFNULL(SampleList, ''), ' ', '');
  DECLARE vFrom DATE DEFAULT IFNULL(STR_TO_DATE(StartDate, '%m/%d/%Y'), '1900-01-01');
  DECLARE vTo DATE DEFAULT IFNULL(STR_TO_DATE(EndDate, '%m/%d/%Y'), '9999-12-30');
  DECLARE vTeam INT DEFAULT IFNULL(NULLIF(BOTeamNo, ''), 0);
  DECLARE vBO INT DEFAULT IFNULL(NULLIF(BONo, ''), 0);
  DECLARE vSite INT DEFAULT IFNULL(NULLIF(LocationSiteNo, ''), 0);
  DECLARE vProduct VARCHAR(255) DEFAULT IF(IFNULL(ProductList, '') LIKE '--%', '', IFNULL(ProductList, ''));
  DECLARE vPlatform VARCHAR(255) DEFAULT IF(IFNULL(PlatformList, '') LIKE '--%', '', IFNULL(PlatformList, ''));
  DECLARE vType VARCHAR(255) DEFAULT IF(IFNULL(BusinessType, '') LIKE '--%', '', IFNULL(BusinessType, ''));
  DECLARE vSegment VARCHAR(255) DEFAULT IF(IFNULL(MarketSegment, '') LIKE '--%', '', IFNULL(MarketSegment, ''));

  DROP TEMPORARY TABLE IF EXISTS tmp_BenefitResult;
  CREATE TEMPORARY TABLE tmp_BenefitResult AS
  SELECT b.UniqueInstanceNo, i.SampleNo, s.SampleTitle, i.AccountNo, i.AccountName, i.ProductList, i.PlatformList,
         bt.LookupTitle AS BusinessType, ms.LookupTitle AS MarketSegment, b.BOTeamNo, t.TeamName AS BOTeam, b.BONo,
         u.UserName AS BOName, b.AuditDate, b.Iterative, b.Project, b.BOOwned, b.PointsAudited, b.PointsInError
    FROM p11_BenefitAudit b
    JOIN p11_IntakeForm i ON i.UniqueInstanceNo = b.UniqueInstanceNo
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN p11_Team t ON t.TeamNo = b.BOTeamNo
    LEFT JOIN sam_User u ON u.UserNo = b.BONo
    LEFT JOIN p11_Codelist bt ON bt.LookupCategory = 'Business Type' AND bt.LookupNo = i.BusinessTypeNo
    LEFT JOIN p11_Codelist ms ON ms.LookupCategory = 'Market Segment' AND ms.LookupNo = b.MarketSegmentNo
   WHERE i.Deleted = 0 AND FIND_IN_SET(i.SampleNo, vList) > 0
     AND b.AuditDate >= vFrom AND b.AuditDate < DATE_ADD(vTo, INTERVAL 1 DAY)
     AND (vTeam = 0 OR b.BOTeamNo = vTeam) AND (vBO = 0 OR b.BONo = vBO) AND (vSite = 0 OR b.LocationSiteNo = vSite)
     AND (IFNULL(ExcludeIterative, '') <> 'True' OR b.Iterative = 0)
     AND (IFNULL(ExcludeProject, '') <> 'True' OR b.Project = 0)
     AND (IFNULL(OnlyBOOwned, '') <> 'True' OR b.BOOwned = 1)
     AND (vProduct = '' OR FIND_IN_SET(vProduct, REPLACE(IFNULL(i.ProductList, ''), ', ', ',')) > 0)
     AND (vPlatform = '' OR FIND_IN_SET(vPlatform, REPLACE(IFNULL(i.PlatformList, ''), ', ', ',')) > 0)
     AND (vType = '' OR bt.LookupTitle = vType)
     AND (vSegment = '' OR ms.LookupTitle = vSegment);

  IF `Option` IN ('BOTeam', 'BusinessOwner') THEN
    SELECT IF(`Option` = 'BOTeam', MAX(r.BOTeam), MAX(r.BOName)) AS Title, r.BOTeamNo AS TeamNo, MAX(r.BONo) AS BONo,
           DATE_FORMAT(vFrom, '%m/%d/%Y') AS StartDate, DATE_FORMAT(vTo, '%m/%d/%Y') AS EndDate, MAX(r.BOTeam) AS BOTeam,
           CONCAT(FORMAT(100 * (1 - SUM(r.PointsInError) / SUM(r.PointsAudited)), 2), ' %') AS PointAscertainment,
           CONCAT(FORMAT(100 * SUM(r.PointsInError) / SUM(r.PointsAudited), 2), ' %') AS PointDiscrepancy,
           COUNT(*) AS CasesAudited, SUM(r.PointsInError > 0) AS CasesInError,
           CONCAT(FORMAT(100 * SUM(r.PointsInError > 0) / COUNT(*), 2), ' %') AS CaseErrorRate,
           SUM(r.PointsAudited) AS PointsAudited, SUM(r.PointsInError) AS PointsInError,
           FORMAT(SUM(r.PointsInError) / COUNT(*), 2) AS ErrorsPerCase
      FROM tmp_BenefitResult r
     GROUP BY r.BOTeamNo, IF(`Option` = 'BOTeam', 0, r.BONo)
     ORDER BY Title, r.BOTeamNo;
  ELSEIF `Option` = 'Monthly' THEN
    SELECT DATE_FORMAT(r.AuditDate, '%M %Y') AS MonthTitle,
           DATE_FORMAT(MIN(r.AuditDate), '%m/01/%Y') AS `Month`, DATE_FORMAT(LAST_DAY(MIN(r.AuditDate)), '%m/%d/%Y') AS EndOfMonth,
           COUNT(*) AS CasesAudited, SUM(r.PointsAudited) AS PointsAudited, SUM(r.PointsInError) AS PointsInError,
           CONCAT(FORMAT(100 * (1 - SUM(r.PointsInError) / SUM(r.PointsAudited)), 2), ' %') AS PointAscertainment
      FROM tmp_BenefitResult r
     GROUP BY DATE_FORMAT(r.AuditDate, '%Y-%m'), DATE_FORMAT(r.AuditDate, '%M %Y')
     ORDER BY DATE_FORMAT(r.AuditDate, '%Y-%m');
  ELSE
    SELECT r.UniqueInstanceNo, r.SampleTitle, r.AccountNo, r.AccountName, r.ProductList, r.PlatformList, r.BusinessType,
           r.MarketSegment, r.BOName, DATE_FORMAT(r.AuditDate, '%Y-%m-%d') AS AuditDate,
           CONCAT(FORMAT(100 * (1 - r.PointsInError / r.PointsAudited), 2), ' %') AS PointAscertainment,
           CONCAT(FORMAT(100 * r.PointsInError / r.PointsAudited, 2), ' %') AS PointDiscrepancy,
           IF(r.Iterative = 1, 'Yes', 'No') AS Iterative, IF(r.Project = 1, 'Yes', 'No') AS Project,
           IF(r.BOOwned = 1, 'Yes', 'No') AS BOOwned, r.BOTeam, r.PointsAudited, r.PointsInError
      FROM tmp_BenefitResult r
     ORDER BY r.AuditDate, r.UniqueInstanceNo;
  END IF;
  DROP TEMPORARY TABLE IF EXISTS tmp_BenefitResult;
END //

DELIMITER ;
