USE smart;
DELIMITER //

-- Source documents of a checklist group. Option Select (ChecklistGroupNo): SourceDocumentNo,
-- SourceDocumentTitle, Deleted. Update (SourceDocumentNo, SourceDocumentTitle, Deleted 'True' or
-- 'False') and Insert (ChecklistGroupNo, SourceDocumentTitle; none without a group and a title)
-- then list the document's group.
CREATE PROCEDURE p11_Read_SourceDocument(IN `Option` VARCHAR(20), IN ChecklistGroupNo INT, IN SourceDocumentNo INT,
  IN SourceDocumentTitle VARCHAR(255), IN Deleted VARCHAR(10))
BEGIN
  DECLARE vGroup INT DEFAULT ChecklistGroupNo;
  IF `Option` = 'Update' THEN
    UPDATE p11_SourceDocument d SET d.SourceDocumentTitle = SourceDocumentTitle,
           d.Deleted = (IFNULL(Deleted, '') IN ('True', '1'))
     WHERE d.SourceDocumentNo = SourceDocumentNo;
    SELECT d.ChecklistGroupNo INTO vGroup FROM p11_SourceDocument d WHERE d.SourceDocumentNo = SourceDocumentNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_SourceDocument (ChecklistGroupNo, SourceDocumentTitle)
    SELECT ChecklistGroupNo, TRIM(SourceDocumentTitle) FROM DUAL
     WHERE IFNULL(ChecklistGroupNo, 0) > 0 AND TRIM(IFNULL(SourceDocumentTitle, '')) <> '';
  END IF;
  SELECT d.SourceDocumentNo, d.SourceDocumentTitle, IF(d.Deleted = 1, 'Yes', 'No') AS Deleted
    FROM p11_SourceDocument d WHERE d.ChecklistGroupNo = vGroup
   ORDER BY d.SourceDocumentTitle;
END //

DELIMITER ;
