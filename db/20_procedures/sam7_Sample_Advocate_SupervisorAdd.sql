USE smart;
DELIMITER //

-- Adds a supervisor to a sample.
CREATE PROCEDURE sam7_Sample_Advocate_SupervisorAdd(IN SampleNo INT, IN UserNo INT)
BEGIN
  INSERT IGNORE INTO sam_SampleSupervisor (SampleNo, UserNo, AddedDate) VALUES (SampleNo, UserNo, NOW());
END //

DELIMITER ;
