USE smart;
DELIMITER //

-- uc_ProfileUser: the profile card of a user in a role (Role names the card, e.g. Auditor).
CREATE PROCEDURE sam6_UserProfile(IN UserNo INT, IN Role VARCHAR(50))
BEGIN
  SELECT u.UserName AS `Name`, Role AS `Role`, u.NTID AS `NT ID`, u.EmployeeID AS `Employee ID`, u.Email,
         jt.LookupTitle AS `Job Type`, o.LookupTitle AS Office, t.TeamName AS Team,
         IF(u.CurrentStatus = 1, 'Active', 'Inactive') AS Status
    FROM sam_User u
    LEFT JOIN sam_System_CodeList jt ON jt.LookUpCategory = 'JobType' AND jt.LookupValue = CAST(u.UserTypeNo AS CHAR)
    LEFT JOIN sam_System_CodeList o ON o.LookUpCategory = 'Office' AND o.LookUpNo = u.OfficeNo
    LEFT JOIN sam_BuddyGroup t ON t.TeamNo = u.TeamNo
   WHERE u.UserNo = UserNo;
END //

DELIMITER ;
