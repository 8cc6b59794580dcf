USE smart;

-- Auditors in buddy groups; CurrentStatus 0 keeps a former member on record.
CREATE TABLE sam_BuddyGroupMember (
  TeamNo INT NOT NULL,
  UserNo INT NOT NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  AdminNo INT NULL,
  LoginID VARCHAR(50) NULL,
  DateAssigned DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (TeamNo, UserNo)
);
