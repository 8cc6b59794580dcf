USE smart;
DELIMITER //

-- Monthly inventory of a sample group's samples: the calls of the report month ('yyyy-mm', the
-- month list's text) counted by audit stage and flag. Option GSP: only GSP-office calls;
-- ManualEntry 1: only manually entered calls (Option All / ManualEntry 0 when not sent).
CREATE PROCEDURE sam20_PG_Inventory(IN `Option` VARCHAR(10), IN ReportMonth VARCHAR(30), IN SampleGroupNo VARCHAR(20),
                                    IN ManualEntry VARCHAR(5))
BEGIN
  SELECT s.SampleNo, s.SampleName, IFNULL(s.SampleSize, 0) AS SampleSize, COUNT(*) AS Total,
         SUM(c.StageNo = 1) AS New, SUM(c.StageNo = 2) AS FirstQR, SUM(c.StageNo = 3) AS AdvocateReview,
         SUM(c.StageNo = 4) AS SecondQR, SUM(c.StageNo = 5) AS QRSupervisor, SUM(c.StageNo = 6) AS AdvocateSupervisor,
         SUM(c.StageNo = 7) AS Appeal, SUM(c.StageNo = 8) AS Closed, SUM(c.StageNo = 10) AS Skipped,
         SUM(c.Leveraged) AS Leveraged, SUM(c.ManualEntry) AS ManualEntry, SUM(c.GSPOffice) AS GSPOffice,
         SUM(c.ErrorCount > 0) AS WithErrors,
         GREATEST(IFNULL(s.SampleSize, 0) - SUM(c.StageNo = 8), 0) AS Remaining
    FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
   WHERE DATE_FORMAT(c.ReportMonth, '%Y-%m') = ReportMonth AND s.SampleGroupNo = SampleGroupNo
     AND (IFNULL(`Option`, 'All') <> 'GSP' OR c.GSPOffice = 1)
     AND (IFNULL(ManualEntry, '0') <> '1' OR c.ManualEntry = 1)
   GROUP BY s.SampleNo, s.SampleName, s.SampleSize
   ORDER BY s.SampleName, s.SampleNo;
END //

DELIMITER ;
