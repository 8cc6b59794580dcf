USE smart;

-- A user's membership of a p11 team, with the role (RoleTypeNo: p11_Codelist "RoleType" row).
CREATE TABLE p11_TeamMember (
  UniqueNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TeamNo INT NOT NULL,
  UserNo INT NOT NULL,
  RoleTypeNo INT NOT NULL DEFAULT 0,
  DateEffective DATE NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  KEY (TeamNo),
  KEY (UserNo)
) AUTO_INCREMENT = 100000;
