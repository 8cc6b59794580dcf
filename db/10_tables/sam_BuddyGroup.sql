USE smart;

-- A sample's buddy groups (teams of advocates).
CREATE TABLE sam_BuddyGroup (
  TeamNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TeamName VARCHAR(100) NOT NULL,
  SampleNo INT NOT NULL DEFAULT 0,
  Status TINYINT(1) NOT NULL DEFAULT 1
);
