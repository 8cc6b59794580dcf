USE smart;
DELIMITER //

-- Samples an auditor may enter calls for by hand (LookupTitle/LookupNo after a prompt): the active
-- samples scored with error attributes (ErrorAttributes 1) or with error codes (0).
CREATE PROCEDURE sam7_ManualEntrySampleList(IN OptionNo VARCHAR(10), IN AuditorNo INT, IN ErrorAttributes INT)
BEGIN
  SELECT x.LookupTitle, x.LookupNo
    FROM (SELECT '-- Select Sample --' AS LookupTitle, 0 AS LookupNo, 0 AS k
          UNION ALL
          SELECT s.SampleName, s.SampleNo, 1 FROM sam_Sample s
           WHERE s.Status = 1 AND s.Deleted = 0 AND s.ErrorAttributes = IFNULL(ErrorAttributes, 1)) x
   ORDER BY x.k, x.LookupTitle;
END //

DELIMITER ;
