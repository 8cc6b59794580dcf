USE smart;
DELIMITER //

-- Scheduled sessions. OptionNo 1: the auditor's open sessions; 3: those of the auditor's buddies (buddy groups);
-- 2: the auditor's purged sessions (uc_MyScheduleConflict, uc_retrosample), or with AssignmentNo that session's number
-- and date (MyPTO); 4: the buddies' purged sessions (uc_retrosample); 5: deletes session SessionNo.
-- ShowBuddy 1 adds the buddies' open sessions to option 1 (MyPTO's list, whose key is AssignmentNo).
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
        OR ((OptionNo = 3 OR (OptionNo = 1 AND ShowBuddy = 1) OR OptionNo = 4) AND e.Status = IF(OptionNo = 4, 0, 1)
            AND (e.Completed = 0 OR OptionNo = 4) AND e.AuditorNo <> AuditorNo
            AND EXISTS (SELECT 1 FROM sam_BuddyGroupMember m JOIN sam_BuddyGroupMember b ON b.TeamNo = m.TeamNo
                         WHERE m.UserNo = AuditorNo AND m.CurrentStatus = 1 AND b.UserNo = e.AuditorNo AND b.CurrentStatus = 1))
     ORDER BY e.SessionDate, e.StartTime;
  END IF;
END //

DELIMITER ;
