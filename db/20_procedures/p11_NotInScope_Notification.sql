USE smart;
DELIMITER //

-- Records the notice to the back-office member (BONo, BOTeamNo) that a transaction is not in scope.
CREATE PROCEDURE p11_NotInScope_Notification(IN BONo VARCHAR(20), IN BOTeamNo VARCHAR(20), IN TransactionNo VARCHAR(50),
  IN AccountName VARCHAR(255), IN ReportMonth VARCHAR(30))
BEGIN
  INSERT INTO p11_NotInScopeNotification (BONo, BOTeamNo, TransactionNo, AccountName, ReportMonth, NotifiedDate)
  VALUES (IFNULL(NULLIF(BONo, ''), 0), IFNULL(NULLIF(BOTeamNo, ''), 0), TransactionNo, AccountName, ReportMonth, NOW());
END //

DELIMITER ;
