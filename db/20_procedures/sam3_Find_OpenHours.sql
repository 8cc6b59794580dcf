USE smart;
DELIMITER //

-- uc_MyScheduleConflict: the free hours, over 10 days from the session's date, of the session's advocate
-- (UserType 'Advocate') or auditor ('Auditor').
CREATE PROCEDURE sam3_Find_OpenHours(IN SessionNo INT, IN UserType VARCHAR(20))
BEGIN
  DECLARE vUser INT;
  DECLARE vDate DATE;
  SELECT IF(UserType = 'Advocate', e.AdvocateNo, e.AuditorNo), e.SessionDate INTO vUser, vDate FROM sam_Session e WHERE e.SessionNo = SessionNo;
  CALL sam10_FreeBlocks(vUser, NULL, vDate, 10, SessionNo);
  SELECT b.BlockDate AS `Date`, TIME_FORMAT(b.StartTime, '%H:%i') AS StartTime, TIME_FORMAT(b.StopTime, '%H:%i') AS StopTime, UserType
    FROM tmp_Block b ORDER BY b.BlockDate, b.StartTime;
END //

DELIMITER ;
