USE smart;
DELIMITER //

-- A case's intake form (UniqueInstanceNo). SampleNo / SampleGroupNo: that number alone. BOTeam: its
-- BO team and BO with the sample group. E2EBOHierarchy: the BO teams its errors are charged to (BOTeamName),
-- in the order they answer an E2E case: the order they were charged in. Any other
-- Option (IntakeForm, Account, Contact, Indicator): the case's row with the titles of its numbers.
-- Select (Released Yes/No): the intake forms released to QA, or those still in progress.
-- QM review: ErrorPoint (errors charged), ReOpenAllowed (1 when closed), StageNo, SequenceNo,
-- PriorityNo, IsReOpened / IsAutoMoved (not kept: 0), SampleRoutingNo: that value of the case.
-- BM / BO review: RebuttalBusinessDay: the business days a rebuttal may be opened in.
-- RebuttalOpenedBM (RebuttalStageNo) / RebuttalReview (RebuttalStageNo, SampleNo): the cases in that
-- rebuttal stage (1 opened = stage 11, 2 SME review = 12, 3 final = 20, 10 disapproved = closed
-- again by the BM's disapproval); Rebuttal (SampleNo): the closed cases whose rebuttal the QM allowed
-- and no BO opened yet. SampleNo 0 = any.
CREATE PROCEDURE p11_Read_IntakeForm(IN `Option` VARCHAR(20), IN UniqueInstanceNo VARCHAR(20),
  IN Released VARCHAR(10), IN UserNo VARCHAR(20), IN BONo VARCHAR(20), IN RebuttalStageNo VARCHAR(20), IN SampleNo VARCHAR(20))
BEGIN
  DECLARE vNo INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  IF `Option` = 'SampleNo' THEN
    SELECT i.SampleNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = vNo;
  ELSEIF `Option` = 'SampleGroupNo' THEN
    SELECT s.SampleGroupNo FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo WHERE i.UniqueInstanceNo = vNo;
  ELSEIF `Option` = 'Select' THEN
    SELECT i.UniqueInstanceNo, i.SampleNo, s.SampleTitle, i.AccountNo, i.AccountName, i.TransactionNo, i.CreatedDate,
           i.ReleasedDate, IFNULL(u.UserName, '') AS CreatedByName
      FROM p11_IntakeForm i
      JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN sam_User u ON u.UserNo = i.CreatedBy
     WHERE i.Deleted = 0 AND i.InScope = 1 AND i.Released = IF(Released = 'Yes', 1, 0)
     ORDER BY i.UniqueInstanceNo DESC;
  ELSEIF `Option` = 'BOTeam' THEN
    SELECT i.BONo, i.BOTeamNo, s.SampleGroupNo FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo WHERE i.UniqueInstanceNo = vNo;
  ELSEIF `Option` = 'E2EBOHierarchy' THEN
    SELECT t.TeamName AS BOTeamName FROM p11_AuditField f JOIN p11_Team t ON t.TeamNo = f.BOTeamNo
     WHERE f.UniqueInstanceNo = vNo GROUP BY t.TeamNo, t.TeamName ORDER BY MIN(f.UniqueAuditFieldNo);
  ELSEIF `Option` IN ('ErrorPoint', 'ReOpenAllowed', 'StageNo', 'SequenceNo', 'PriorityNo', 'IsReOpened', 'IsAutoMoved', 'SampleRoutingNo') THEN
    SELECT CASE `Option`
             WHEN 'ErrorPoint' THEN (SELECT COUNT(*) FROM p11_AuditField f JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo
                                      WHERE a.UniqueInstanceNo = vNo AND f.ErrorYN = 1)
             WHEN 'ReOpenAllowed' THEN IF(i.Deleted = 0 AND i.StageNo = 10, 1, 0)
             WHEN 'StageNo' THEN i.StageNo WHEN 'SequenceNo' THEN i.SequenceNo WHEN 'PriorityNo' THEN i.PriorityNo
             WHEN 'IsReOpened' THEN 0 WHEN 'IsAutoMoved' THEN 0 ELSE i.SampleRoutingNo END AS Value
      FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = vNo;
  ELSEIF `Option` = 'RebuttalBusinessDay' THEN
    SELECT IFNULL((SELECT c.LookupTitle FROM p11_Codelist c WHERE c.LookupCategory = 'Rebuttal Business Day'
                   AND c.Deleted = 0 ORDER BY c.LookupNo LIMIT 1), '0') AS RebuttalBusinessDay;
  ELSEIF `Option` IN ('RebuttalOpenedBM', 'RebuttalReview', 'Rebuttal') THEN
    SELECT i.UniqueInstanceNo, i.StageNo, s.SampleTitle, i.AccountNo, i.AccountName,
           DATE_FORMAT(i.ReleasedDate, '%c/%e/%Y') AS ReleasedDate, i.TransactionNo, i.PriorityNo,
           DATE_FORMAT(i.UpdatedDate, '%c/%e/%Y') AS ClosedDate, IFNULL(u.UserName, '') AS Auditor,
           i.ClientID, IF(i.PriorityNo = 2, 'True', 'False') AS Escalated
      FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN sam_User u ON u.UserNo = i.AuditorNo
     WHERE i.Deleted = 0 AND i.Released = 1
       AND (IFNULL(NULLIF(SampleNo, ''), '0') = '0' OR i.SampleNo = SampleNo)
       AND ((`Option` = 'Rebuttal' AND i.StageNo = 10 AND i.ClosedYN = 1 AND i.RebuttalAllowed = 1
             AND NOT EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueInstanceNo = i.UniqueInstanceNo AND r.StageNo = 10 AND r.RoleType = 'BO'))
         OR (`Option` <> 'Rebuttal' AND
             ((RebuttalStageNo = '1' AND i.StageNo = 11) OR (RebuttalStageNo = '2' AND i.StageNo = 12)
           OR (RebuttalStageNo = '3' AND i.StageNo = 20) OR (RebuttalStageNo = '10' AND i.StageNo = 10
           AND EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueInstanceNo = i.UniqueInstanceNo AND r.StageNo = 10 AND r.RoleType = 'BM' AND r.ResponseNo = 2)))))
     ORDER BY i.UniqueInstanceNo;
  ELSE
    SELECT i.*, IFNULL(i.ProductList, '') AS ProductList, IFNULL(i.PlatformList, '') AS PlatformList,
           s.SampleTitle, IFNULL(g.LookupTitle, '') AS SampleGroupTitle, IFNULL(ft.LookupTitle, '') AS FunctionTypeTitle,
           IFNULL(dt.LookupTitle, '') AS DocumentTypeTitle, IFNULL(bt.LookupTitle, '') AS BusinessTypeTitle,
           IFNULL(wt.LookupTitle, '') AS WorkTypeTitle
      FROM p11_IntakeForm i
      JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN p11_Codelist g ON g.LookupCategory = 'Sample Group' AND g.LookupNo = s.SampleGroupNo
      LEFT JOIN p11_Codelist ft ON ft.LookupCategory = 'Function Type' AND ft.LookupNo = s.FunctionTypeNo
      LEFT JOIN p11_Codelist dt ON dt.LookupCategory = 'Document Type' AND dt.LookupNo = i.DocumentTypeNo
      LEFT JOIN p11_Codelist bt ON bt.LookupCategory = 'Business Type' AND bt.LookupNo = i.BusinessTypeNo
      LEFT JOIN p11_Codelist wt ON wt.LookupCategory = 'Work Type' AND wt.LookupNo = i.WorkTypeNo
     WHERE i.UniqueInstanceNo = vNo AND i.Deleted = 0;
  END IF;
END //

DELIMITER ;
