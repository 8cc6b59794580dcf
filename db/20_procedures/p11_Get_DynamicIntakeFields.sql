USE smart;
DELIMITER //

-- The fields the sample's dynamic intake form shows on a page (Page: the "Intake Field" row's
-- Option3, e.g. IntakeForm), with their settings.
CREATE PROCEDURE p11_Get_DynamicIntakeFields(IN Page VARCHAR(50), IN SampleNo VARCHAR(20))
BEGIN
  SELECT c.LookupNo AS IntakeFieldNo, c.LookupTitle, IFNULL(d.Alias, '') AS Alias, IFNULL(c.Option1, '') AS ValidatorID,
         IFNULL(c.Option2, '') AS ControlID, d.IsRequired, d.IsEditable, d.PreSelected, IFNULL(d.MinimumValue, 0) AS MinimumValue,
         d.IsPrePopulated, d.IsDefault, d.IsHidden
    FROM p11_Sample s
    JOIN p11_DynamicIntakeFields d ON d.DynamicIntakeFormNo = s.DynamicIntakeFormNo AND d.Deleted = 0
    JOIN p11_Codelist c ON c.LookupCategory = 'Intake Field' AND c.LookupNo = d.IntakeFieldNo
   WHERE s.SampleNo = IFNULL(NULLIF(SampleNo, ''), 0)
     AND (IFNULL(Page, '') = '' OR IFNULL(c.Option3, Page) = Page)
   ORDER BY c.SortOrder, c.LookupNo;
END //

DELIMITER ;
