USE smart;
DELIMITER //

-- The quick tip of a section (FieldNo 0) or of a field. Option Select: QuickTip, Field, Section,
-- SourceDocument. Option Update: saves QuickTip and SourceDocumentNo.
CREATE PROCEDURE p11_OpenQuickTip(IN `Option` VARCHAR(20), IN SectionNo INT, IN FieldNo INT, IN QuickTip TEXT,
  IN SourceDocumentNo INT)
BEGIN
  IF `Option` = 'Select' THEN
    IF IFNULL(FieldNo, 0) = 0 THEN
      SELECT IFNULL(s.QuickTip, '') AS QuickTip, '' AS Field, s.Title AS Section,
             IFNULL(d.SourceDocumentTitle, '') AS SourceDocument, s.SourceDocumentNo
        FROM p11_ChecklistSection s LEFT JOIN p11_SourceDocument d ON d.SourceDocumentNo = s.SourceDocumentNo
       WHERE s.SectionNo = SectionNo;
    ELSE
      SELECT IFNULL(f.QuickTip, '') AS QuickTip, f.Title AS Field, s.Title AS Section,
             IFNULL(d.SourceDocumentTitle, '') AS SourceDocument, f.SourceDocumentNo
        FROM p11_ChecklistField f JOIN p11_ChecklistSection s ON s.SectionNo = f.SectionNo
        LEFT JOIN p11_SourceDocument d ON d.SourceDocumentNo = f.SourceDocumentNo
       WHERE f.FieldNo = FieldNo;
    END IF;
  ELSEIF `Option` = 'Update' THEN
    IF IFNULL(FieldNo, 0) = 0 THEN
      UPDATE p11_ChecklistSection s SET s.QuickTip = QuickTip, s.SourceDocumentNo = IFNULL(SourceDocumentNo, 0)
       WHERE s.SectionNo = SectionNo;
    ELSE
      UPDATE p11_ChecklistField f SET f.QuickTip = QuickTip, f.SourceDocumentNo = IFNULL(SourceDocumentNo, 0)
       WHERE f.FieldNo = FieldNo;
    END IF;
  END IF;
END //

DELIMITER ;
