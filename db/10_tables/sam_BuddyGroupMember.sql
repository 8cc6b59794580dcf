USE smart;

CREATE TABLE sam_BuddyGroupMember (
  TeamNo INT NOT NULL,
  UserNo INT NOT NULL,
  PRIMARY KEY (TeamNo, UserNo)
);
