USE smart;
DELIMITER //

-- uc_EvaluationReview_PTO: the session checklist (code list SessionCheckList) with the session's ticks (YesNo);
-- Transaction U stores one item's tick.
CREATE PROCEDURE sam6_SessionCheckList(IN SessionNo VARCHAR(20), IN `Transaction` VARCHAR(2), IN CheckListNo VARCHAR(20), IN CheckListValue VARCHAR(5))
BEGIN
  IF `Transaction` = 'U' THEN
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
