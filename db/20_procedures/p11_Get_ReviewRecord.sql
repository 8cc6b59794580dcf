USE smart;
DELIMITER //

-- The review of a p11 case's audited fields (p11_uc_ReviewPage, p11_ReviewPage_PopUp_View).
--   SequenceNo (UniqueInstanceNo): the case's review round.
--   List (UniqueInstanceNo, RoleType): its audited fields with an error or a review, with each role's
--     latest response this round (the columns p11_uc_ReviewPage reads by position), its business owner (the
--     one a reviewer named last, else the field's); the rebuttal columns:
--     the field's latest rebuttal step (stage-10 BO, BM or SME row), its user and comment.
--   Summary (UniqueInstanceNo): per plan selection, sections, fields, audited fields and errors (a field
--     charged to several BO teams counts once).
--   FullList (UniqueAuditFieldNo): the field's review history, newest first.
--   SubmitTo (UniqueInstanceNo, SequenceNo, StageNo, RoleType): send the case on - the QR's audit
--     (1-3) to the first BO level (4, round 1), or an E2E case (sample group 4) to IM/CSE review (8, round 0);
--     BO review (4-6) to QR recheck (7); QR recheck and IM/CSE recheck (9) on to IM/CSE recheck (9, E2E
--     from 7) or QM review (30), unless an error stands disputed this round (the BO's, at 9 the IM's/CSE's
--     Disagree); a disputed case, IM/CSE review (8) and the QM's Send (30) go to the next BO level (round + 1).
--   Close (UniqueInstanceNo, StageNo): close the case (stage 10).
--   GetDriver (UniqueAuditFieldNo, RoleType): the field's latest driver, root causes and business owner
--     (the earlier response, whichever role gave it), the role's latest removal and hold reasons,
--     with each role's latest response (zeros when none).
--   SaveDriver (UniqueInstanceNo, UniqueAuditFieldNo, ResponseNo, UserNo, Comments, SequenceNo, DriverNo,
--     RootCauseNo1-3, StageNo, RemoveReason, HoldReason, RoleType, BONo): the reviewer's response; a
--     QR's or QM's removal (3, 10) takes the error off the field, an upheld error (4) puts it back.
--   UpdateBO (+ BONo): the field's business owner, noted as the role's review record.
--   RebuttalOpened (UniqueAuditFieldNo, UserNo, Comments, StageNo, ResponseNo): the BO opens a rebuttal.
CREATE PROCEDURE p11_Get_ReviewRecord(IN `Option` VARCHAR(30), IN UniqueInstanceNo INT, IN UniqueAuditFieldNo INT,
  IN RoleType VARCHAR(10), IN SequenceNo INT, IN StageNo INT, IN ResponseNo INT, IN UserNo INT,
  IN Comments VARCHAR(4000), IN DriverNo INT, IN RootCauseNo1 INT, IN RootCauseNo2 INT, IN RootCauseNo3 INT,
  IN RemoveReason INT, IN HoldReason INT, IN BONo INT, IN SampleNo INT)
BEGIN
  DECLARE vSeq INT DEFAULT IFNULL((SELECT i.SequenceNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo), 0);
  DECLARE vE2E, vDisputed BOOLEAN DEFAULT FALSE;
  IF `Option` = 'SequenceNo' THEN
    SELECT vSeq AS SequenceNo;
  ELSEIF `Option` = 'List' THEN
    SELECT f.UniqueAuditFieldNo, c.Title AS ChecklistTitle, s.Title AS SectionTitle, cf.Title AS FieldName,
           IFNULL(NULLIF(f.PlanNameList, ''), IFNULL(p.PlanName, '')) AS PlanNameList,
           f.BOTeamNo, IFNULL(t.TeamName, '') AS BOTeamName,
           IFNULL(bo.ResponseNo, 0) AS BOResponseNo, IFNULL(bo.Comments, '') AS BOComments,
           f.AuditorResponseNo, IFNULL(f.Comments, '') AS AuditorComments,
           IFNULL(im.ResponseNo, 0) AS IMResponseNo, IFNULL(cse.ResponseNo, 0) AS CSEResponseNo,
           IFNULL(qm.ResponseNo, 0) AS QMResponseNo,
           CASE IFNULL(bo.ResponseNo, 0) WHEN 1 THEN 'Agree' WHEN 2 THEN 'Disagree' ELSE '' END AS BOResponse,
           CASE f.AuditorResponseNo WHEN 1 THEN 'Error' WHEN 3 THEN 'Error removed' WHEN 10 THEN 'Not an error' ELSE '' END AS AuditorResponse,
           CASE IFNULL(IFNULL(im.ResponseNo, cse.ResponseNo), 0) WHEN 1 THEN 'Agree' WHEN 2 THEN 'Disagree' ELSE '' END AS IMResponse,
           CASE IFNULL(qm.ResponseNo, 0) WHEN 1 THEN 'Agree' WHEN 2 THEN 'Disagree' ELSE '' END AS QMResponse,
           IF(IFNULL(bo.ResponseNo, 0) = 2, 1, 0) AS NotComply,
           f.AuditorResponseNo AS StatusNo,
           IF(f.ErrorYN = 0, 'True', 'False') AS Reviewed,
           IF(EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo
                        AND r.SequenceNo = vSeq AND r.RoleType = RoleType), 'True', 'False') AS Responded,
           vSeq AS SequenceNo, IFNULL(rbu.UserName, '') AS RebuttalBy, IFNULL(rb.Comments, '') AS RebuttalComments,
           CASE WHEN rb.UniqueReviewNo IS NULL THEN '' WHEN rb.RoleType = 'BO' THEN 'Rebuttal opened'
                WHEN rb.RoleType = 'BM' THEN IF(rb.ResponseNo = 2, 'Disapproved', 'Sent to SME review')
                ELSE IF(rb.ResponseNo = 3, 'Error removed', 'Error upheld') END AS RebuttalResponse,
           IF(f.ErrorYN = 1, 'True', 'False') AS ErrorActive,
           IFNULL(u.UserName, '') AS UpdatedBy, f.UpdatedDate, IFNULL(bn.BONo, f.BONo) AS BONo, 1 AS CanEdit,
           (SELECT i.StageNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = UniqueInstanceNo) AS StageNo
      FROM p11_AuditField f
      JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo
      JOIN p11_ChecklistSection s ON s.SectionNo = a.SectionNo
      JOIN p11_Checklist c ON c.ChecklistNo = s.ChecklistNo
      JOIN p11_ChecklistField cf ON cf.FieldNo = f.FieldNo
      LEFT JOIN p11_PlanSelection p ON p.UniquePlanSelectionNo = a.UniquePlanSelectionNo
      LEFT JOIN p11_Team t ON t.TeamNo = f.BOTeamNo
      LEFT JOIN sam_User u ON u.UserNo = f.UpdatedBy
      LEFT JOIN p11_ReviewRecord bo ON bo.UniqueReviewNo = (SELECT MAX(r.UniqueReviewNo) FROM p11_ReviewRecord r
             WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.RoleType = 'BO' AND r.SequenceNo = vSeq)
      LEFT JOIN p11_ReviewRecord im ON im.UniqueReviewNo = (SELECT MAX(r.UniqueReviewNo) FROM p11_ReviewRecord r
             WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.RoleType = 'IM' AND r.SequenceNo = vSeq)
      LEFT JOIN p11_ReviewRecord cse ON cse.UniqueReviewNo = (SELECT MAX(r.UniqueReviewNo) FROM p11_ReviewRecord r
             WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.RoleType = 'CSE' AND r.SequenceNo = vSeq)
      LEFT JOIN p11_ReviewRecord qm ON qm.UniqueReviewNo = (SELECT MAX(r.UniqueReviewNo) FROM p11_ReviewRecord r
             WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.RoleType = 'QM' AND r.SequenceNo = vSeq)
      LEFT JOIN p11_ReviewRecord rb ON rb.UniqueReviewNo = (SELECT MAX(r.UniqueReviewNo) FROM p11_ReviewRecord r
             WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.StageNo = 10 AND r.RoleType IN ('BO', 'BM', 'SME'))
      LEFT JOIN sam_User rbu ON rbu.UserNo = rb.UserNo
      LEFT JOIN p11_ReviewRecord bn ON bn.UniqueReviewNo = (SELECT MAX(r.UniqueReviewNo) FROM p11_ReviewRecord r
             WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.BONo <> 0)
     WHERE f.UniqueInstanceNo = UniqueInstanceNo
       AND (f.ErrorYN = 1 OR f.AuditorResponseNo <> 1
            OR EXISTS (SELECT 1 FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo))
     ORDER BY c.SortOrder, s.SortOrder, cf.SortOrder, f.UniqueAuditFieldNo;
  ELSEIF `Option` = 'Summary' THEN
    SELECT c.Title AS ChecklistTitle, IFNULL(p.PlanName, '') AS PlanName,
           IF(EXISTS (SELECT 1 FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND a.Finalized = 0), 'Open', 'Final') AS Status,
           (SELECT COUNT(*) FROM p11_ChecklistSection s WHERE s.ChecklistNo = p.ChecklistNo AND s.CurrentStatus = 1) AS Sections,
           (SELECT COUNT(*) FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo) AS SelectedSections,
           (SELECT COUNT(*) FROM p11_AuditChecklist a JOIN p11_ChecklistField cf ON cf.SectionNo = a.SectionNo AND cf.CurrentStatus = 1
             WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo) AS Fields,
           (SELECT COUNT(DISTINCT a.UniqueAuditChecklistNo, f.FieldNo) FROM p11_AuditChecklist a JOIN p11_AuditField f ON f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo
             WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND f.Audited = 1) AS FieldsAudited,
           (SELECT COUNT(DISTINCT a.UniqueAuditChecklistNo, f.FieldNo) FROM p11_AuditChecklist a JOIN p11_AuditField f ON f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo
             WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND f.Audited = 1) AS Opportunities,
           (SELECT COUNT(DISTINCT a.UniqueAuditChecklistNo, f.FieldNo) FROM p11_AuditChecklist a JOIN p11_AuditField f ON f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo
             WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND f.ErrorYN = 1) AS Errors
      FROM p11_PlanSelection p JOIN p11_Checklist c ON c.ChecklistNo = p.ChecklistNo
     WHERE p.UniqueInstanceNo = UniqueInstanceNo
     ORDER BY c.SortOrder, c.Title, p.UniquePlanSelectionNo;
  ELSEIF `Option` = 'FullList' THEN
    SELECT r.UniqueReviewNo, r.RoleType AS UserRole, 'True' AS Submitted, r.StageNo, c.Title AS ChecklistTitle, s.Title AS SectionTitle, cf.Title AS FieldName,
           IFNULL(NULLIF(f.PlanNameList, ''), IFNULL(p.PlanName, '')) AS PlanNameList,
           r.SequenceNo, r.RoleType,
           CASE r.ResponseNo WHEN 1 THEN 'Agree' WHEN 2 THEN 'Disagree' WHEN 3 THEN 'Error removed' WHEN 10 THEN 'Not an error' ELSE '' END AS Response,
           IFNULL(r.Comments, '') AS Comments, IFNULL(u.UserName, '') AS UserName, r.CreatedDate
      FROM p11_AuditField f
      JOIN p11_AuditChecklist a ON a.UniqueAuditChecklistNo = f.UniqueAuditChecklistNo
      JOIN p11_ChecklistSection s ON s.SectionNo = a.SectionNo
      JOIN p11_Checklist c ON c.ChecklistNo = s.ChecklistNo
      JOIN p11_ChecklistField cf ON cf.FieldNo = f.FieldNo
      LEFT JOIN p11_PlanSelection p ON p.UniquePlanSelectionNo = a.UniquePlanSelectionNo
      JOIN p11_ReviewRecord r ON r.UniqueAuditFieldNo = f.UniqueAuditFieldNo
      LEFT JOIN sam_User u ON u.UserNo = r.UserNo
     WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo
     ORDER BY r.UniqueReviewNo DESC;
  ELSEIF `Option` = 'SubmitTo' THEN
    SET vE2E = IFNULL((SELECT s.SampleGroupNo FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
                        WHERE i.UniqueInstanceNo = UniqueInstanceNo), 0) = 4;
    SET vDisputed = EXISTS (SELECT 1 FROM p11_AuditField f JOIN p11_ReviewRecord r ON r.UniqueReviewNo = (SELECT MAX(x.UniqueReviewNo)
                      FROM p11_ReviewRecord x WHERE x.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND x.SequenceNo = vSeq
                       AND x.RoleType IN (IF(StageNo = 7, 'BO', 'IM'), IF(StageNo = 7, 'BO', 'CSE')))
                     WHERE f.UniqueInstanceNo = UniqueInstanceNo AND f.ErrorYN = 1 AND r.ResponseNo = 2);
    IF StageNo IN (1, 2, 3) AND RoleType = 'QR' THEN
      UPDATE p11_IntakeForm i SET i.StageNo = IF(vE2E, 8, 4), i.SequenceNo = IF(vE2E, 0, 1), i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = UniqueInstanceNo;
    ELSEIF StageNo IN (4, 5, 6) AND RoleType = 'BO' THEN
      UPDATE p11_IntakeForm i SET i.StageNo = 7, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = UniqueInstanceNo;
    ELSEIF ((StageNo = 7 AND RoleType = 'QR') OR (StageNo = 9 AND RoleType IN ('IM', 'CSE'))) AND NOT vDisputed THEN
      UPDATE p11_IntakeForm i SET i.StageNo = IF(StageNo = 7 AND vE2E, 9, 30), i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = UniqueInstanceNo;
    ELSEIF (StageNo = 7 AND RoleType = 'QR') OR (StageNo IN (8, 9) AND RoleType IN ('IM', 'CSE')) OR (StageNo = 30 AND RoleType = 'QM') THEN
      UPDATE p11_IntakeForm i SET i.SequenceNo = IFNULL(SequenceNo, vSeq) + 1,
             i.StageNo = LEAST(4 + IFNULL(SequenceNo, vSeq), 6), i.UpdatedDate = NOW()
       WHERE i.UniqueInstanceNo = UniqueInstanceNo;
    END IF;
  ELSEIF `Option` = 'GetDriver' THEN
    SELECT IFNULL(bu.UserName, '') AS BusinessOwner, IFNULL(d.LookupTitle, '') AS Driver,
           IFNULL(r1.LookupTitle, '') AS RootCause1, IFNULL(r2.LookupTitle, '') AS RootCause2, IFNULL(r3.LookupTitle, '') AS RootCause3,
           IFNULL(dr.BONo, f.BONo) AS BONo, IFNULL(dr.DriverNo, 0) AS DriverNo, IFNULL(dr.RootCauseNo1, 0) AS RootCauseNo1,
           IFNULL(dr.RootCauseNo2, 0) AS RootCauseNo2, IFNULL(dr.RootCauseNo3, 0) AS RootCauseNo3,
           IFNULL(x.RemoveReasonNo, 0) AS RemoveReasonNo, IFNULL(x.HoldReasonNo, 0) AS HoldReasonNo, 0 AS RebuttalStageNo,
           IF(f.AuditorResponseNo = 1, 0, f.AuditorResponseNo) AS AuditorResponseNo,
           IFNULL((SELECT r.ResponseNo FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.RoleType = 'BO' ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0) AS BOResponseNo,
           IFNULL((SELECT r.ResponseNo FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.RoleType = 'IM' ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0) AS IMResponseNo,
           IFNULL((SELECT r.ResponseNo FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.RoleType = 'CSE' ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0) AS CSEResponseNo,
           IFNULL((SELECT r.ResponseNo FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.RoleType = 'QM' ORDER BY r.UniqueReviewNo DESC LIMIT 1), 0) AS QMResponseNo
      FROM p11_AuditField f
      LEFT JOIN p11_ReviewRecord x ON x.UniqueReviewNo = (SELECT MAX(r.UniqueReviewNo) FROM p11_ReviewRecord r
             WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.RoleType = RoleType)
      LEFT JOIN p11_ReviewRecord dr ON dr.UniqueReviewNo = (SELECT MAX(r.UniqueReviewNo) FROM p11_ReviewRecord r
             WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.DriverNo <> 0)
      LEFT JOIN sam_User bu ON bu.UserNo = IFNULL(dr.BONo, f.BONo)
      LEFT JOIN p11_Codelist d ON d.LookupCategory = 'Driver' AND d.LookupNo = dr.DriverNo
      LEFT JOIN p11_Codelist r1 ON r1.LookupCategory = 'Root Cause' AND r1.LookupNo = dr.RootCauseNo1
      LEFT JOIN p11_Codelist r2 ON r2.LookupCategory = 'Root Cause 2' AND r2.LookupNo = dr.RootCauseNo2
      LEFT JOIN p11_Codelist r3 ON r3.LookupCategory = 'Root Cause 3' AND r3.LookupNo = dr.RootCauseNo3
     WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
  ELSEIF `Option` IN ('SaveDriver', 'UpdateBO', 'RebuttalOpened') THEN
    INSERT INTO p11_ReviewRecord (UniqueAuditFieldNo, UniqueInstanceNo, SequenceNo, StageNo, RoleType, ResponseNo, Comments,
           BONo, DriverNo, RootCauseNo1, RootCauseNo2, RootCauseNo3, RemoveReasonNo, HoldReasonNo, UserNo, CreatedDate)
    SELECT f.UniqueAuditFieldNo, f.UniqueInstanceNo, IFNULL(SequenceNo, vSeq), IFNULL(StageNo, 0),
           IF(`Option` = 'RebuttalOpened', 'BO', IFNULL(RoleType, '')), IFNULL(ResponseNo, 0), Comments,
           IFNULL(BONo, 0), IFNULL(DriverNo, 0), IFNULL(RootCauseNo1, 0), IFNULL(RootCauseNo2, 0), IFNULL(RootCauseNo3, 0),
           IFNULL(RemoveReason, 0), IFNULL(HoldReason, 0), UserNo, NOW()
      FROM p11_AuditField f WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
    IF `Option` = 'UpdateBO' THEN
      UPDATE p11_AuditField f SET f.BONo = IFNULL(BONo, f.BONo) WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
    ELSEIF `Option` = 'SaveDriver' AND RoleType IN ('QR', 'QM') AND ResponseNo IN (3, 4, 10) THEN
      UPDATE p11_AuditField f SET f.ErrorYN = IF(ResponseNo = 4, 1, 0), f.AuditorResponseNo = IF(ResponseNo = 4, 1, ResponseNo),
             f.UpdatedBy = UserNo, f.UpdatedDate = NOW()
       WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
    END IF;
  ELSEIF `Option` = 'Close' THEN
    UPDATE p11_IntakeForm i SET i.StageNo = 10, i.ClosedYN = 1, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = UniqueInstanceNo;
  END IF;
END //

DELIMITER ;
