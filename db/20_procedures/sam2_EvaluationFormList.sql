USE smart;
DELIMITER //

-- EvaluationFormSetup: the active (Deleted 0) or inactive forms (Option 0); Option 2 renames form FormNo and sets its
-- internal-audit flag (True/False), then lists the active forms.
CREATE PROCEDURE sam2_EvaluationFormList(IN Deleted VARCHAR(5), IN `Option` VARCHAR(10), IN FormName VARCHAR(200), IN FormNo VARCHAR(20), IN InternalAudit VARCHAR(5))
BEGIN
  IF `Option` = '2' THEN
    UPDATE sam_EvaluationForm f SET f.FormName = FormName, f.InternalAudit = IF(InternalAudit = 'True', 1, 0) WHERE f.FormNo = FormNo;
  END IF;
  SELECT f.FormNo, f.FormName, f.InternalAudit FROM sam_EvaluationForm f WHERE f.Deleted = IF(Deleted = '1', 1, 0) ORDER BY f.FormName;
END //

DELIMITER ;
