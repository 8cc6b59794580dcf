USE smart;
DELIMITER //

-- EvaluationQuestion's SOP list: the active SOPs whose title holds Search (a blank search: all), N/A (629) first.
CREATE PROCEDURE sam5_SOPName(IN Search VARCHAR(200))
BEGIN
  SELECT s.UniqueNo AS SOPNo, s.SOPTitle AS SOPName FROM sam_SOPList s
   WHERE s.Status = 1 AND s.SOPTitle LIKE CONCAT('%', TRIM(IFNULL(Search, '')), '%') ORDER BY s.UniqueNo = 629 DESC, s.SOPTitle;
END //

DELIMITER ;
