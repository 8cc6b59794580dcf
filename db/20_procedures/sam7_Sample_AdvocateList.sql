USE smart;
DELIMITER //

-- Sample lists and a sample's advocates. OptionNo:
--   1 the advocates assigned to SampleNo (AdvocateSampleSetup);
--   2 the active samples (LookupNo, LookupTitle; SupervisorSampleSetup);
--   3 (DynamicCEMRules.aspx): a "-- Select --" entry first, then the active samples whose rules
--     UserNo keeps (sam_Sample_RuleAdvocate);
--   4 the samples of a type (0 = all) and status (AdvocateSampleSetup);
--   5 remove an assignment (AssignmentNo).
CREATE PROCEDURE sam7_Sample_AdvocateList(IN UserNo INT, IN OptionNo INT, IN SampleNo INT, IN SampleTypeNo INT,
  IN CurrentStatus INT, IN AssignmentNo INT)
BEGIN
  IF OptionNo = 1 THEN
    SELECT a.AssignmentNo, u.UserNo, u.UserName, u.NTID, DATE_FORMAT(a.AddedDate, '%Y-%m-%d') AS AddedDate
      FROM sam_SampleAdvocate a JOIN sam_User u ON u.UserNo = a.AdvocateNo
     WHERE a.SampleNo = SampleNo AND a.Deleted = 0 ORDER BY u.UserName;
  ELSEIF OptionNo = 2 THEN
    SELECT s.SampleNo AS LookupNo, s.SampleName AS LookupTitle FROM sam_Sample s
     WHERE s.Deleted = 0 AND s.Status = 1 ORDER BY s.SampleName;
  ELSEIF OptionNo = 3 THEN
    SELECT 0 AS LookupNo, '-- Select --' AS LookupTitle
    UNION ALL
    SELECT DISTINCT s.SampleNo, s.SampleName
      FROM sam_Sample s JOIN sam_Sample_RuleAdvocate a ON a.SampleNo = s.SampleNo AND a.UserNo = UserNo AND a.Status = 1
     WHERE s.Status = 1
    ORDER BY LookupNo <> 0, LookupTitle;
  ELSEIF OptionNo = 4 THEN
    SELECT s.SampleNo, s.SampleName FROM sam_Sample s
     WHERE s.Deleted = 0 AND (IFNULL(SampleTypeNo, 0) <= 0 OR s.SampleTypeNo = SampleTypeNo)
       AND s.Status = IFNULL(CurrentStatus, 1)
     ORDER BY s.SampleName;
  ELSEIF OptionNo = 5 THEN
    UPDATE sam_SampleAdvocate a SET a.Deleted = 1, a.DeletedDate = NOW() WHERE a.AssignmentNo = AssignmentNo;
  END IF;
END //

DELIMITER ;
