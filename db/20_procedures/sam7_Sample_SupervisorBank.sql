USE smart;
DELIMITER //

-- Supervisors of a sample. OptionNo: none the bank (active users not yet supervising SampleNo);
-- 1 the sample's supervisors.
CREATE PROCEDURE sam7_Sample_SupervisorBank(IN SampleNo INT, IN OptionNo INT)
BEGIN
  IF IFNULL(OptionNo, 0) = 1 THEN
    SELECT u.UserNo, u.UserName, u.NTID, DATE_FORMAT(s.AddedDate, '%Y-%m-%d') AS AddedDate
      FROM sam_SampleSupervisor s JOIN sam_User u ON u.UserNo = s.UserNo
     WHERE s.SampleNo = SampleNo ORDER BY u.UserName;
  ELSE
    SELECT u.UserNo, u.UserName, u.NTID FROM sam_User u
     WHERE u.CurrentStatus = 1
       AND NOT EXISTS (SELECT 1 FROM sam_SampleSupervisor s WHERE s.SampleNo = SampleNo AND s.UserNo = u.UserNo)
     ORDER BY u.UserName;
  END IF;
END //

DELIMITER ;
