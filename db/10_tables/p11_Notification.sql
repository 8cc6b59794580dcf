USE smart;

-- Mail the program sends (p11_Notification): the stand-in for the mail server is this outbox, which a
-- mail pickup would read; one row per message.
CREATE TABLE p11_Notification (
  NotificationNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Delivery VARCHAR(50) NOT NULL,
  UniqueInstanceNo INT NOT NULL DEFAULT 0,
  MailTo VARCHAR(1000) NULL,
  Subject VARCHAR(255) NULL,
  Body VARCHAR(4000) NULL,
  CreatedDate DATETIME NULL
) AUTO_INCREMENT = 100000;
