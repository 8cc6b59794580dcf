USE smart;
DELIMITER //

-- Members of a p11 team (p11_Setup_Team.aspx).
--   Select (TeamNo): the members. SelectDV (UniqueNo): one membership with its user.
--   Insert (TeamNo, UserName, NTID, EmployeeID, Email, RoleTypeNo, DateEffective, CurrentStatus):
--     adds the user (a new sam_User unless the NT id is known; then ExistingUser returns that
--     user's number, else 0) to the team.
--   Update (UniqueNo, the user's and membership's columns, Deleted).
CREATE PROCEDURE p11_Update_TeamMember(
  IN `Option` VARCHAR(20), IN UniqueNo INT, IN TeamNo INT, IN UserName VARCHAR(100), IN NTID VARCHAR(50),
  IN EmployeeID VARCHAR(50), IN Email VARCHAR(150), IN RoleTypeNo INT, IN DateEffective VARCHAR(30),
  IN CurrentStatus VARCHAR(10), IN Deleted VARCHAR(10), OUT ExistingUser INT)
BEGIN
  DECLARE vUser INT DEFAULT NULL;
  DECLARE vDate DATE DEFAULT IFNULL(STR_TO_DATE(DateEffective, '%m/%d/%Y'), CURDATE());
  SET ExistingUser = 0;
  IF `Option` IN ('Select', 'SelectDV') THEN
    SELECT m.UniqueNo, m.TeamNo, t.TeamName, m.UserNo, u.UserName, u.NTID, u.EmployeeID, u.Email, m.RoleTypeNo,
           r.LookupTitle AS RoleType, m.DateEffective, m.CurrentStatus, m.Deleted, 0 AS SMETeam, c.LookupTitle AS TeamType,
           CASE WHEN m.Deleted = 1 THEN 'Deleted' WHEN m.DateEffective > CURDATE() THEN 'Future' ELSE 'Current' END AS UserStatus,
           CASE WHEN m.Deleted = 1 THEN 'Deleted' WHEN m.CurrentStatus = 1 THEN 'Active' ELSE 'Inactive' END AS Status
      FROM p11_TeamMember m
      JOIN p11_Team t ON t.TeamNo = m.TeamNo
      JOIN sam_User u ON u.UserNo = m.UserNo
      LEFT JOIN p11_Codelist r ON r.LookupCategory = 'RoleType' AND r.LookupNo = m.RoleTypeNo
      LEFT JOIN p11_Codelist c ON c.LookupCategory = 'TeamClassification' AND c.LookupNo = t.TeamClassificationNo
     WHERE (`Option` = 'Select' AND m.TeamNo = TeamNo) OR (`Option` = 'SelectDV' AND m.UniqueNo = UniqueNo)
     ORDER BY u.UserName;
  ELSEIF `Option` = 'Insert' THEN
    SELECT u.UserNo INTO vUser FROM sam_User u WHERE u.NTID = NTID LIMIT 1;
    IF vUser IS NULL THEN
      INSERT INTO sam_User (UserName, NTID, EmployeeID, Email, UserTypeNo, CurrentStatus) VALUES (UserName, NTID, EmployeeID, Email, 1, 1);
      SET vUser = LAST_INSERT_ID();
    ELSE
      SET ExistingUser = vUser;
    END IF;
    INSERT INTO p11_TeamMember (TeamNo, UserNo, RoleTypeNo, DateEffective, CurrentStatus, UpdatedDate)
    VALUES (TeamNo, vUser, IFNULL(RoleTypeNo, 0), vDate, IF(CurrentStatus IN ('1', 'True', 'true'), 1, 0), NOW());
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_TeamMember m JOIN sam_User u ON u.UserNo = m.UserNo
       SET u.UserName = UserName, u.EmployeeID = EmployeeID, u.Email = Email, m.RoleTypeNo = IFNULL(RoleTypeNo, m.RoleTypeNo),
           m.DateEffective = vDate, m.CurrentStatus = IF(CurrentStatus IN ('1', 'True', 'true'), 1, 0),
           m.Deleted = IF(Deleted IN ('1', 'True', 'true'), 1, 0), m.UpdatedDate = NOW()
     WHERE m.UniqueNo = UniqueNo;
  END IF;
END //

DELIMITER ;
