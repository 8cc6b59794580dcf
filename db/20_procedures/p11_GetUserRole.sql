USE smart;
DELIMITER //

-- The roles a member of a team can have (LookupTitle, LookupNo): the role types.
CREATE PROCEDURE p11_GetUserRole(IN TeamClassificationNo INT, IN TeamNo INT)
BEGIN
  SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
   WHERE c.LookupCategory = 'RoleType' AND c.CurrentStatus = 1 AND c.Deleted = 0
   ORDER BY c.SortOrder, c.LookupTitle;
END //

DELIMITER ;
