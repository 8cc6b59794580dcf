USE smart;
DELIMITER //

-- The QA supervisors (supervisors of active QA teams), after an "All" row (0).
CREATE PROCEDURE sam3_QAsupervisor()
BEGIN
  SELECT 'All QA Supervisors' AS LookupTitle, 0 AS LookupNo, 0 AS SortKey, '' AS SortName
  UNION ALL
  SELECT DISTINCT u.UserName, u.UserNo, 1, u.UserName
    FROM sam_BuddyGroup g JOIN sam_User u ON u.UserNo = g.SupervisorNo
   WHERE g.Status = 1
   ORDER BY SortKey, SortName, LookupNo;
END //

DELIMITER ;
