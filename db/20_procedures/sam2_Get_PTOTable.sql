USE smart;
DELIMITER //

-- nc_MyTimeOff: the user's time off. OptionNo 7: list (Editable 'No' for past days); 8: book StartDate (M/d/yyyy)
-- from StartTime to StopTime (H:mm) with Notes, when the times make a block; 9: delete PTONo; 10: change its Notes.
CREATE PROCEDURE sam2_Get_PTOTable(IN UserNo INT, IN StartDate VARCHAR(30), IN StartTime VARCHAR(10), IN StopTime VARCHAR(10),
                                   IN OptionNo INT, IN Notes VARCHAR(500), IN PTONo INT)
BEGIN
  DECLARE vDate DATE;
  DECLARE CONTINUE HANDLER FOR 1411, 1292 BEGIN END;
  SET vDate = STR_TO_DATE(SUBSTRING_INDEX(TRIM(StartDate), ' ', 1), '%m/%d/%Y');
  IF OptionNo = 8 THEN
    INSERT INTO sam_PTOTable (UserNo, PTODate, StartTime, StopTime, Notes)
    SELECT UserNo, vDate, TIME(StartTime), TIME(StopTime), Notes FROM DUAL
     WHERE vDate IS NOT NULL AND IFNULL(StartTime, '') <> '' AND IFNULL(StopTime, '') <> '' AND TIME(StartTime) < TIME(StopTime);
  ELSEIF OptionNo = 9 THEN
    DELETE FROM sam_PTOTable WHERE sam_PTOTable.PTONo = PTONo;
  ELSEIF OptionNo = 10 THEN
    UPDATE sam_PTOTable p SET p.Notes = Notes WHERE p.PTONo = PTONo;
  ELSE
    SELECT p.PTONo, p.PTODate, DAYNAME(p.PTODate) AS WeekDay, TIME_FORMAT(p.StartTime, '%H:%i') AS StartTime, TIME_FORMAT(p.StopTime, '%H:%i') AS StopTime,
           ROUND((TIME_TO_SEC(p.StopTime) - TIME_TO_SEC(p.StartTime)) / 3600, 2) AS Hours, p.Notes, IF(p.PTODate < CURDATE(), 'No', 'Yes') AS Editable
      FROM sam_PTOTable p WHERE p.UserNo = UserNo ORDER BY p.PTODate DESC, p.StartTime;
  END IF;
END //

DELIMITER ;
