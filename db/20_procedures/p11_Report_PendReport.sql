USE smart;
DELIMITER //

-- Pend/Hold report (p11_Report_PendReport), from the cases' pends (p11_PendReason).
--   Main: the cases pended now; History: every pend, current or released.
-- Filters (0 or empty = any): SampleList (comma list), QRTeamNo, AuditorNo, StageNo (an "Audit Stage"
-- code-list number; its LookupValue is the case's StageNo), StartDate-EndDate (m/d/yyyy, the pend's date).
CREATE PROCEDURE p11_Report_PendReport(IN `Option` VARCHAR(20), IN SampleList VARCHAR(2000), IN QRTeamNo VARCHAR(20),
  IN AuditorNo VARCHAR(20), IN StageNo VARCHAR(20), IN StartDate VARCHAR(30), IN EndDate VARCHAR(30))
BEGIN
  DECLARE vList VARCHAR(2000) DEFAULT REPLACE(IFNULL(SampleList, ''), ' ', '');
  DECLARE vTeam INT DEFAULT IFNULL(NULLIF(QRTeamNo, ''), 0);
  DECLARE vAuditor INT DEFAULT IFNULL(NULLIF(AuditorNo, ''), 0);
  DECLARE vStage INT DEFAULT IFNULL(NULLIF(StageNo, ''), 0);
  DECLARE vFrom DATE DEFAULT IFNULL(STR_TO_DATE(StartDate, '%m/%d/%Y'), '1900-01-01');
  DECLARE vTo DATE DEFAULT IFNULL(STR_TO_DATE(EndDate, '%m/%d/%Y'), '9999-12-30');
  SELECT i.UniqueInstanceNo, s.SampleTitle, t.TeamName AS QRTeam, a.UserName AS Auditor, i.StageNo,
         IF(r.Pended = 1, 'Pended', 'Released') AS PendStatus, r.PendReasonNotes,
         DATE_FORMAT(r.UpdatedDate, '%Y-%m-%d %H:%i') AS PendDate
    FROM p11_PendReason r
    JOIN p11_IntakeForm i ON i.UniqueInstanceNo = r.UniqueInstanceNo
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN p11_Team t ON t.TeamNo = i.QRTeamNo
    LEFT JOIN sam_User a ON a.UserNo = i.AuditorNo
   WHERE i.Deleted = 0 AND (`Option` = 'History' OR r.Pended = 1)
     AND r.UpdatedDate >= vFrom AND r.UpdatedDate < DATE_ADD(vTo, INTERVAL 1 DAY)
     AND (vList = '' OR FIND_IN_SET(i.SampleNo, vList) > 0)
     AND (vTeam = 0 OR i.QRTeamNo = vTeam)
     AND (vAuditor = 0 OR i.AuditorNo = vAuditor)
     AND (vStage = 0 OR CAST(i.StageNo AS CHAR) = (SELECT c.LookupValue FROM p11_Codelist c
           WHERE c.LookupCategory = 'Audit Stage' AND c.LookupNo = vStage LIMIT 1))
   ORDER BY r.UpdatedDate, i.UniqueInstanceNo;
END //

DELIMITER ;
