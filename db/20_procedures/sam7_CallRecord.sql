USE smart;
DELIMITER //

-- Call records. Options: S search by SearchText (unique call number, caller, account, advocate);
-- D one record; U update it; N the record of one unique call number with its advocate and supervisor.
CREATE PROCEDURE sam7_CallRecord(IN `Option` VARCHAR(10), IN CallRecordNo INT, IN SearchText VARCHAR(100),
  IN UniqueCallNo VARCHAR(50), IN CallDate DATETIME, IN CallerName VARCHAR(150), IN AccountNo VARCHAR(50),
  IN CallReason VARCHAR(255), IN Notes VARCHAR(1000), IN CurrentStatus INT)
BEGIN
  IF `Option` = 'S' THEN
    SELECT c.CallRecordNo, c.UniqueCallNo, c.CallDate, c.CallerName, c.AccountNo, a.UserName AS Advocate, c.CurrentStatus
      FROM sam_CallRecord c
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
     WHERE IFNULL(TRIM(SearchText), '') = '' OR c.UniqueCallNo LIKE CONCAT('%', TRIM(SearchText), '%')
        OR c.CallerName LIKE CONCAT('%', TRIM(SearchText), '%') OR c.AccountNo = TRIM(SearchText)
        OR a.UserName LIKE CONCAT('%', TRIM(SearchText), '%')
     ORDER BY c.CallDate DESC, c.UniqueCallNo;
  ELSEIF `Option` = 'D' THEN
    SELECT c.CallRecordNo, c.UniqueCallNo, c.CallDate, c.CallerName, c.AccountNo, c.CallReason, c.Notes,
           a.UserName AS Advocate, c.CurrentStatus
      FROM sam_CallRecord c
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
     WHERE c.CallRecordNo = CallRecordNo;
  ELSEIF `Option` = 'U' THEN
    UPDATE sam_CallRecord c
       SET c.CallDate = CallDate, c.CallerName = CallerName, c.AccountNo = AccountNo, c.CallReason = CallReason,
           c.Notes = Notes, c.CurrentStatus = IFNULL(CurrentStatus, c.CurrentStatus)
     WHERE c.CallRecordNo = CallRecordNo;
  ELSEIF `Option` = 'N' THEN
    SELECT c.UniqueCallNo, c.CallDate, c.CallerName, c.AccountNo, c.CallReason, a.UserName AS Advocate,
           s.UserName AS Supervisor, c.Notes
      FROM sam_CallRecord c
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
      LEFT JOIN sam_SupervisorGroupAdvocate ga ON ga.AdvocateNo = c.AdvocateNo AND ga.EffectiveDate <= CURDATE()
                AND (ga.EndDate IS NULL OR ga.EndDate > CURDATE())
      LEFT JOIN sam_SupervisorGroup g ON g.SupervisorGroupNo = ga.SupervisorGroupNo
      LEFT JOIN sam_User s ON s.UserNo = g.SupervisorNo
     WHERE c.UniqueCallNo = TRIM(UniqueCallNo)
     ORDER BY g.SupervisorGroupNo IS NULL
     LIMIT 1;
  END IF;
END //

DELIMITER ;
