USE smart;
DELIMITER //

-- The routings of a sample (p11_Setup_Sample.aspx).
--   DeletedCount (SampleNo): the sample's deleted routings.
--   Select (SampleNo, CurrentStatus, Deleted) / SelectDV (SampleRoutingNo) / Insert (SampleNo, ...) / Update.
CREATE PROCEDURE p11_Update_SampleRouting(
  IN `Option` VARCHAR(20), IN SampleRoutingNo INT, IN SampleNo INT, IN SampleRoutingTitle VARCHAR(255),
  IN SortOrder VARCHAR(20), IN CurrentStatus VARCHAR(10), IN Deleted VARCHAR(10), IN UserNo INT)
BEGIN
  DECLARE vStatus INT DEFAULT IF(CurrentStatus IN ('1', 'True', 'true'), 1, 0);
  DECLARE vDeleted INT DEFAULT IF(Deleted IN ('1', 'True', 'true'), 1, 0);
  IF `Option` = 'DeletedCount' THEN
    SELECT COUNT(*) FROM p11_SampleRouting r WHERE r.SampleNo = SampleNo AND r.Deleted = 1;
  ELSEIF `Option` = 'Select' THEN
    SELECT r.SampleRoutingNo, r.SampleRoutingTitle, r.SortOrder, r.CurrentStatus FROM p11_SampleRouting r
     WHERE r.SampleNo = SampleNo
       AND ((vDeleted = 1 AND r.Deleted = 1) OR (vDeleted = 0 AND r.Deleted = 0 AND r.CurrentStatus = IFNULL(CurrentStatus, 1)))
     ORDER BY r.SortOrder, r.SampleRoutingTitle;
  ELSEIF `Option` = 'SelectDV' THEN
    SELECT r.* FROM p11_SampleRouting r WHERE r.SampleRoutingNo = SampleRoutingNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_SampleRouting (SampleNo, SampleRoutingTitle, SortOrder, CurrentStatus, UpdatedBy, UpdatedDate)
    VALUES (SampleNo, SampleRoutingTitle, IFNULL(NULLIF(SortOrder, ''), 0), vStatus, UserNo, NOW());
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_SampleRouting r SET r.SampleRoutingTitle = SampleRoutingTitle, r.SortOrder = IFNULL(NULLIF(SortOrder, ''), 0),
      r.CurrentStatus = vStatus, r.Deleted = vDeleted, r.UpdatedBy = UserNo, r.UpdatedDate = NOW()
     WHERE r.SampleRoutingNo = SampleRoutingNo;
  END IF;
END //

DELIMITER ;
