USE smart;
DELIMITER //

-- uc_AdvocateSchedule: the auditor's staging schedule (as sam10_ReadStagingTable).
CREATE PROCEDURE sam10_ReadAutoSchedule(IN AuditorNo INT)
BEGIN
  CALL sam10_ReadStagingTable(AuditorNo);
END //

DELIMITER ;
