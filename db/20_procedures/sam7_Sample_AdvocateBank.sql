USE smart;
DELIMITER //

-- The advocate pool of a sample. OptionNo: 2 active users not assigned to SampleNo whose name or
-- NT id has Search; 3 the sample's removed members; 8 add AdvocateNo to the sample (UserNo adds it).
CREATE PROCEDURE sam7_Sample_AdvocateBank(IN OptionNo INT, IN SampleNo INT, IN Search VARCHAR(100),
  IN AdvocateNo INT, IN UserNo INT, IN NTID VARCHAR(50))
BEGIN
  IF OptionNo = 2 THEN
    SELECT u.UserNo, u.NTID, u.UserName FROM sam_User u
     WHERE u.CurrentStatus = 1
       AND NOT EXISTS (SELECT 1 FROM sam_SampleAdvocate a WHERE a.SampleNo = SampleNo AND a.AdvocateNo = u.UserNo AND a.Deleted = 0)
       AND (IFNULL(TRIM(Search), '') = '' OR u.UserName LIKE CONCAT('%', TRIM(Search), '%') OR u.NTID LIKE CONCAT('%', TRIM(Search), '%'))
     ORDER BY u.UserName;
  ELSEIF OptionNo = 3 THEN
    SELECT u.UserNo, u.NTID, u.UserName, DATE_FORMAT(MAX(a.DeletedDate), '%Y-%m-%d') AS DeletedDate
      FROM sam_SampleAdvocate a JOIN sam_User u ON u.UserNo = a.AdvocateNo
     WHERE a.SampleNo = SampleNo AND a.Deleted = 1
       AND NOT EXISTS (SELECT 1 FROM sam_SampleAdvocate c WHERE c.SampleNo = SampleNo AND c.AdvocateNo = u.UserNo AND c.Deleted = 0)
     GROUP BY u.UserNo, u.NTID, u.UserName ORDER BY u.UserName;
  ELSEIF OptionNo = 8 THEN
    IF NOT EXISTS (SELECT 1 FROM sam_SampleAdvocate a WHERE a.SampleNo = SampleNo AND a.AdvocateNo = AdvocateNo AND a.Deleted = 0) THEN
      INSERT INTO sam_SampleAdvocate (SampleNo, AdvocateNo, AddedBy, AddedDate) VALUES (SampleNo, AdvocateNo, UserNo, NOW());
    END IF;
  END IF;
END //

DELIMITER ;
