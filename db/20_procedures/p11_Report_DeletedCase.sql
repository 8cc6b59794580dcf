USE smart;
DELIMITER //

-- The intake cases deleted from StartDate through EndDate (M/d/yyyy) for the samples of
-- SampleList ("3,7"; empty = all), who deleted them (the last update of a deleted case is its
-- deletion) and why (p11 code list DeleteReasonCode).
CREATE PROCEDURE p11_Report_DeletedCase(IN StartDate VARCHAR(30), IN EndDate VARCHAR(30), IN SampleList VARCHAR(4000))
BEGIN
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(StartDate, '%m/%d/%Y'), STR_TO_DATE(StartDate, '%Y-%m-%d'));
  DECLARE vTo DATE DEFAULT COALESCE(STR_TO_DATE(EndDate, '%m/%d/%Y'), STR_TO_DATE(EndDate, '%Y-%m-%d'));
  SELECT i.UniqueInstanceNo AS `Instance`, s.SampleTitle AS `Sample`, i.AccountNo AS `Account`, i.AccountName AS `Account Name`,
         DATE_FORMAT(i.CreatedDate, '%m/%d/%Y') AS `Received`, u.UserName AS `Deleted By`,
         DATE_FORMAT(i.UpdatedDate, '%m/%d/%Y') AS `Deleted`, r.LookupTitle AS `Reason`
    FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN sam_User u ON u.UserNo = i.UpdatedBy
    LEFT JOIN p11_Codelist r ON r.LookupCategory = 'DeleteReasonCode' AND r.LookupNo = i.DeleteReasonCode
   WHERE i.Deleted = 1 AND i.UpdatedDate >= vFrom AND i.UpdatedDate < vTo + INTERVAL 1 DAY
     AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, REPLACE(SampleList, ' ', '')) > 0)
   ORDER BY i.UpdatedDate, i.UniqueInstanceNo;
END //

DELIMITER ;
