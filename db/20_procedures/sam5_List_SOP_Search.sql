USE smart;
DELIMITER //

-- SOPs for the audit-error popup as LookupTitle/LookupNo: Transaction S the SOP UniqueNo;
-- P the active SOPs whose title holds Search.
CREATE PROCEDURE sam5_List_SOP_Search(IN `Transaction` VARCHAR(10), IN UniqueNo INT, IN Search VARCHAR(200))
BEGIN
  SELECT s.SOPTitle AS LookupTitle, s.UniqueNo AS LookupNo
    FROM sam_SOPList s
   WHERE (`Transaction` = 'S' AND s.UniqueNo = UniqueNo)
      OR (`Transaction` = 'P' AND s.Status = 1 AND s.SOPTitle LIKE CONCAT('%', TRIM(Search), '%'))
   ORDER BY s.SOPTitle;
END //

DELIMITER ;
