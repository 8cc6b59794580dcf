USE smart;
DELIMITER //

-- Call records. Options: S search by SearchText (unique call number, caller, account, advocate);
-- D one record; U update it; N the record of one unique call number with its advocate and supervisor.
-- MI (call-audit dashboards, manual entry): audit call CallTransactionID of sample SampleNo (scored as
-- the sample is, with error attributes or codes; ManualEntry 1), advocate
-- EmployeeID, at CallTimeStamp, entered by auditor UserNo (stage 1, this month); UniqueNo is the new
-- call (0 when the advocate is unknown or the call is already there) and FormNo its evaluation form.
-- UL (manual entry's Submit): the sample's calls entered by hand that have no supervisor group get
-- their advocate's current team (supervisor group and supervisor).
CREATE PROCEDURE sam7_CallRecord(IN `Option` VARCHAR(10), IN CallRecordNo INT, IN SearchText VARCHAR(100),
  IN UniqueCallNo VARCHAR(50), IN CallDate DATETIME, IN CallerName VARCHAR(150), IN AccountNo VARCHAR(50),
  IN CallReason VARCHAR(255), IN Notes VARCHAR(1000), IN CurrentStatus INT, IN SampleNo INT, IN UserNo INT,
  IN EmployeeID VARCHAR(50), IN CallTransactionID VARCHAR(50), IN CallTimeStamp VARCHAR(30), OUT UniqueNo INT, OUT FormNo INT)
BEGIN
  DECLARE vAdvocate INT;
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
  ELSEIF `Option` = 'MI' THEN
    SELECT u.UserNo INTO vAdvocate FROM sam_User u WHERE u.EmployeeID = TRIM(EmployeeID) LIMIT 1;
    -- The active form of the sample's latest call with one; else the newest active form.
    SELECT c.EvaluationFormNo INTO FormNo FROM Audit_CallRecord c JOIN sam_EvaluationForm f ON f.FormNo = c.EvaluationFormNo AND f.Deleted = 0
     WHERE c.SampleNo = SampleNo AND c.EvaluationFormNo IS NOT NULL ORDER BY c.UniqueCallNo DESC LIMIT 1;
    IF FormNo IS NULL THEN
      SELECT MAX(d.FormNo) INTO FormNo FROM sam_EvaluationFormDetail d JOIN sam_EvaluationForm f ON f.FormNo = d.FormNo AND f.Deleted = 0 WHERE d.Deleted = 0;
    END IF;
    IF vAdvocate IS NULL OR IFNULL(TRIM(CallTransactionID), '') = ''
       OR EXISTS (SELECT 1 FROM Audit_CallRecord c WHERE c.CallTransactionID = TRIM(CallTransactionID)) THEN
      SET UniqueNo = 0;
    ELSE
      INSERT INTO Audit_CallRecord (CallTransactionID, SampleNo, SampleGroupNo, ReportMonth, AdvocateNo, AuditorNo,
        AuditStageNo, EvaluationFormNo, CallTimeStamp, ErrorAttributes, ManualEntry, CallDate, AuditDate)
      SELECT TRIM(CallTransactionID), s.SampleNo, s.SampleGroupNo, DATE_FORMAT(CURDATE(), '%Y-%m-01'), vAdvocate, UserNo, 1, FormNo,
             STR_TO_DATE(CallTimeStamp, '%m/%d/%Y %H:%i'), s.ErrorAttributes, 1, DATE(STR_TO_DATE(CallTimeStamp, '%m/%d/%Y %H:%i')), NOW()
        FROM sam_Sample s WHERE s.SampleNo = SampleNo;
      SET UniqueNo = LAST_INSERT_ID();
    END IF;
  ELSEIF `Option` = 'UL' THEN
    UPDATE Audit_CallRecord c
      JOIN sam_SupervisorGroupAdvocate ga ON ga.AdvocateNo = c.AdvocateNo AND ga.EffectiveDate <= CURDATE()
           AND (ga.EndDate IS NULL OR ga.EndDate > CURDATE())
      JOIN sam_SupervisorGroup g ON g.SupervisorGroupNo = ga.SupervisorGroupNo AND g.Status = 1
       SET c.SupervisorGroupNo = g.SupervisorGroupNo, c.SupervisorNo = g.SupervisorNo
     WHERE c.SampleNo = SampleNo AND c.ManualEntry = 1 AND c.SupervisorGroupNo IS NULL;
  END IF;
END //

DELIMITER ;
