USE smart;
DELIMITER //

-- Driver/root-cause attributes (DriverRCSetup.aspx). AttributeTypeNo 5 is a category, 4 a driver
-- (of category AttributeCategoryNo), any other type (code list AttributeType) a root cause of
-- driver DriverNo; -1 means none. Options:
--   L  the attributes of a category, driver and type (-1 or none: any);
--   C  the categories, D  the drivers (of category AttributeCategoryNo; -1 or none: all), each
--      after a prompt with number -1;
--   R  the root causes of driver DriverNo (none for -1), after a prompt with number -1;
--   S  one attribute;
--   I  adds one; ReturnAttributeTypeNo is its type and ReturnMessage its number;
--   U  changes one.
CREATE PROCEDURE sam5_DriverRCAttribute(IN `Option` VARCHAR(10), IN UniqueAttributeNo INT, IN AttributeCategoryNo INT,
  IN DriverNo INT, IN AttributeTypeNo INT, IN AttributeName VARCHAR(255), OUT ReturnAttributeTypeNo INT,
  OUT ReturnMessage VARCHAR(100))
BEGIN
  IF `Option` = 'L' OR `Option` = 'S' THEN
    SELECT a.UniqueAttributeNo, a.AttributeTypeNo, a.AttributeCategoryNo, a.DriverNo, a.AttributeName,
           CASE a.AttributeTypeNo WHEN 5 THEN 'Category' WHEN 4 THEN 'Driver' ELSE t.LookupTitle END AS AttributeType,
           c.AttributeName AS AttributeCategory, d.AttributeName AS Driver
      FROM sam_DriverRCAttribute a
      LEFT JOIN sam_System_CodeList t ON t.LookUpCategory = 'AttributeType' AND t.LookUpNo = a.AttributeTypeNo
      LEFT JOIN sam_DriverRCAttribute c ON c.UniqueAttributeNo = a.AttributeCategoryNo
      LEFT JOIN sam_DriverRCAttribute d ON d.UniqueAttributeNo = a.DriverNo
     WHERE (`Option` = 'L' OR a.UniqueAttributeNo = UniqueAttributeNo)
       AND (`Option` = 'S' OR IFNULL(AttributeCategoryNo, -1) = -1
            OR a.AttributeCategoryNo = AttributeCategoryNo OR a.UniqueAttributeNo = AttributeCategoryNo)
       AND (`Option` = 'S' OR IFNULL(DriverNo, -1) = -1 OR a.DriverNo = DriverNo OR a.UniqueAttributeNo = DriverNo)
       AND (`Option` = 'S' OR IFNULL(AttributeTypeNo, -1) = -1 OR a.AttributeTypeNo = AttributeTypeNo)
     ORDER BY c.AttributeName, d.AttributeName, a.AttributeTypeNo DESC, a.AttributeName;
  ELSEIF `Option` = 'C' OR `Option` = 'D' THEN
    SELECT x.UniqueAttributeNo, x.AttributeName
      FROM (SELECT -1 AS UniqueAttributeNo, IF(`Option` = 'C', '-- All Categories --', '-- All Drivers --') AS AttributeName, 0 AS k
            UNION ALL
            SELECT a.UniqueAttributeNo, a.AttributeName, 1
              FROM sam_DriverRCAttribute a
             WHERE a.AttributeTypeNo = IF(`Option` = 'C', 5, 4)
               AND (`Option` = 'C' OR IFNULL(AttributeCategoryNo, -1) = -1 OR a.AttributeCategoryNo = AttributeCategoryNo)) x
     ORDER BY x.k, x.AttributeName;
  ELSEIF `Option` = 'R' THEN
    SELECT x.UniqueAttributeNo, x.AttributeName
      FROM (SELECT -1 AS UniqueAttributeNo, '-- Select --' AS AttributeName, 0 AS k
            UNION ALL
            SELECT a.UniqueAttributeNo, a.AttributeName, 1
              FROM sam_DriverRCAttribute a
             WHERE a.AttributeTypeNo NOT IN (4, 5) AND IFNULL(DriverNo, -1) <> -1 AND a.DriverNo = DriverNo) x
     ORDER BY x.k, x.AttributeName;
  ELSEIF `Option` = 'I' THEN
    INSERT INTO sam_DriverRCAttribute (AttributeTypeNo, AttributeCategoryNo, DriverNo, AttributeName)
    VALUES (AttributeTypeNo, IFNULL(AttributeCategoryNo, -1), IFNULL(DriverNo, -1), AttributeName);
    SET ReturnAttributeTypeNo = AttributeTypeNo, ReturnMessage = LAST_INSERT_ID();
  ELSEIF `Option` = 'U' THEN
    UPDATE sam_DriverRCAttribute a
       SET a.AttributeTypeNo = AttributeTypeNo, a.AttributeCategoryNo = IFNULL(AttributeCategoryNo, -1),
           a.DriverNo = IFNULL(DriverNo, -1), a.AttributeName = AttributeName
     WHERE a.UniqueAttributeNo = UniqueAttributeNo;
  END IF;
END //

DELIMITER ;
