USE smart;
DELIMITER //

-- Copy a sample's metadata onto a new sample (p11_CopySampleMetadata.aspx).
--   GetNewSamples: "-- Select --" (0), then the active samples that have no routing yet.
--   Copy (FromSampleNo, ToSampleNo): the set-up columns (checklist group, intake and checklist
--     forms, priority, report plan count, goal, location, site), then the routings with their
--     rules and buddy groups.
CREATE PROCEDURE p11_CopySampleMetadata(IN `Option` VARCHAR(20), IN FromSampleNo INT, IN ToSampleNo INT)
BEGIN
  IF `Option` = 'GetNewSamples' THEN
    SELECT '-- Select --' AS LookupTitle, 0 AS LookupNo
    UNION ALL
    SELECT x.LookupTitle, x.LookupNo FROM (
      SELECT s.SampleTitle AS LookupTitle, s.SampleNo AS LookupNo FROM p11_Sample s
       WHERE s.CurrentStatus = 1 AND s.Deleted = 0
         AND NOT EXISTS (SELECT 1 FROM p11_SampleRouting r WHERE r.SampleNo = s.SampleNo)
       ORDER BY s.SampleTitle LIMIT 100000) x;
  ELSEIF `Option` = 'Copy' AND FromSampleNo <> ToSampleNo THEN
    UPDATE p11_Sample t JOIN p11_Sample f ON f.SampleNo = FromSampleNo
       SET t.ChecklistGroupNo = f.ChecklistGroupNo, t.DynamicIntakeFormNo = f.DynamicIntakeFormNo,
           t.DynamicChecklistFormNo = f.DynamicChecklistFormNo, t.DefaultPriority = f.DefaultPriority,
           t.ReportPlanCount = f.ReportPlanCount, t.Goal = f.Goal, t.LocationNo = f.LocationNo, t.SiteNo = f.SiteNo,
           t.UpdatedDate = NOW()
     WHERE t.SampleNo = ToSampleNo;
    INSERT INTO p11_SampleRouting (SampleNo, SampleRoutingTitle, SortOrder, CurrentStatus, Deleted, UpdatedDate)
    SELECT ToSampleNo, r.SampleRoutingTitle, r.SortOrder, r.CurrentStatus, r.Deleted, NOW()
      FROM p11_SampleRouting r WHERE r.SampleNo = FromSampleNo ORDER BY r.SampleRoutingNo;
    INSERT INTO p11_SampleRoutingRule (SampleRoutingNo, FeedTypeNo, RuleTitle, FeedSourceNo, SampleMethodNo, SampleCount,
      AccountNo, Priority, StartDate, EndDate, CurrentStatus, Deleted, UpdatedDate)
    SELECT n.SampleRoutingNo, u.FeedTypeNo, u.RuleTitle, u.FeedSourceNo, u.SampleMethodNo, u.SampleCount, u.AccountNo,
           u.Priority, u.StartDate, u.EndDate, u.CurrentStatus, u.Deleted, NOW()
      FROM p11_SampleRoutingRule u
      JOIN p11_SampleRouting o ON o.SampleRoutingNo = u.SampleRoutingNo AND o.SampleNo = FromSampleNo
      JOIN p11_SampleRouting n ON n.SampleNo = ToSampleNo AND n.SampleRoutingTitle = o.SampleRoutingTitle;
    INSERT IGNORE INTO p11_SampleRoutingTeam (SampleRoutingNo, TeamNo, UpdatedDate)
    SELECT n.SampleRoutingNo, a.TeamNo, NOW()
      FROM p11_SampleRoutingTeam a
      JOIN p11_SampleRouting o ON o.SampleRoutingNo = a.SampleRoutingNo AND o.SampleNo = FromSampleNo
      JOIN p11_SampleRouting n ON n.SampleNo = ToSampleNo AND n.SampleRoutingTitle = o.SampleRoutingTitle;
  END IF;
END //

DELIMITER ;
