USE smart;
DELIMITER //

-- Advocates for the call-audit dashboard's manual entry, as sam3_FindUser_OMD finds them.
CREATE PROCEDURE sam3_FindUser_GARBERO(IN Search VARCHAR(100))
BEGIN
  CALL sam3_FindUser_OMD(Search);
END //

DELIMITER ;
