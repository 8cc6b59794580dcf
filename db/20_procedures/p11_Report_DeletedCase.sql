USE smart;
DELIMITER //

-- The intake cases deleted from StartDate through EndDate (M/d/yyyy) for the samples of
-- SampleList ("3,7"; empty = all), who deleted them and why.
CREATE PROCEDURE p11_Report_DeletedCase(IN StartDate VARCHAR(30), IN EndDate VARCHAR(30), IN SampleList VARCHAR(4000))
BEGIN
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(StartDate, '%m/%d/%Y'), STR_TO_DATE(StartDate, '%Y-%m-%d'));
  DECLARE vTo DATE DEFAULT COALESCE(STR_TO_DATE(EndDate, '%m/%d/%Y'), STR_TO_DATE(EndDate, '%Y-%m-%d'));
  SELECT i.UniqueInstanceNo AS `Instance`, s.SampleTitle AS `Sample`, i.AccountNo AS `Account`, i.AccountName AS `Account Name`,
         DATE_FORMAT(i.DateReceived, '%m/%d/%Y') AS `Received`, u.UserName AS `Deleted By`,
         DATE_FORMAT(i.DeletedDate, '%m/%d/%Y') AS `Deleted`, i.DeleteReason AS `Reason`
    FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN sam_User u ON u.UserNo = i.DeletedBy
   WHERE i.Deleted = 1 AND i.DeletedDate >= vFrom AND i.DeletedDate < vTo + INTERVAL 1 DAY
     AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, REPLACE(SampleList, ' ', '')) > 0)
   ORDER BY i.DeletedDate, i.UniqueInstanceNo;
END //

DELIMITER ;
