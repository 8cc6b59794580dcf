USE smart;
DELIMITER //

-- EvaluationQuestion's SOP list: SOPs whose name holds Search (a blank search: all).
CREATE PROCEDURE sam5_SOPName(IN Search VARCHAR(200))
BEGIN
  SELECT s.SOPNo, s.SOPName FROM sam_SOP s WHERE s.SOPName LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%') ORDER BY s.SOPNo = 629 DESC, s.SOPName;
END //

DELIMITER ;
