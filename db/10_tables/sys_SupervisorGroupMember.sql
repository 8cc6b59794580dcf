USE smart;

-- The advocates (users) assigned to a supervisor group.
CREATE TABLE sys_SupervisorGroupMember (
  SGNo INT NOT NULL,
  AdvocateNo INT NOT NULL,
  DateAssigned DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (SGNo, AdvocateNo)
);
