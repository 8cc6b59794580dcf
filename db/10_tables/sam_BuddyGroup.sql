USE smart;

-- Buddy groups (QA teams) of auditors; SupervisorNo is the team's QA supervisor.
CREATE TABLE sam_BuddyGroup (
  TeamNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TeamTitle VARCHAR(150) NOT NULL,
  TeamTypeNo INT NOT NULL DEFAULT 3,
  OfficeNo INT NOT NULL DEFAULT 0,
  SampleGroupNo INT NOT NULL DEFAULT 0,
  SupervisorNo INT NULL,
  Description VARCHAR(500) NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1,
  AdminNo INT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) AUTO_INCREMENT = 100000;
