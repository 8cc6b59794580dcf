USE smart;
DELIMITER //

-- The open (not closed, not deleted) cases received (created) from StartDate through EndDate
-- (M/d/yyyy) for the samples of SampleList ("3,7"; empty = all) whose business owner is UserNo
-- ("0" = all).
CREATE PROCEDURE p11_Report_OpenIntake_BO(IN StartDate VARCHAR(30), IN EndDate VARCHAR(30), IN SampleList VARCHAR(4000),
  IN UserNo VARCHAR(20))
BEGIN
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(StartDate, '%m/%d/%Y'), STR_TO_DATE(StartDate, '%Y-%m-%d'));
  DECLARE vTo DATE DEFAULT COALESCE(STR_TO_DATE(EndDate, '%m/%d/%Y'), STR_TO_DATE(EndDate, '%Y-%m-%d'));
  SELECT i.UniqueInstanceNo AS `Instance`, s.SampleTitle AS `Sample`, i.AccountNo AS `Account`, i.AccountName AS `Account Name`,
         t.TeamName AS `BO Team`, u.UserName AS `Business Owner`, DATE_FORMAT(i.CreatedDate, '%m/%d/%Y') AS `Received`,
         DATEDIFF(CURDATE(), i.CreatedDate) AS `Days Open`
    FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN p11_Team t ON t.TeamNo = i.BOTeamNo
    LEFT JOIN sam_User u ON u.UserNo = i.BONo
   WHERE i.Deleted = 0 AND i.ClosedYN = 0 AND i.CreatedDate >= vFrom AND i.CreatedDate < vTo + INTERVAL 1 DAY
     AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, REPLACE(SampleList, ' ', '')) > 0)
     AND (IFNULL(NULLIF(UserNo, ''), '0') = '0' OR i.BONo = UserNo)
   ORDER BY i.CreatedDate, i.UniqueInstanceNo;
END //

DELIMITER ;
