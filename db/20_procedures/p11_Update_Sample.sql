USE smart;
DELIMITER //

-- p11 samples (p11_Setup_Sample.aspx).
--   DeletedCount: how many samples are deleted.
--   Select (SampleGroupNo, CurrentStatus, Deleted): the grid; Deleted ticked lists the deleted ones.
--   Find (SampleGroupNo, CurrentStatus, Deleted): the group's samples (SampleTitle, SampleNo).
--   SelectDV (SampleNo): one sample with its titles.
--   Insert / Update (the sample's columns, UserNo; Update also SampleNo, Deleted).
CREATE PROCEDURE p11_Update_Sample(
  IN `Option` VARCHAR(20), IN SampleNo INT, IN SampleTitle VARCHAR(255), IN SampleGroupNo INT, IN SubSampleGroupNo INT,
  IN FunctionTypeNo INT, IN SampleTypeNo INT, IN RelationshipNo INT, IN Goal VARCHAR(20), IN VendorNo INT,
  IN ChecklistGroupNo VARCHAR(20), IN DynamicIntakeFormNo VARCHAR(20), IN DynamicChecklistFormNo VARCHAR(20),
  IN DefaultPriority INT, IN ReportPlanCount INT, IN LocationNo INT, IN SiteNo VARCHAR(20),
  IN CurrentStatus VARCHAR(10), IN Deleted VARCHAR(10), IN UserNo INT)
BEGIN
  DECLARE vStatus INT DEFAULT IF(CurrentStatus IN ('1', 'True', 'true'), 1, 0);
  DECLARE vDeleted INT DEFAULT IF(Deleted IN ('1', 'True', 'true'), 1, 0);
  IF `Option` = 'DeletedCount' THEN
    SELECT COUNT(*) FROM p11_Sample s WHERE s.Deleted = 1;
  ELSEIF `Option` = 'Select' THEN
    SELECT s.SampleNo, s.SampleTitle, g.LookupTitle AS SampleGroup, f.LookupTitle AS FunctionType, s.CurrentStatus
      FROM p11_Sample s
      LEFT JOIN p11_Codelist g ON g.LookupCategory = 'Sample Group' AND g.LookupNo = s.SampleGroupNo
      LEFT JOIN p11_Codelist f ON f.LookupCategory = 'Function Type' AND f.LookupNo = s.FunctionTypeNo
     WHERE (IFNULL(SampleGroupNo, 0) = 0 OR s.SampleGroupNo = SampleGroupNo)
       AND ((vDeleted = 1 AND s.Deleted = 1) OR (vDeleted = 0 AND s.Deleted = 0 AND s.CurrentStatus = IFNULL(CurrentStatus, 1)))
     ORDER BY s.SampleTitle;
  ELSEIF `Option` = 'Find' THEN
    SELECT s.SampleNo, s.SampleTitle FROM p11_Sample s
     WHERE s.SampleGroupNo = SampleGroupNo AND s.CurrentStatus = IFNULL(CurrentStatus, 1) AND s.Deleted = IFNULL(vDeleted, 0)
     ORDER BY s.SampleTitle;
  ELSEIF `Option` = 'SelectDV' THEN
    SELECT s.*, g.LookupTitle AS SampleGroup, sg.LookupTitle AS SubSampleGroup, f.LookupTitle AS FunctionType,
           t.LookupTitle AS SampleType, r.LookupTitle AS Relationship, v.LookupTitle AS Vendor,
           cg.ChecklistGroupTitle AS ChecklistGroup, fi.DynamicIntakeFormTitle AS DynamicIntakeForm,
           fc.DynamicChecklistFormTitle AS DynamicChecklistForm, l.LookupTitle AS Location, si.LookupTitle AS Site
      FROM p11_Sample s
      LEFT JOIN p11_Codelist g ON g.LookupCategory = 'Sample Group' AND g.LookupNo = s.SampleGroupNo
      LEFT JOIN p11_Codelist sg ON sg.LookupCategory = 'Sample Group' AND sg.LookupNo = s.SubSampleGroupNo
      LEFT JOIN p11_Codelist f ON f.LookupCategory = 'Function Type' AND f.LookupNo = s.FunctionTypeNo
      LEFT JOIN p11_Codelist t ON t.LookupCategory = 'Sample Type' AND t.LookupNo = s.SampleTypeNo
      LEFT JOIN p11_Codelist r ON r.LookupCategory = 'Relationship' AND r.LookupNo = s.RelationshipNo
      LEFT JOIN p11_Codelist v ON v.LookupCategory = 'Vendor' AND v.LookupNo = s.VendorNo
      LEFT JOIN p11_ChecklistGroup cg ON cg.ChecklistGroupNo = s.ChecklistGroupNo
      LEFT JOIN p11_DynamicIntakeForm fi ON fi.DynamicIntakeFormNo = s.DynamicIntakeFormNo
      LEFT JOIN p11_DynamicChecklistForm fc ON fc.DynamicChecklistFormNo = s.DynamicChecklistFormNo
      LEFT JOIN p11_Codelist l ON l.LookupCategory = 'Location' AND l.LookupNo = s.LocationNo
      LEFT JOIN p11_Codelist si ON si.LookupCategory = 'Site' AND si.LookupNo = s.SiteNo
     WHERE s.SampleNo = SampleNo;
  ELSEIF `Option` = 'Insert' THEN
    INSERT INTO p11_Sample (SampleTitle, SampleGroupNo, SubSampleGroupNo, FunctionTypeNo, SampleTypeNo, RelationshipNo,
      Goal, VendorNo, ChecklistGroupNo, DynamicIntakeFormNo, DynamicChecklistFormNo, DefaultPriority, ReportPlanCount,
      LocationNo, SiteNo, CurrentStatus, UpdatedBy, UpdatedDate)
    VALUES (SampleTitle, IFNULL(SampleGroupNo, 0), IFNULL(SubSampleGroupNo, 0), IFNULL(FunctionTypeNo, 0), IFNULL(SampleTypeNo, 0),
      IFNULL(RelationshipNo, 0), NULLIF(Goal, ''), IFNULL(VendorNo, 0), IFNULL(NULLIF(ChecklistGroupNo, ''), 0),
      IFNULL(NULLIF(DynamicIntakeFormNo, ''), 0), IFNULL(NULLIF(DynamicChecklistFormNo, ''), 0), IFNULL(DefaultPriority, 0),
      IFNULL(ReportPlanCount, 0), IFNULL(LocationNo, 0), IFNULL(NULLIF(SiteNo, ''), 0), vStatus, UserNo, NOW());
  ELSEIF `Option` = 'Update' THEN
    UPDATE p11_Sample s SET s.SampleTitle = SampleTitle, s.SampleGroupNo = IFNULL(SampleGroupNo, 0),
      s.SubSampleGroupNo = IFNULL(SubSampleGroupNo, 0), s.FunctionTypeNo = IFNULL(FunctionTypeNo, 0),
      s.SampleTypeNo = IFNULL(SampleTypeNo, 0), s.RelationshipNo = IFNULL(RelationshipNo, 0), s.Goal = NULLIF(Goal, ''),
      s.VendorNo = IFNULL(VendorNo, 0), s.ChecklistGroupNo = IFNULL(NULLIF(ChecklistGroupNo, ''), 0),
      s.DynamicIntakeFormNo = IFNULL(NULLIF(DynamicIntakeFormNo, ''), 0),
      s.DynamicChecklistFormNo = IFNULL(NULLIF(DynamicChecklistFormNo, ''), 0), s.DefaultPriority = IFNULL(DefaultPriority, 0),
      s.ReportPlanCount = IFNULL(ReportPlanCount, 0), s.LocationNo = IFNULL(LocationNo, 0), s.SiteNo = IFNULL(NULLIF(SiteNo, ''), 0),
      s.CurrentStatus = vStatus, s.Deleted = vDeleted, s.UpdatedBy = UserNo, s.UpdatedDate = NOW()
     WHERE s.SampleNo = SampleNo;
  END IF;
END //

DELIMITER ;
