USE smart;
DELIMITER //

-- One attribute entry (code-list row), for the attribute detail view of ErrorCode.aspx.
CREATE PROCEDURE sam5_AttributeRecord(IN UniqueNo INT)
BEGIN
  SELECT c.LookUpNo AS UniqueNo, c.LookupTitle, c.Option1, c.Option5, CAST(c.Status AS SIGNED) AS Status
    FROM sam_System_CodeList c
   WHERE c.LookUpNo = UniqueNo;
END //

DELIMITER ;
