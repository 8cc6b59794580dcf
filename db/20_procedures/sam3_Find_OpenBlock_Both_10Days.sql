USE smart;
DELIMITER //

-- uc_MyScheduleConflict: blocks in the 10 days from StartDate (M/d/yyyy) where both the session's auditor and
-- advocate are free long enough for the session.
CREATE PROCEDURE sam3_Find_OpenBlock_Both_10Days(IN SessionNo INT, IN StartDate VARCHAR(30))
BEGIN
  CALL sam3_Find_OpenBlock_Both(SessionNo, StartDate, 10);
END //

DELIMITER ;
