USE smart;
DELIMITER //

-- Not In Scope report (p11_Report_NotInScope): the cases marked not in scope (InScope 0) created from
-- FromDate to ToDate (m/d/yyyy, whole days) in samples where UserNo is an active business manager
-- (RoleType 10); UserNo empty or 0 = every manager.
CREATE PROCEDURE p11_Report_NotInScope(IN `Option` VARCHAR(20), IN UserNo VARCHAR(20), IN FromDate VARCHAR(30), IN ToDate VARCHAR(30))
BEGIN
  DECLARE vUser INT DEFAULT IFNULL(NULLIF(UserNo, ''), 0);
  DECLARE vFrom DATE DEFAULT IFNULL(STR_TO_DATE(FromDate, '%m/%d/%Y'), '1900-01-01');
  DECLARE vTo DATE DEFAULT IFNULL(STR_TO_DATE(ToDate, '%m/%d/%Y'), '9999-12-30');
  SELECT i.UniqueInstanceNo, s.SampleTitle, i.AccountNo, i.AccountName, i.TransactionNo,
         u.UserName AS CreatedBy, DATE_FORMAT(i.CreatedDate, '%Y-%m-%d %H:%i') AS CreatedDate
    FROM p11_IntakeForm i
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN sam_User u ON u.UserNo = i.CreatedBy
   WHERE i.InScope = 0 AND i.Deleted = 0
     AND i.CreatedDate >= vFrom AND i.CreatedDate < DATE_ADD(vTo, INTERVAL 1 DAY)
     AND (vUser = 0 OR EXISTS (SELECT 1 FROM p11_Team t JOIN p11_TeamMember m ON m.TeamNo = t.TeamNo
           WHERE t.SampleNo = i.SampleNo AND t.Deleted = 0 AND m.UserNo = vUser AND m.RoleTypeNo = 10
             AND m.CurrentStatus = 1 AND m.Deleted = 0))
   ORDER BY i.CreatedDate, i.UniqueInstanceNo;
END //

DELIMITER ;
