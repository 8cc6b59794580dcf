USE smart;
DELIMITER //

-- The rules of a sample routing (p11_Setup_Sample.aspx).
--   DeletedCount: all deleted rules. Dates come as m/d/yyyy (or yyyy-mm-dd), with or without a time.
--   Select (SampleRoutingNo, FeedTypeNo, CurrentStatus, Deleted) / SelectDV (SampleRoutingRuleNo) / Insert / Update.
CREATE PROCEDURE p11_Update_SampleRoutingRule(
  IN `Option` VARCHAR(20), IN SampleRoutingRuleNo INT, IN SampleRoutingNo INT, IN FeedTypeNo INT, IN RuleTitle VARCHAR(255),
  IN FeedSourceNo INT, IN SampleMethodNo VARCHAR(20), IN SampleCount VARCHAR(20), IN AccountNo VARCHAR(50),
  IN Priority VARCHAR(20), IN StartDate VARCHAR(30), IN EndDate VARCHAR(30), IN CurrentStatus VARCHAR(10),
  IN Deleted VARCHAR(10), IN UserNo INT)
BEGIN
  DECLARE vStatus INT DEFAULT IF(CurrentStatus IN ('1', 'True', 'true'), 1, 0);
  DECLARE vDeleted INT DEFAULT IF(Deleted IN ('1', 'True', 'true'), 1, 0);
  IF `Option` = 'DeletedCount' THEN
    SELECT COUNT(*) FROM p11_SampleRoutingRule r WHERE r.Deleted = 1;
  ELSEIF `Option` IN ('Select', 'SelectDV') THEN
    SELECT r.*, ft.LookupTitle AS FeedType, fs.LookupTitle AS FeedSource, sm.LookupTitle AS SampleMethod
      FROM p11_SampleRoutingRule r
      LEFT JOIN p11_Codelist ft ON ft.LookupCategory = 'FeedType' AND ft.LookupNo = r.FeedTypeNo
      LEFT JOIN p11_Codelist fs ON fs.LookupCategory = 'FeedSource' AND fs.LookupNo = r.FeedSourceNo
      LEFT JOIN p11_Codelist sm ON sm.LookupCategory = 'Sample Method' AND sm.LookupNo = r.SampleMethodNo
     WHERE (`Option` = 'SelectDV' AND r.SampleRoutingRuleNo = SampleRoutingRuleNo)
        OR (`Option` = 'Select' AND r.SampleRoutingNo = SampleRoutingNo
            AND (IFNULL(FeedTypeNo, 0) = 0 OR r.FeedTypeNo = FeedTypeNo)
            AND ((vDeleted = 1 AND r.Deleted = 1) OR (vDeleted = 0 AND r.Deleted = 0 AND r.CurrentStatus = IFNULL(CurrentStatus, 1))))
     ORDER BY r.SampleRoutingRuleNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_SampleRoutingRule (SampleRoutingNo, FeedTypeNo, RuleTitle, FeedSourceNo, SampleMethodNo, SampleCount,
      AccountNo, Priority, StartDate, EndDate, CurrentStatus, UpdatedBy, UpdatedDate)
    VALUES (SampleRoutingNo, IFNULL(FeedTypeNo, 0), RuleTitle, IFNULL(FeedSourceNo, 0), IFNULL(NULLIF(SampleMethodNo, ''), 0),
      NULLIF(SampleCount, ''), AccountNo, NULLIF(Priority, ''), COALESCE(STR_TO_DATE(SUBSTRING_INDEX(NULLIF(StartDate, ''), ' ', 1), '%m/%d/%Y'), STR_TO_DATE(SUBSTRING_INDEX(NULLIF(StartDate, ''), ' ', 1), '%Y-%m-%d')),
      COALESCE(STR_TO_DATE(SUBSTRING_INDEX(NULLIF(EndDate, ''), ' ', 1), '%m/%d/%Y'), STR_TO_DATE(SUBSTRING_INDEX(NULLIF(EndDate, ''), ' ', 1), '%Y-%m-%d')), vStatus, UserNo, NOW());
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_SampleRoutingRule r SET r.FeedTypeNo = IFNULL(FeedTypeNo, 0), r.RuleTitle = RuleTitle,
      r.FeedSourceNo = IFNULL(FeedSourceNo, 0), r.SampleMethodNo = IFNULL(NULLIF(SampleMethodNo, ''), 0),
      r.SampleCount = NULLIF(SampleCount, ''), r.AccountNo = AccountNo, r.Priority = NULLIF(Priority, ''),
      r.StartDate = COALESCE(STR_TO_DATE(SUBSTRING_INDEX(NULLIF(StartDate, ''), ' ', 1), '%m/%d/%Y'), STR_TO_DATE(SUBSTRING_INDEX(NULLIF(StartDate, ''), ' ', 1), '%Y-%m-%d')),
      r.EndDate = COALESCE(STR_TO_DATE(SUBSTRING_INDEX(NULLIF(EndDate, ''), ' ', 1), '%m/%d/%Y'), STR_TO_DATE(SUBSTRING_INDEX(NULLIF(EndDate, ''), ' ', 1), '%Y-%m-%d')), r.CurrentStatus = vStatus, r.Deleted = vDeleted,
      r.UpdatedBy = UserNo, r.UpdatedDate = NOW()
     WHERE r.SampleRoutingRuleNo = SampleRoutingRuleNo;
  END IF;
END //

DELIMITER ;
