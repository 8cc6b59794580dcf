USE smart;
DELIMITER //

-- BO teams of an error (p11_MyChecklist_PopUp, sample group 4).
--   BOTeamList (SampleNo): the sample's active BO teams (classification 4: BOTeamNo, BOTeamName).
--   MyBOTeam (UniqueAuditChecklistNo, FieldNo, or the UniqueAuditFieldNo of one of its rows): the BO teams
--     the field's error is charged to (a row of the field each).
CREATE PROCEDURE p11_Get_BOTeamList(IN `Option` VARCHAR(30), IN SampleNo INT, IN UniqueAuditChecklistNo INT, IN FieldNo INT,
  IN UniqueAuditFieldNo INT)
BEGIN
  IF `Option` = 'BOTeamList' THEN
    SELECT t.TeamNo AS BOTeamNo, t.TeamName AS BOTeamName FROM p11_Team t
     WHERE t.SampleNo = SampleNo AND t.TeamClassificationNo = 4 AND t.CurrentStatus = 1 AND t.Deleted = 0 ORDER BY t.TeamName;
  ELSEIF `Option` = 'MyBOTeam' THEN
    SELECT f.BOTeamNo FROM p11_AuditField f
      LEFT JOIN p11_AuditField x ON x.UniqueAuditFieldNo = UniqueAuditFieldNo
     WHERE f.UniqueAuditChecklistNo = IFNULL(x.UniqueAuditChecklistNo, UniqueAuditChecklistNo)
       AND f.FieldNo = IFNULL(x.FieldNo, FieldNo) AND f.BOTeamNo <> 0
     ORDER BY f.UniqueAuditFieldNo;
  END IF;
END //

DELIMITER ;
