USE smart;
DELIMITER //

-- Aging of the open p11 cases (Report_Aging): per audit stage (Option Stage) or per sample (Option
-- Sample), how many have been open 0-2, 3-5, 6-10 and over 10 days since they were created.
CREATE PROCEDURE p11_Report_Aging(IN `Option` VARCHAR(20))
BEGIN
  SELECT IF(`Option` = 'Sample', s.SampleTitle, IFNULL(c.LookupTitle, CONCAT('Stage ', i.StageNo))) AS GroupTitle,
         SUM(DATEDIFF(NOW(), i.CreatedDate) <= 2) AS Days0to2,
         SUM(DATEDIFF(NOW(), i.CreatedDate) BETWEEN 3 AND 5) AS Days3to5,
         SUM(DATEDIFF(NOW(), i.CreatedDate) BETWEEN 6 AND 10) AS Days6to10,
         SUM(DATEDIFF(NOW(), i.CreatedDate) > 10) AS DaysOver10,
         COUNT(*) AS Total
    FROM p11_IntakeForm i
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN p11_Codelist c ON c.LookupCategory = 'Audit Stage' AND c.LookupValue = CAST(i.StageNo AS CHAR)
   WHERE i.Deleted = 0 AND i.ClosedYN = 0
   GROUP BY IF(`Option` = 'Sample', i.SampleNo, i.StageNo), GroupTitle
   ORDER BY MIN(IF(`Option` = 'Sample', 0, i.StageNo)), GroupTitle;
END //

DELIMITER ;
