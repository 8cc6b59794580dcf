USE smart;
DELIMITER //

-- Adds (Option Insert) or changes (Option Update) one row of the checklist hierarchy: Target
-- ChecklistGroup (under SampleGroupNo), Checklist (under ChecklistGroupNo), Section (under
-- ChecklistNo) or Field (under SectionNo; it takes its section's source document).
CREATE PROCEDURE p11_Save_Checklist(IN `Option` VARCHAR(20), IN Target VARCHAR(30), IN SampleGroupNo INT,
  IN ChecklistGroupNo INT, IN ChecklistGroupTitle VARCHAR(255), IN ChecklistNo INT, IN SectionNo INT, IN FieldNo INT,
  IN Title VARCHAR(500), IN QuickTipNo INT, IN SourceDocumentNo INT, IN QuickTip TEXT, IN SortOrder INT,
  IN CurrentStatus INT, IN UserNo INT)
BEGIN
  IF Target = 'ChecklistGroup' THEN
    IF `Option` = 'Insert' THEN
      INSERT INTO p11_ChecklistGroup (SampleGroupNo, ChecklistGroupTitle, CurrentStatus, CreatedBy)
      VALUES (SampleGroupNo, ChecklistGroupTitle, IFNULL(CurrentStatus, 1), UserNo);
    ELSEIF `Option` = 'Update' THEN
      UPDATE p11_ChecklistGroup g SET g.ChecklistGroupTitle = ChecklistGroupTitle,
             g.CurrentStatus = IFNULL(CurrentStatus, g.CurrentStatus)
       WHERE g.ChecklistGroupNo = ChecklistGroupNo;
    END IF;
  ELSEIF Target = 'Checklist' THEN
    IF `Option` = 'Insert' THEN
      INSERT INTO p11_Checklist (ChecklistGroupNo, Title, QuickTipNo, SortOrder, CurrentStatus)
      VALUES (ChecklistGroupNo, Title, IFNULL(QuickTipNo, 3), IFNULL(SortOrder, 0), IFNULL(CurrentStatus, 1));
    ELSEIF `Option` = 'Update' THEN
      UPDATE p11_Checklist c SET c.Title = Title, c.QuickTipNo = IFNULL(QuickTipNo, c.QuickTipNo),
             c.SortOrder = IFNULL(SortOrder, c.SortOrder), c.CurrentStatus = IFNULL(CurrentStatus, c.CurrentStatus)
       WHERE c.ChecklistNo = ChecklistNo;
    END IF;
  ELSEIF Target = 'Section' THEN
    IF `Option` = 'Insert' THEN
      INSERT INTO p11_ChecklistSection (ChecklistNo, Title, SourceDocumentNo, QuickTip, SortOrder, CurrentStatus)
      VALUES (ChecklistNo, Title, IFNULL(SourceDocumentNo, 0), QuickTip, IFNULL(SortOrder, 0), IFNULL(CurrentStatus, 1));
    ELSEIF `Option` = 'Update' THEN
      UPDATE p11_ChecklistSection s SET s.Title = Title, s.SourceDocumentNo = IFNULL(SourceDocumentNo, s.SourceDocumentNo),
             s.QuickTip = QuickTip, s.SortOrder = IFNULL(SortOrder, s.SortOrder),
             s.CurrentStatus = IFNULL(CurrentStatus, s.CurrentStatus)
       WHERE s.SectionNo = SectionNo;
    END IF;
  ELSEIF Target = 'Field' THEN
    IF `Option` = 'Insert' THEN
      INSERT INTO p11_ChecklistField (SectionNo, Title, SourceDocumentNo, SortOrder, CurrentStatus)
      SELECT SectionNo, Title, IFNULL((SELECT s.SourceDocumentNo FROM p11_ChecklistSection s WHERE s.SectionNo = SectionNo), 0),
             IFNULL(SortOrder, 0), IFNULL(CurrentStatus, 1);
    ELSEIF `Option` = 'Update' THEN
      UPDATE p11_ChecklistField f SET f.Title = Title, f.SortOrder = IFNULL(SortOrder, f.SortOrder),
             f.CurrentStatus = IFNULL(CurrentStatus, f.CurrentStatus)
       WHERE f.FieldNo = FieldNo;
    END IF;
  END IF;
END //

DELIMITER ;
