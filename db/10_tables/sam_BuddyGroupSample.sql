USE smart;

-- Samples a buddy group works on.
CREATE TABLE sam_BuddyGroupSample (
  TeamNo INT NOT NULL,
  SampleNo INT NOT NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  DateAssigned DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (TeamNo, SampleNo)
);
