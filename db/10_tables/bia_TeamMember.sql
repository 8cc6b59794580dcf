USE smart;

-- Members of the BIA teams (bia_List_LookupCode GetMembers / GetBOs): TeamNo is a bia_LookupCode
-- CSETeam or BOTeam row, Member the role in it (CSE, BO).
CREATE TABLE bia_TeamMember (
  TeamMemberNo INT NOT NULL AUTO_INCREMENT,
  TeamNo INT NOT NULL,
  UserNo INT NOT NULL,
  Member VARCHAR(20) NOT NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (TeamMemberNo)
) AUTO_INCREMENT = 100000;
