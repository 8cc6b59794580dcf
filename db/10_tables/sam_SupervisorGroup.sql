USE smart;

-- A supervisor group (advocate team): a supervisor under a manager and a director, with backups.
-- A group whose EffectiveDate is still ahead is a future team; Status 0 marks an inactive group.
CREATE TABLE sam_SupervisorGroup (
  SupervisorGroupNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SupervisorNo INT NOT NULL,
  ManagerNo INT NULL,
  DirectorNo INT NULL,
  BackupSupervisorNo INT NULL,
  BackupManagerNo INT NULL,
  BackupDirectorNo INT NULL,
  EffectiveDate DATE NOT NULL DEFAULT (CURRENT_DATE),
  Status TINYINT(1) NOT NULL DEFAULT 1,
  AdminNo INT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
) AUTO_INCREMENT = 100000;
