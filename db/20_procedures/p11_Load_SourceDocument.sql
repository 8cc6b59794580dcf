USE smart;
DELIMITER //

-- The source documents of a checklist group for a drop-down (LookupNo, LookupTitle), after a
-- "no document" row 0; deleted ones are marked, so a tip that still names one shows it.
CREATE PROCEDURE p11_Load_SourceDocument(IN ChecklistGroupNo INT)
BEGIN
  SELECT 0 AS LookupNo, '-- None --' AS LookupTitle
  UNION ALL
  SELECT * FROM (SELECT d.SourceDocumentNo, CONCAT(d.SourceDocumentTitle, IF(d.Deleted = 1, ' (deleted)', ''))
    FROM p11_SourceDocument d WHERE d.ChecklistGroupNo = ChecklistGroupNo
   ORDER BY d.Deleted, d.SourceDocumentTitle LIMIT 100000) x;
END //

DELIMITER ;
