USE smart;

-- The notices sent to back-office members about their not-in-scope transactions.
CREATE TABLE p11_NotInScopeNotification (
  NotificationNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  BONo INT NOT NULL DEFAULT 0,
  BOTeamNo INT NOT NULL DEFAULT 0,
  TransactionNo VARCHAR(50) NULL,
  AccountName VARCHAR(255) NULL,
  ReportMonth VARCHAR(30) NULL,
  NotifiedDate DATETIME NULL
) AUTO_INCREMENT = 100000;
