USE smart;
DELIMITER //

-- The session checklist of call UniqueCallNo (code list CheckList). Transaction A: every item
-- (CheckListNo, CheckList, YesNo 1/0); B: save item CheckListNo as CheckListValue; C: save the
-- checklist comments (Comments) on the call.
CREATE PROCEDURE sam6_SessionCheckList(IN UniqueCallNo INT, IN `Transaction` VARCHAR(10), IN CheckListNo INT,
  IN CheckListValue INT, IN Comments VARCHAR(2000))
BEGIN
  IF `Transaction` = 'A' THEN
    SELECT l.LookUpNo AS CheckListNo, l.LookupTitle AS CheckList, IFNULL(k.CheckListValue, 0) AS YesNo
      FROM sam_System_CodeList l
      LEFT JOIN Audit_SessionCheckList k ON k.CheckListNo = l.LookUpNo AND k.UniqueCallNo = UniqueCallNo
     WHERE l.LookUpCategory = 'CheckList' AND l.Status = 1 AND l.Deleted = 0
     ORDER BY l.SortOrder, l.LookUpNo;
  ELSEIF `Transaction` = 'B' THEN
    INSERT INTO Audit_SessionCheckList (UniqueCallNo, CheckListNo, CheckListValue) VALUES (UniqueCallNo, CheckListNo, CheckListValue)
      ON DUPLICATE KEY UPDATE CheckListValue = VALUES(CheckListValue);
  ELSEIF `Transaction` = 'C' THEN
    UPDATE Audit_CallRecord c SET c.Comments = Comments WHERE c.UniqueCallNo = UniqueCallNo;
  END IF;
END //

DELIMITER ;
