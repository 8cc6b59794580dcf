USE smart;
DELIMITER //

-- The SME questions asked from StartDate through EndDate (M/d/yyyy) on cases of the samples of
-- SampleList ("3,7"; empty = all) by the QR team QRTeamNo ("0" = all), each with its answer.
CREATE PROCEDURE p11_Report_SMEQuestion(IN StartDate VARCHAR(30), IN EndDate VARCHAR(30), IN SampleList VARCHAR(4000),
  IN QRTeamNo VARCHAR(20))
BEGIN
  DECLARE vFrom DATE DEFAULT COALESCE(STR_TO_DATE(StartDate, '%m/%d/%Y'), STR_TO_DATE(StartDate, '%Y-%m-%d'));
  DECLARE vTo DATE DEFAULT COALESCE(STR_TO_DATE(EndDate, '%m/%d/%Y'), STR_TO_DATE(EndDate, '%Y-%m-%d'));
  SELECT i.UniqueInstanceNo AS `Instance`, s.SampleTitle AS `Sample`, t.TeamName AS `QR Team`, qu.UserName AS `Asked By`,
         DATE_FORMAT(q.CreatedDate, '%m/%d/%Y') AS `Asked`, q.Question AS `Question`, au.UserName AS `Answered By`,
         DATE_FORMAT(q.AnsweredDate, '%m/%d/%Y') AS `Answered`, q.Answer AS `Answer`
    FROM p11_SMEQuestion q
    JOIN p11_AuditChecklist ac ON ac.UniqueAuditChecklistNo = q.UniqueAuditChecklistNo
    JOIN p11_IntakeForm i ON i.UniqueInstanceNo = ac.UniqueInstanceNo
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN p11_Team t ON t.TeamNo = q.TeamNo
    LEFT JOIN sam_User qu ON qu.UserNo = q.SAMUserNo
    LEFT JOIN sam_User au ON au.UserNo = q.SMENo
   WHERE q.Deleted = 0 AND q.CreatedDate >= vFrom AND q.CreatedDate < vTo + INTERVAL 1 DAY
     AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, REPLACE(SampleList, ' ', '')) > 0)
     AND (IFNULL(NULLIF(QRTeamNo, ''), '0') = '0' OR q.TeamNo = QRTeamNo)
   ORDER BY q.CreatedDate, q.UniqueQANo;
END //

DELIMITER ;
