USE smart;
DELIMITER //

-- Option Select, Target ItemChecklistGroup: the checklist groups of a sample group
-- (CurrentStatus empty: all). Issue 17 defines the other targets.
CREATE PROCEDURE p11_Get_Checklist(IN `Option` VARCHAR(20), IN Target VARCHAR(30), IN SampleGroupNo INT,
  IN ChecklistGroupNo INT, IN ChecklistNo INT, IN SectionNo INT, IN FieldNo INT, IN CurrentStatus VARCHAR(10))
BEGIN
  IF `Option` = 'Select' AND Target = 'ItemChecklistGroup' THEN
    SELECT g.ChecklistGroupNo, g.SampleGroupNo, g.ChecklistGroupTitle, g.CurrentStatus
      FROM p11_ChecklistGroup g
     WHERE g.SampleGroupNo = SampleGroupNo AND (IFNULL(CurrentStatus, '') = '' OR g.CurrentStatus = CurrentStatus)
     ORDER BY g.ChecklistGroupTitle;
  END IF;
END //

DELIMITER ;
