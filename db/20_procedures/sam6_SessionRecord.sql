USE smart;
DELIMITER //

-- uc_evaluationsession (Transaction Auditor): the auditor's sessions with their status number and name.
CREATE PROCEDURE sam6_SessionRecord(IN SessionNo VARCHAR(20), IN AssignmentNo VARCHAR(20), IN `Transaction` VARCHAR(20), IN AuditorNo VARCHAR(20))
BEGIN
  SELECT e.SessionNo, CONCAT(e.SessionNo, ' - ', DATE_FORMAT(e.SessionDate, '%m/%d/%Y'), ' ', IFNULL(v.UserName, '')) AS Session,
         e.SessionStatusNo,
         CASE e.SessionStatusNo WHEN 0 THEN 'New' WHEN 1 THEN 'In progress' WHEN 3 THEN 'Submitted' ELSE CAST(e.SessionStatusNo AS CHAR) END AS SessionStatus
    FROM sam_Session e LEFT JOIN sam_User v ON v.UserNo = e.AdvocateNo
   WHERE `Transaction` = 'Auditor' AND e.AuditorNo = AuditorNo AND e.Status = 1
   ORDER BY e.SessionDate DESC, e.SessionNo DESC;
END //

DELIMITER ;
