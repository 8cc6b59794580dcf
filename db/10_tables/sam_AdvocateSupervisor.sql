USE smart;

-- An advocate's supervisor, manager and director as last refreshed from the supervisor groups.
CREATE TABLE sam_AdvocateSupervisor (
  UserNo INT NOT NULL PRIMARY KEY,
  SupervisorGroupNo INT NULL,
  SupervisorNo INT NULL,
  ManagerNo INT NULL,
  DirectorNo INT NULL,
  DateUpdated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
