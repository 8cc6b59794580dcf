USE smart;
DELIMITER //

-- uc_MyScheduleConflict: OptionNo 2 purges session SessionNo, 3 restores it; returns no rows (clears the list
-- it is bound to).
CREATE PROCEDURE sam3_Find_Session(IN SessionNo INT, IN OptionNo INT)
BEGIN
  UPDATE sam_Session SET Status = IF(OptionNo = 3, 1, 0) WHERE sam_Session.SessionNo = SessionNo AND OptionNo IN (2, 3);
  SELECT e.SessionNo, e.SessionDate, e.SessionDate AS `Date`, TIME_FORMAT(e.StartTime, '%H:%i') AS StartTime, TIME_FORMAT(e.StopTime, '%H:%i') AS StopTime
    FROM sam_Session e WHERE FALSE;
END //

DELIMITER ;
