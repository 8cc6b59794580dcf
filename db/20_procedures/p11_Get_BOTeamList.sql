USE smart;
DELIMITER //

-- BO teams of an error (p11_MyChecklist_PopUp, sample group 4).
--   BOTeamList (SampleNo): the sample's active teams (BOTeamNo, BOTeamName).
--   MyBOTeam (UniqueAuditChecklistNo, FieldNo): the BO team of the field's error.
CREATE PROCEDURE p11_Get_BOTeamList(IN `Option` VARCHAR(30), IN SampleNo INT, IN UniqueAuditChecklistNo INT, IN FieldNo INT)
BEGIN
  IF `Option` = 'BOTeamList' THEN
    SELECT t.TeamNo AS BOTeamNo, t.TeamName AS BOTeamName FROM p11_Team t
     WHERE t.SampleNo = SampleNo AND t.CurrentStatus = 1 AND t.Deleted = 0 ORDER BY t.TeamName;
  ELSEIF `Option` = 'MyBOTeam' THEN
    SELECT f.BOTeamNo FROM p11_AuditField f
     WHERE f.UniqueAuditChecklistNo = UniqueAuditChecklistNo AND f.FieldNo = FieldNo AND f.BOTeamNo <> 0;
  END IF;
END //

DELIMITER ;
