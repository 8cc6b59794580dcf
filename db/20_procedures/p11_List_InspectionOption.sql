USE smart;
DELIMITER //

-- The choices of a category (CategoryNo: 1 Platform, 2 Business Type, 5 Funding Type, 6 Product)
-- for an inspection type, and in DefaultValue the one chosen at first ("0": none).
CREATE PROCEDURE p11_List_InspectionOption(IN InspectionTypeNo VARCHAR(20), IN CategoryNo VARCHAR(20), OUT DefaultValue VARCHAR(20))
BEGIN
  DECLARE vCategory VARCHAR(50) DEFAULT CASE CategoryNo WHEN '1' THEN 'Platform' WHEN '2' THEN 'Business Type'
    WHEN '5' THEN 'Funding Type' WHEN '6' THEN 'Product' ELSE '' END;
  SET DefaultValue = IFNULL((SELECT CAST(o.LookupNo AS CHAR) FROM p11_InspectionOption o
    WHERE o.InspectionTypeNo = InspectionTypeNo AND o.CategoryNo = CategoryNo AND o.IsDefault = 1 LIMIT 1), '0');
  SELECT c.LookupTitle, c.LookupNo
    FROM p11_InspectionOption o JOIN p11_Codelist c ON c.LookupCategory = vCategory AND c.LookupNo = o.LookupNo
   WHERE o.InspectionTypeNo = InspectionTypeNo AND o.CategoryNo = CategoryNo AND c.Deleted = 0
   ORDER BY c.SortOrder, c.LookupNo;
END //

DELIMITER ;
