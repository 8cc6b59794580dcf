USE smart;
DELIMITER //

-- A case's audited checklist fields (UniqueInstanceNo; UserClassesNo, UserSecurityGroupNo and
-- UserNo name the reader and do not narrow it).
--   TitleStatus: per checklist, BO team, BO, section and field: the fields audited (UniverseCount),
--     those sampled (SampleCount) and the errors (MNegErr).
--   TitleErrors: the fields charged as errors, with their BO team and the auditor's comment.
CREATE PROCEDURE p11_Read_CheckList(IN `Option` VARCHAR(20), IN UserClassesNo VARCHAR(20), IN UserSecurityGroupNo VARCHAR(20),
  IN UserNo VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN SummarizeYN VARCHAR(10))
BEGIN
  DECLARE vNo INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  IF `Option` = 'TitleStatus' THEN
    SELECT c.Title AS ChecklistTitle, IFNULL(t.TeamName, '') AS BOTeamName, f.BONo, s.Title AS SectionName, '' AS SubSectionName,
           cf.Title AS FieldDesc, 'Field' AS FieldTypeDesc, COUNT(*) AS UniverseCount, SUM(f.Audited) AS SampleCount,
           SUM(f.ErrorYN) AS MNegErr, IF(SUM(f.ErrorYN) > 0, 'Error', '') AS ErrorType
      FROM p11_AuditField f
      JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo
      JOIN p11_ChecklistSection s ON s.SectionNo = a.SectionNo
      JOIN p11_Checklist c ON c.ChecklistNo = s.ChecklistNo
      JOIN p11_ChecklistField cf ON cf.FieldNo = f.FieldNo
      LEFT JOIN p11_Team t ON t.TeamNo = f.BOTeamNo
     WHERE f.UniqueInstanceNo = vNo
     GROUP BY c.Title, t.TeamName, f.BONo, s.Title, cf.Title, c.SortOrder, s.SortOrder, cf.SortOrder
     ORDER BY c.SortOrder, c.Title, s.SortOrder, s.Title, cf.SortOrder, cf.Title;
  ELSEIF `Option` = 'TitleErrors' THEN
    SELECT f.UniqueAuditFieldNo, c.Title AS ChecklistTitle, IFNULL(t.TeamName, '') AS BOTeamName, f.BOTeamNo, f.BONo,
           IFNULL(u.UserName, '') AS ReviewerBONo, s.Title AS UniverseGroupName, cf.Title AS UninAttributeName,
           'Error' AS FeedbackTypeName, f.Comments AS FeedbackDesc, '' AS ErrorAcceptType, '' AS ChecklistGuid,
           '' AS BONoErrorAcceptType, NULL AS BONoiPPAErrorType, '' AS StatusCorrectionType, '' AS StatusCorrectionReason
      FROM p11_AuditField f
      JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo
      JOIN p11_ChecklistSection s ON s.SectionNo = a.SectionNo
      JOIN p11_Checklist c ON c.ChecklistNo = s.ChecklistNo
      JOIN p11_ChecklistField cf ON cf.FieldNo = f.FieldNo
      LEFT JOIN p11_Team t ON t.TeamNo = f.BOTeamNo
      LEFT JOIN sam_User u ON u.UserNo = f.BONo
     WHERE f.UniqueInstanceNo = vNo AND f.ErrorYN = 1
     ORDER BY c.SortOrder, s.SortOrder, cf.SortOrder, f.UniqueAuditFieldNo;
  END IF;
END //

DELIMITER ;
