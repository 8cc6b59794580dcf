USE smart;

-- Director -> manager -> supervisor groups (SGNo); ActiveGroup 1 internal, 2 external users.
CREATE TABLE sys_SupervisorGroup (
  SGNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DirectorNo INT NOT NULL,
  ManagerNo INT NOT NULL,
  SupervisorNo INT NOT NULL,
  ActiveGroup INT NOT NULL DEFAULT 1
);
