USE smart;
DELIMITER //

-- Gate keepers' daily production (p11_Report_DailyProduction_GateKeeper).
--   Summary (ReportMonthFrom, ReportMonthTo: yyyy-mm-01): per gate keeper (p11_GateKeeper) and day, the
--     cases they created from the first month to the end of the last.
--   IntakeForm (UserNo, ReportMonthFrom = a day yyyy-mm-dd): the cases that user created that day.
CREATE PROCEDURE p11_Report_DailyProduction_GateKeeper(IN `Option` VARCHAR(20), IN UserNo VARCHAR(20),
  IN ReportMonthFrom VARCHAR(30), IN ReportMonthTo VARCHAR(30))
BEGIN
  IF `Option` = 'Summary' THEN
    SELECT i.CreatedBy AS CreatorUserNo, u.UserName AS GateKeeper, DATE_FORMAT(i.CreatedDate, '%Y-%m-%d') AS DateEntered,
           COUNT(*) AS IntakeCount
      FROM p11_IntakeForm i
      JOIN p11_GateKeeper g ON g.UserNo = i.CreatedBy
      JOIN sam_User u ON u.UserNo = i.CreatedBy
     WHERE i.Deleted = 0 AND i.CreatedDate >= DATE(ReportMonthFrom)
       AND i.CreatedDate < DATE_ADD(DATE(ReportMonthTo), INTERVAL 1 MONTH)
     GROUP BY i.CreatedBy, u.UserName, DATE_FORMAT(i.CreatedDate, '%Y-%m-%d')
     ORDER BY DateEntered, u.UserName;
  ELSEIF `Option` = 'IntakeForm' THEN
    SELECT i.UniqueInstanceNo, s.SampleTitle, i.AccountNo, i.AccountName, i.TransactionNo,
           DATE_FORMAT(i.CreatedDate, '%Y-%m-%d %H:%i') AS CreatedDate
      FROM p11_IntakeForm i
      JOIN p11_Sample s ON s.SampleNo = i.SampleNo
     WHERE i.Deleted = 0 AND i.CreatedBy = IFNULL(NULLIF(UserNo, ''), 0)
       AND i.CreatedDate >= DATE(ReportMonthFrom) AND i.CreatedDate < DATE_ADD(DATE(ReportMonthFrom), INTERVAL 1 DAY)
     ORDER BY i.CreatedDate, i.UniqueInstanceNo;
  END IF;
END //

DELIMITER ;
