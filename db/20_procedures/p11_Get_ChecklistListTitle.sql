USE smart;
DELIMITER //

-- Count (UniqueInstanceNo): the checklist levels (ChecklistLevelNo) of the case's plan selections.
CREATE PROCEDURE p11_Get_ChecklistListTitle(IN `Option` VARCHAR(20), IN UniqueInstanceNo INT)
BEGIN
  IF `Option` = 'Count' THEN
    SELECT DISTINCT p.ChecklistLevelNo FROM p11_PlanSelection p WHERE p.UniqueInstanceNo = UniqueInstanceNo AND p.ChecklistLevelNo <> 0;
  END IF;
END //

DELIMITER ;
