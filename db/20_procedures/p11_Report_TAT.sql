USE smart;
DELIMITER //

-- Turnaround times of the cases closed from StartDate through EndDate (M/d/yyyy) for the samples
-- of SampleList ("3,7"; empty = all), BO team/member and QR team/auditor ("0"
-- = all); received = the case's CreatedDate. Options:
--   Overall: per sample, the cases, average and longest days from received to closed.
--   Intake: per case, its dates and days from received to closed.
--   Stage: per sample, the average days received→assigned, assigned→reviewed, reviewed→closed.
CREATE PROCEDURE p11_Report_TAT(IN `Option` VARCHAR(20), IN SampleList VARCHAR(4000), IN StartDate VARCHAR(30),
  IN EndDate VARCHAR(30), IN BOTeamNo VARCHAR(20), IN BONo VARCHAR(20), IN QRTeamNo VARCHAR(20), IN AuditorNo VARCHAR(20))
BEGIN
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(StartDate, '%m/%d/%Y'), STR_TO_DATE(StartDate, '%Y-%m-%d'));
  DECLARE vTo DATE DEFAULT COALESCE(STR_TO_DATE(EndDate, '%m/%d/%Y'), STR_TO_DATE(EndDate, '%Y-%m-%d'));
  DROP TEMPORARY TABLE IF EXISTS tmp_TAT;
  CREATE TEMPORARY TABLE tmp_TAT AS
    SELECT i.UniqueInstanceNo, i.SampleNo, s.SampleTitle, i.AccountNo, i.CreatedDate AS DateReceived, i.DateAssigned, i.DateReviewed, i.DateClosed
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
     WHERE i.Deleted = 0 AND i.DateClosed >= vFrom AND i.DateClosed < vTo + INTERVAL 1 DAY
       AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, REPLACE(SampleList, ' ', '')) > 0)
       AND (IFNULL(NULLIF(BOTeamNo, ''), '0') = '0' OR i.BOTeamNo = BOTeamNo)
       AND (IFNULL(NULLIF(BONo, ''), '0') = '0' OR i.BONo = BONo)
       AND (IFNULL(NULLIF(QRTeamNo, ''), '0') = '0' OR i.QRTeamNo = QRTeamNo)
       AND (IFNULL(NULLIF(AuditorNo, ''), '0') = '0' OR i.AuditorNo = AuditorNo);
  IF `Option` = 'Intake' THEN
    SELECT t.UniqueInstanceNo AS `Instance`, t.SampleTitle AS `Sample`, t.AccountNo AS `Account`,
           DATE_FORMAT(t.DateReceived, '%m/%d/%Y') AS `Received`, DATE_FORMAT(t.DateClosed, '%m/%d/%Y') AS `Closed`,
           DATEDIFF(t.DateClosed, t.DateReceived) AS `TAT Days`
      FROM tmp_TAT t ORDER BY t.SampleTitle, t.UniqueInstanceNo;
  ELSEIF `Option` = 'Stage' THEN
    SELECT t.SampleTitle AS `Sample`, COUNT(*) AS `Cases`,
           ROUND(AVG(DATEDIFF(t.DateAssigned, t.DateReceived)), 2) AS `Intake Days`,
           ROUND(AVG(DATEDIFF(t.DateReviewed, t.DateAssigned)), 2) AS `Review Days`,
           ROUND(AVG(DATEDIFF(t.DateClosed, t.DateReviewed)), 2) AS `Close Days`
      FROM tmp_TAT t GROUP BY t.SampleNo, t.SampleTitle ORDER BY t.SampleTitle;
  ELSE
    SELECT t.SampleTitle AS `Sample`, COUNT(*) AS `Cases`,
           ROUND(AVG(DATEDIFF(t.DateClosed, t.DateReceived)), 2) AS `Average TAT Days`,
           MAX(DATEDIFF(t.DateClosed, t.DateReceived)) AS `Longest TAT Days`
      FROM tmp_TAT t GROUP BY t.SampleNo, t.SampleTitle ORDER BY t.SampleTitle;
  END IF;
  DROP TEMPORARY TABLE tmp_TAT;
END //

DELIMITER ;
