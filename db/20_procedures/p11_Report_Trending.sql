USE smart;
DELIMITER //

-- Benefit trending of the cases closed from StartDate through EndDate (M/d/yyyy) for the samples
-- of SampleList ("3,7"; empty = all), BO team BOTeamNo, business owner BONo, location/site
-- LocationSiteNo, business type BusinessTypeNo and market segment MarketSegment ("0"/empty = all),
-- the product and platform named ProductList/PlatformList ("-- Show All ... List --" = all) or
-- numbered ProductNo/PlatformNo (one of the case's ProductList/PlatformList). Options:
--   Trending: per month closed and sample, the cases, accurate cases, accuracy and benefit total.
--   AdditionalInformation: the cases themselves.
CREATE PROCEDURE p11_Report_Trending(IN `Option` VARCHAR(40), IN StartDate VARCHAR(30), IN EndDate VARCHAR(30),
  IN SampleList VARCHAR(4000), IN BOTeamNo VARCHAR(20), IN BONo VARCHAR(20), IN LocationSiteNo VARCHAR(20),
  IN ProductList VARCHAR(255), IN PlatformList VARCHAR(255), IN ProductNo VARCHAR(20), IN PlatformNo VARCHAR(20),
  IN BusinessTypeNo VARCHAR(20), IN MarketSegment VARCHAR(20))
BEGIN
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(StartDate, '%m/%d/%Y'), STR_TO_DATE(StartDate, '%Y-%m-%d'));
  DECLARE vTo DATE DEFAULT COALESCE(STR_TO_DATE(EndDate, '%m/%d/%Y'), STR_TO_DATE(EndDate, '%Y-%m-%d'));
  DECLARE vProduct VARCHAR(255) DEFAULT IF(IFNULL(ProductList, '') LIKE '-- Show All%', '', IFNULL(ProductList, ''));
  DECLARE vPlatform VARCHAR(255) DEFAULT IF(IFNULL(PlatformList, '') LIKE '-- Show All%', '', IFNULL(PlatformList, ''));
  IF IFNULL(NULLIF(ProductNo, ''), '0') <> '0' THEN
    SELECT c.LookupTitle INTO vProduct FROM p11_Codelist c WHERE c.LookupCategory = 'Product' AND c.LookupNo = ProductNo;
  END IF;
  IF IFNULL(NULLIF(PlatformNo, ''), '0') <> '0' THEN
    SELECT c.LookupTitle INTO vPlatform FROM p11_Codelist c WHERE c.LookupCategory = 'Platform' AND c.LookupNo = PlatformNo;
  END IF;
  DROP TEMPORARY TABLE IF EXISTS tmp_Trend;
  CREATE TEMPORARY TABLE tmp_Trend AS
    SELECT i.UniqueInstanceNo, i.SampleNo, s.SampleTitle, i.AccountNo, i.AccountName, i.PlatformList AS Platform, i.ProductList AS Product,
           b.LookupTitle AS BusinessType, m.LookupTitle AS MarketSegment, i.DateClosed, i.Accurate, IFNULL(i.BenefitAmount, 0) AS BenefitAmount
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN p11_Codelist b ON b.LookupCategory = 'Business Type' AND b.LookupNo = i.BusinessTypeNo
      LEFT JOIN p11_Codelist m ON m.LookupCategory = 'Market Segment' AND m.LookupNo = i.MarketSegmentNo
     WHERE i.Deleted = 0 AND i.DateClosed >= vFrom AND i.DateClosed < vTo + INTERVAL 1 DAY
       AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, REPLACE(SampleList, ' ', '')) > 0)
       AND (IFNULL(NULLIF(BOTeamNo, ''), '0') = '0' OR i.BOTeamNo = BOTeamNo)
       AND (IFNULL(NULLIF(BONo, ''), '0') = '0' OR i.BONo = BONo)
       AND (IFNULL(NULLIF(LocationSiteNo, ''), '0') = '0' OR i.LocationSiteNo = LocationSiteNo)
       AND (IFNULL(NULLIF(BusinessTypeNo, ''), '0') = '0' OR i.BusinessTypeNo = BusinessTypeNo)
       AND (IFNULL(NULLIF(MarketSegment, ''), '0') = '0' OR i.MarketSegmentNo = MarketSegment)
       AND (vProduct = '' OR FIND_IN_SET(vProduct, REPLACE(i.ProductList, ', ', ',')) > 0)
       AND (vPlatform = '' OR FIND_IN_SET(vPlatform, REPLACE(i.PlatformList, ', ', ',')) > 0);
  IF `Option` = 'AdditionalInformation' THEN
    SELECT t.UniqueInstanceNo AS `Instance`, t.SampleTitle AS `Sample`, t.AccountNo AS `Account`, t.AccountName AS `Account Name`,
           t.Product AS `Product`, t.Platform AS `Platform`, t.BusinessType AS `Business Type`, t.MarketSegment AS `Market Segment`,
           DATE_FORMAT(t.DateClosed, '%m/%d/%Y') AS `Closed`, IF(t.Accurate = 1, 'Yes', 'No') AS `Accurate`,
           t.BenefitAmount AS `Benefit`
      FROM tmp_Trend t ORDER BY t.DateClosed, t.UniqueInstanceNo;
  ELSE
    SELECT DATE_FORMAT(t.DateClosed, '%Y-%m') AS `Month`, t.SampleTitle AS `Sample`, COUNT(*) AS `Cases`,
           SUM(t.Accurate = 1) AS `Accurate`, CONCAT(FORMAT(100 * SUM(t.Accurate = 1) / COUNT(*), 2), ' %') AS `Accuracy`,
           SUM(t.BenefitAmount) AS `Benefit`
      FROM tmp_Trend t GROUP BY DATE_FORMAT(t.DateClosed, '%Y-%m'), t.SampleNo, t.SampleTitle ORDER BY `Month`, `Sample`;
  END IF;
  DROP TEMPORARY TABLE tmp_Trend;
END //

DELIMITER ;
