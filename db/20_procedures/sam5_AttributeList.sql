USE smart;
DELIMITER //

-- The entries of one attribute (code-list category: tNPS, BusinessOwner, ...): active ones when
-- Status is "True", inactive ones when "False".
CREATE PROCEDURE sam5_AttributeList(IN Attribute VARCHAR(100), IN Status VARCHAR(5))
BEGIN
  SELECT c.LookUpNo AS UniqueNo, c.LookupTitle, c.Option1, c.Option5, CAST(c.Status AS SIGNED) AS Status
    FROM sam_System_CodeList c
   WHERE c.LookUpCategory = Attribute AND c.Deleted = 0
     AND c.Status = (IFNULL(Status, 'True') = 'True')
   ORDER BY c.SortOrder, c.LookupTitle;
END //

DELIMITER ;
