USE smart;

-- The job types (roles) a user holds in each application (code list JobType, LookupValue).
CREATE TABLE sam_UserRole (
  UserNo INT NOT NULL,
  ApplicationNo INT NOT NULL,
  UserTypeNo INT NOT NULL,
  PRIMARY KEY (UserNo, ApplicationNo, UserTypeNo)
);
