USE smart;
DELIMITER //

-- Scheduled sessions. OptionNo 1: the auditor's open sessions; 3: those of the auditor's team mates (buddies);
-- 2: the auditor's purged sessions (uc_MyScheduleConflict, uc_retrosample), or with AssignmentNo that session's number
-- and date (MyPTO); 4: the team mates' purged sessions (uc_retrosample); 5: deletes session SessionNo.
-- ShowBuddy 1 adds the team mates' open sessions to option 1 (MyPTO's list, whose key is AssignmentNo).
CREATE PROCEDURE sam2_Get_Schedule(IN AuditorNo INT, IN OptionNo INT, IN SessionNo INT, IN AssignmentNo INT, IN ShowBuddy INT)
BEGIN
  IF OptionNo = 5 THEN
    DELETE FROM sam_Session WHERE sam_Session.SessionNo = SessionNo;
  ELSEIF OptionNo = 2 AND AssignmentNo IS NOT NULL THEN
    SELECT e.SessionNo, DATE_FORMAT(e.SessionDate, '%m/%d/%Y') AS SessionDate FROM sam_Session e WHERE e.SessionNo = AssignmentNo;
  ELSE
    SELECT e.SessionNo, e.SessionNo AS AssignmentNo, e.SessionDate, TIME_FORMAT(e.StartTime, '%H:%i') AS StartTime, TIME_FORMAT(e.StopTime, '%H:%i') AS StopTime,
           a.UserName AS AuditorName, v.UserName AS AdvocateName, s.SampleName
      FROM sam_Session e
      LEFT JOIN sam_User a ON a.UserNo = e.AuditorNo LEFT JOIN sam_User v ON v.UserNo = e.AdvocateNo LEFT JOIN sam_Sample s ON s.SampleNo = e.SampleNo
     WHERE (OptionNo = 1 AND e.AuditorNo = AuditorNo AND e.Status = 1 AND e.Completed = 0)
        OR (OptionNo = 2 AND e.AuditorNo = AuditorNo AND e.Status = 0)
        OR (OptionNo = 4 AND e.Status = 0 AND e.AuditorNo <> AuditorNo
            AND a.TeamNo <> 0 AND a.TeamNo = (SELECT m.TeamNo FROM sam_User m WHERE m.UserNo = AuditorNo))
        OR ((OptionNo = 3 OR (OptionNo = 1 AND ShowBuddy = 1)) AND e.Status = 1 AND e.Completed = 0 AND e.AuditorNo <> AuditorNo
            AND a.TeamNo <> 0 AND a.TeamNo = (SELECT m.TeamNo FROM sam_User m WHERE m.UserNo = AuditorNo))
     ORDER BY e.SessionDate, e.StartTime;
  END IF;
END //

DELIMITER ;
