USE smart;
DELIMITER //

-- ScheduleConflict.aspx: users with overlapping active sessions, a row per user, date and role (UserType).
CREATE PROCEDURE sam_Schedule_Conflict()
BEGIN
  SELECT x.UserNo, u.UserName, x.SessionDate, x.UserType, COUNT(DISTINCT x.SessionNo) AS Sessions
    FROM (SELECT e.AuditorNo AS UserNo, e.SessionDate, 'Auditor' AS UserType, e.SessionNo
            FROM sam_Session e JOIN sam_Session o ON o.AuditorNo = e.AuditorNo
           WHERE e.Status = 1 AND o.Status = 1 AND o.SessionNo <> e.SessionNo AND o.SessionDate = e.SessionDate AND o.StartTime < e.StopTime AND o.StopTime > e.StartTime
          UNION ALL
          SELECT e.AdvocateNo, e.SessionDate, 'Advocate', e.SessionNo
            FROM sam_Session e JOIN sam_Session o ON o.AdvocateNo = e.AdvocateNo
           WHERE e.Status = 1 AND o.Status = 1 AND o.SessionNo <> e.SessionNo AND o.SessionDate = e.SessionDate AND o.StartTime < e.StopTime AND o.StopTime > e.StartTime) x
    LEFT JOIN sam_User u ON u.UserNo = x.UserNo
   GROUP BY x.UserNo, u.UserName, x.SessionDate, x.UserType
   ORDER BY x.SessionDate, u.UserName, x.UserType;
END //

DELIMITER ;
