USE smart;
DELIMITER //

-- Over 48 hours report. Option Month: '--ALL--' and the report months (Value 'yyyy-mm', TEXT);
-- Supervisor: '--ALL--' and the QA supervisors of the QA teams (SID, NAME). Grid: the audits
-- still outstanding (not closed or skipped) of the sample group, month, QA supervisor and stage
-- (SampleStage code, 0 or -1 = all; ''/'--ALL--' = all for the others); ShowAll false keeps only
-- those whose call is more than 48 hours old.
CREATE PROCEDURE sam20_Over48Hour(IN `Option` VARCHAR(20), IN SampleGroupNo VARCHAR(20), IN ReportMonth VARCHAR(20),
                                  IN SupervisorNo VARCHAR(20), IN StageNo VARCHAR(20), IN ShowAll VARCHAR(10))
BEGIN
  DECLARE st VARCHAR(10) DEFAULT (SELECT t.LookupValue FROM sam_System_CodeList t
                                   WHERE t.LookUpCategory = 'SampleStage' AND t.LookUpNo = StageNo);
  IF `Option` = 'Month' THEN
    SELECT '--ALL--' AS Value, '--ALL--' AS TEXT, '9999-12' AS k
    UNION ALL
    SELECT DISTINCT DATE_FORMAT(c.ReportMonth, '%Y-%m'), DATE_FORMAT(c.ReportMonth, '%b %Y'), DATE_FORMAT(c.ReportMonth, '%Y-%m')
      FROM Audit_CallRecord c ORDER BY k DESC;
  ELSEIF `Option` = 'Supervisor' THEN
    SELECT '' AS SID, '--ALL--' AS NAME
    UNION ALL
    SELECT * FROM (SELECT DISTINCT u.UserNo, u.UserName FROM sam_BuddyGroup t JOIN sam_User u ON u.UserNo = t.AdminNo
                    WHERE t.Status = 1 ORDER BY u.UserName) s;
  ELSE
    SELECT (SELECT MIN(g.LookupTitle) FROM sam_System_CodeList g
             WHERE g.LookUpCategory = 'SampleGroup' AND s.SampleGroupNo = IFNULL(g.LookupValue, g.LookUpNo)) AS AREA_CODE,
           s.SampleName AS BLENDSET_NO,
           (SELECT l.LookupTitle FROM sam_System_CodeList l WHERE l.LookUpNo = c.LineOfBusinessNo) AS LOCATION_SHORTNAME,
           c.UCK AS IDENTIFIER, a.UserName AS NAME, q.UserName AS SUPERVISOR, DATE_FORMAT(c.CallDate, '%Y-%m-%d') AS AUDIT_DATE
      FROM Audit_CallRecord c JOIN sam_Sample s ON s.SampleNo = c.SampleNo
      LEFT JOIN sam_User a ON a.UserNo = c.AdvocateNo
      LEFT JOIN sam_BuddyGroup t ON t.TeamNo = c.QATeamNo LEFT JOIN sam_User q ON q.UserNo = t.AdminNo
     WHERE c.StageNo NOT IN (8, 10)
       AND (IFNULL(SampleGroupNo, '') = '' OR s.SampleGroupNo = SampleGroupNo)
       AND (IFNULL(ReportMonth, '--ALL--') IN ('--ALL--', '') OR DATE_FORMAT(c.ReportMonth, '%Y-%m') = ReportMonth)
       AND (IFNULL(SupervisorNo, '') = '' OR t.AdminNo = SupervisorNo)
       AND (st IS NULL OR c.StageNo = st)
       AND (IFNULL(ShowAll, '1') IN ('1', 'True') OR c.CallDate <= DATE_SUB(NOW(), INTERVAL 48 HOUR))
     ORDER BY c.CallDate, c.UniqueCallNo;
  END IF;
END //

DELIMITER ;
