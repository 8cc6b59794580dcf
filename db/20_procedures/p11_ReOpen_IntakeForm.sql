USE smart;
DELIMITER //

-- Opens a closed case again (UniqueInstanceNo). Option: the "ReOpen" code-list choice; its
-- LookupValue, when a number, is the stage the case goes back to.
CREATE PROCEDURE p11_ReOpen_IntakeForm(IN `Option` VARCHAR(20), IN UniqueInstanceNo VARCHAR(20))
BEGIN
  DECLARE vStage VARCHAR(255) DEFAULT (SELECT c.LookupValue FROM p11_Codelist c
    WHERE c.LookupCategory = 'ReOpen' AND c.LookupNo = IFNULL(NULLIF(`Option`, ''), 0) LIMIT 1);
  UPDATE p11_IntakeForm i SET i.ClosedYN = 0, i.DecisionNo = NULL,
         i.StageNo = IF(vStage REGEXP '^[0-9]+$', vStage, i.StageNo), i.UpdatedDate = NOW()
   WHERE i.UniqueInstanceNo = IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
END //

DELIMITER ;
