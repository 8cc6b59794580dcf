USE smart;
DELIMITER //

-- The sample groups a driver/root-cause attribute is linked to. Options: S lists every active
-- sample group (code list SampleGroup) with Checked "True" where it is linked; I links
-- SampleGroupNo; X unlinks it.
CREATE PROCEDURE sam5_DriverRCSampleGroup(IN `Option` VARCHAR(10), IN UniqueAttributeNo INT, IN SampleGroupNo INT)
BEGIN
  IF `Option` = 'S' THEN
    SELECT g.LookUpNo AS SampleGroupNo, g.LookupTitle AS LookUpTitle,
           IF(l.UniqueAttributeNo IS NULL, 'False', 'True') AS Checked
      FROM sam_System_CodeList g
      LEFT JOIN sam_DriverRCAttributeSampleGroup l ON l.SampleGroupNo = g.LookUpNo AND l.UniqueAttributeNo = UniqueAttributeNo
     WHERE g.LookUpCategory = 'SampleGroup' AND g.Status = 1
     ORDER BY g.LookupTitle;
  ELSEIF `Option` = 'I' THEN
    INSERT IGNORE INTO sam_DriverRCAttributeSampleGroup (UniqueAttributeNo, SampleGroupNo) VALUES (UniqueAttributeNo, SampleGroupNo);
  ELSEIF `Option` = 'X' THEN
    DELETE FROM sam_DriverRCAttributeSampleGroup
     WHERE sam_DriverRCAttributeSampleGroup.UniqueAttributeNo = UniqueAttributeNo
       AND sam_DriverRCAttributeSampleGroup.SampleGroupNo = SampleGroupNo;
  END IF;
END //

DELIMITER ;
