USE smart;
DELIMITER //

-- The session checklist with its ticks (YesNo). For an evaluation session SessionNo
-- (uc_EvaluationReview_PTO, code list SessionCheckList): the list; Transaction U stores one item's
-- tick. For an audited call UniqueCallNo (the call-audit dashboards, code list CheckList): Transaction A the list;
-- B stores item CheckListNo as CheckListValue; C stores the checklist comments (Comments) on the call.
CREATE PROCEDURE sam6_SessionCheckList(IN SessionNo VARCHAR(20), IN `Transaction` VARCHAR(2), IN CheckListNo VARCHAR(20),
  IN CheckListValue VARCHAR(5), IN UniqueCallNo INT, IN Comments VARCHAR(2000))
BEGIN
  IF UniqueCallNo IS NOT NULL THEN
    IF `Transaction` = 'B' THEN
      INSERT INTO Audit_SessionCheckList (UniqueCallNo, CheckListNo, CheckListValue) VALUES (UniqueCallNo, CheckListNo, IF(CheckListValue = '1', 1, 0))
        ON DUPLICATE KEY UPDATE CheckListValue = IF(CheckListValue = '1', 1, 0);
    ELSEIF `Transaction` = 'C' THEN
      UPDATE Audit_CallRecord c SET c.Comments = Comments WHERE c.UniqueCallNo = UniqueCallNo;
    ELSE
      SELECT c.LookUpNo AS CheckListNo, c.LookupTitle AS CheckList, IFNULL(k.CheckListValue, 0) AS YesNo
        FROM sam_System_CodeList c
        LEFT JOIN Audit_SessionCheckList k ON k.CheckListNo = c.LookUpNo AND k.UniqueCallNo = UniqueCallNo
       WHERE c.LookUpCategory = 'CheckList' AND c.Status = 1 AND c.Deleted = 0
       ORDER BY c.SortOrder, c.LookUpNo;
    END IF;
  ELSEIF `Transaction` = 'U' THEN
    INSERT INTO sam_SessionCheckList (SessionNo, CheckListNo, CheckListValue) VALUES (SessionNo, CheckListNo, IF(CheckListValue = '1', 1, 0))
      ON DUPLICATE KEY UPDATE CheckListValue = IF(CheckListValue = '1', 1, 0);
  ELSE
    SELECT c.LookUpNo AS CheckListNo, c.LookupTitle AS CheckList, IFNULL(k.CheckListValue, 0) AS YesNo
      FROM sam_System_CodeList c
      LEFT JOIN sam_SessionCheckList k ON k.CheckListNo = c.LookUpNo AND k.SessionNo = SessionNo
     WHERE c.LookUpCategory = 'SessionCheckList' AND c.Status = 1 AND c.Deleted = 0
     ORDER BY c.SortOrder, c.LookUpNo;
  END IF;
END //

DELIMITER ;
