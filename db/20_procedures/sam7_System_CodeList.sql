USE smart;
DELIMITER //

-- codelist.aspx: S every code-list entry (LookupCategory narrows it when given); D one entry; U update it.
CREATE PROCEDURE sam7_System_CodeList(IN `Option` VARCHAR(10), IN LookUpNo INT, IN LookUpCategory VARCHAR(100),
  IN LookupTitle VARCHAR(255), IN LookupValue VARCHAR(255), IN SortOrder INT, IN Status INT, IN Deleted INT)
BEGIN
  IF `Option` = 'S' THEN
    SELECT c.LookUpNo, c.LookUpCategory, c.LookupTitle, c.LookupValue, c.SortOrder, c.Status, c.Deleted
      FROM sam_System_CodeList c
     WHERE IFNULL(LookUpCategory, '') = '' OR c.LookUpCategory = LookUpCategory
     ORDER BY c.LookUpCategory, c.SortOrder, c.LookupTitle;
  ELSEIF `Option` = 'D' THEN
    SELECT c.LookUpNo, c.LookUpCategory, c.LookupTitle, c.LookupValue, c.SortOrder, c.Status, c.Deleted
      FROM sam_System_CodeList c WHERE c.LookUpNo = LookUpNo;
  ELSEIF `Option` = 'U' THEN
    UPDATE sam_System_CodeList c
       SET c.LookupTitle = LookupTitle, c.LookupValue = LookupValue, c.SortOrder = IFNULL(SortOrder, 0),
           c.Status = IFNULL(Status, c.Status), c.Deleted = IFNULL(Deleted, c.Deleted)
     WHERE c.LookUpNo = LookUpNo;
  END IF;
END //

DELIMITER ;
