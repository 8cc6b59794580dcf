USE smart;
DELIMITER //

-- Insert: records an intake form found not in scope.
CREATE PROCEDURE p11_Load_NotInScope(IN `Option` VARCHAR(20), IN SampleNo VARCHAR(20), IN BONo VARCHAR(20), IN BOTeamNo VARCHAR(20),
  IN BusinessTypeNo VARCHAR(20), IN AccountNo VARCHAR(50), IN AccountName VARCHAR(255), IN TransactionNo VARCHAR(50),
  IN ReportMonth VARCHAR(30), IN PlatformList VARCHAR(1000), IN CreatorUserNo VARCHAR(20))
BEGIN
  IF `Option` = 'Insert' THEN
    INSERT INTO p11_NotInScope (SampleNo, BONo, BOTeamNo, BusinessTypeNo, AccountNo, AccountName, TransactionNo, ReportMonth, PlatformList, CreatorUserNo, CreatedDate)
    VALUES (IFNULL(NULLIF(SampleNo, ''), 0), IFNULL(NULLIF(BONo, ''), 0), IFNULL(NULLIF(BOTeamNo, ''), 0), IFNULL(NULLIF(BusinessTypeNo, ''), 0),
            AccountNo, AccountName, TransactionNo, ReportMonth, PlatformList, NULLIF(CreatorUserNo, ''), NOW());
  END IF;
END //

DELIMITER ;
