USE smart;
DELIMITER //

-- Samples and their advocates. OptionNo: 1 the advocates assigned to SampleNo; 2 the active
-- samples (LookupNo, LookupTitle); 3 the samples of a type (0 = all) and status; 5 remove an
-- assignment (AssignmentNo).
CREATE PROCEDURE sam7_Sample_AdvocateList(IN OptionNo INT, IN SampleNo INT, IN SampleTypeNo INT,
  IN CurrentStatus INT, IN AssignmentNo INT)
BEGIN
  IF OptionNo = 1 THEN
    SELECT a.AssignmentNo, u.UserNo, u.UserName, u.NTID, DATE_FORMAT(a.AddedDate, '%Y-%m-%d') AS AddedDate
      FROM sam_SampleAdvocate a JOIN sam_User u ON u.UserNo = a.AdvocateNo
     WHERE a.SampleNo = SampleNo AND a.Deleted = 0 ORDER BY u.UserName;
  ELSEIF OptionNo = 2 THEN
    SELECT s.SampleNo AS LookupNo, s.SampleName AS LookupTitle FROM sam_Sample s
     WHERE s.Deleted = 0 AND s.CurrentStatus = 1 ORDER BY s.SampleName;
  ELSEIF OptionNo = 3 THEN
    SELECT s.SampleNo, s.SampleName FROM sam_Sample s
     WHERE s.Deleted = 0 AND (IFNULL(SampleTypeNo, 0) <= 0 OR s.SampleTypeNo = SampleTypeNo)
       AND s.CurrentStatus = IFNULL(CurrentStatus, 1)
     ORDER BY s.SampleName;
  ELSEIF OptionNo = 5 THEN
    UPDATE sam_SampleAdvocate a SET a.Deleted = 1, a.DeletedDate = NOW() WHERE a.AssignmentNo = AssignmentNo;
  END IF;
END //

DELIMITER ;
