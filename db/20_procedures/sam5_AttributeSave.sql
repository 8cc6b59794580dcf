USE smart;
DELIMITER //

-- Saves an attribute entry (code-list row of category LookupCategory). Transaction "Edit"
-- changes entry UniqueNo; "New" adds one.
CREATE PROCEDURE sam5_AttributeSave(IN UniqueNo INT, IN LookupTitle VARCHAR(255), IN LookupCategory VARCHAR(100),
  IN Option1 VARCHAR(255), IN Option5 VARCHAR(255), IN Status INT, IN `Transaction` VARCHAR(10))
BEGIN
  IF `Transaction` = 'Edit' THEN
    UPDATE sam_System_CodeList c
       SET c.LookupTitle = LookupTitle, c.Option1 = Option1, c.Option5 = Option5, c.Status = IFNULL(Status, 1)
     WHERE c.LookUpNo = UniqueNo;
  ELSEIF `Transaction` = 'New' THEN
    INSERT INTO sam_System_CodeList (LookUpCategory, LookupTitle, Option1, Option5, Status)
    VALUES (LookupCategory, LookupTitle, Option1, Option5, IFNULL(Status, 1));
  END IF;
END //

DELIMITER ;
