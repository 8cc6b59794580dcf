USE smart;
DELIMITER //

-- p11 code-list maintenance (p11_Setup_CodeList.aspx).
--   DeletedCount: how many titles are deleted.
--   Select (LookupCategory, CurrentStatus, Deleted): the category's titles; Deleted ticked lists the deleted ones.
--   SelectDV (LookupNo, LookupCategory; no LookupNo: the category's first title) / Insert (the title's columns, UserNo) / Update (LookupNo, ..., Deleted, UserNo).
CREATE PROCEDURE p11_Update_Codelist(IN `Option` VARCHAR(20), IN LookupNo INT, IN LookupCategory VARCHAR(100),
  IN LookupTitle VARCHAR(255), IN LookupValue VARCHAR(255), IN Option1 VARCHAR(255), IN Option2 VARCHAR(255),
  IN Option3 VARCHAR(255), IN Option4 VARCHAR(255), IN Option5 VARCHAR(255), IN Option6 VARCHAR(255),
  IN SortOrder VARCHAR(20), IN CurrentStatus VARCHAR(10), IN Deleted VARCHAR(10), IN UserNo INT)
BEGIN
  DECLARE vDeleted INT DEFAULT IF(Deleted IN ('1', 'True', 'true'), 1, 0);
  IF `Option` = 'DeletedCount' THEN
    SELECT COUNT(*) FROM p11_Codelist c WHERE c.Deleted = 1;
  ELSEIF `Option` = 'Select' THEN
    SELECT c.LookupNo, c.LookupCategory, c.LookupTitle, c.SortOrder FROM p11_Codelist c
     WHERE c.LookupCategory = LookupCategory
       AND ((vDeleted = 1 AND c.Deleted = 1) OR (vDeleted = 0 AND c.Deleted = 0 AND c.CurrentStatus = IFNULL(CurrentStatus, 1)))
     ORDER BY c.SortOrder, c.LookupTitle;
  ELSEIF `Option` = 'SelectDV' THEN
    SELECT c.LookupNo, c.LookupCategory, c.LookupTitle, c.LookupValue, c.Option1, c.Option2, c.Option3, c.Option4, c.Option5,
           c.Option6, c.SortOrder, CAST(c.CurrentStatus AS SIGNED) AS CurrentStatus, c.Deleted, c.UpdatedBy, c.UpdatedDate,
           IF(c.CurrentStatus = 1, 'Active', 'Inactive') AS Status,
           u.UserName AS UpdatedByName
      FROM p11_Codelist c LEFT JOIN sam_User u ON u.UserNo = c.UpdatedBy
     WHERE c.LookupCategory = LookupCategory AND (c.LookupNo = LookupNo OR LookupNo IS NULL)
     ORDER BY c.Deleted, c.SortOrder, c.LookupTitle LIMIT 1;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_Codelist (LookupCategory, LookupTitle, LookupValue, Option1, Option2, Option3, Option4, Option5, Option6,
      SortOrder, CurrentStatus, UpdatedBy, UpdatedDate)
    VALUES (LookupCategory, LookupTitle, LookupValue, Option1, Option2, Option3, Option4, Option5, Option6,
      IFNULL(NULLIF(SortOrder, ''), 0), IF(IFNULL(CurrentStatus, '1') IN ('1', 'True', 'true', ''), 1, 0), UserNo, NOW());
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_Codelist c SET c.LookupTitle = LookupTitle, c.LookupValue = LookupValue, c.Option1 = Option1, c.Option2 = Option2,
      c.Option3 = Option3, c.Option4 = Option4, c.Option5 = Option5, c.Option6 = Option6,
      c.SortOrder = IFNULL(NULLIF(SortOrder, ''), 0), c.CurrentStatus = IF(CurrentStatus IN ('1', 'True', 'true'), 1, 0),
      c.Deleted = vDeleted, c.UpdatedBy = UserNo, c.UpdatedDate = NOW()
     WHERE c.LookupNo = LookupNo AND c.LookupCategory = IFNULL(LookupCategory, c.LookupCategory);
  END IF;
END //

DELIMITER ;
