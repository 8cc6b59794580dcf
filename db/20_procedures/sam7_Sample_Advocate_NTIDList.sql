USE smart;
DELIMITER //

-- OptionNo 1: the NT ids of a sample's advocates as one list.
CREATE PROCEDURE sam7_Sample_Advocate_NTIDList(IN OptionNo INT, IN SampleNo INT)
BEGIN
  IF OptionNo = 1 THEN
    SELECT IFNULL(GROUP_CONCAT(u.NTID ORDER BY u.NTID SEPARATOR '; '), '') AS NTIDList
      FROM sam_SampleAdvocate a JOIN sam_User u ON u.UserNo = a.AdvocateNo
     WHERE a.SampleNo = SampleNo AND a.Deleted = 0;
  END IF;
END //

DELIMITER ;
