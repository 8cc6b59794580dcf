USE smart;
DELIMITER //

-- SampleIndicator.aspx: a sample's indicator lookup values (SAMLOOKUP).
--   Option SampleIndicatorLookupList (SampleNo, LookUpCategory): the sample's values of the
--     category, given as its code-list number or its title.
--   No Option, with SampleNo: add a value (SamLookupCategory, SampleLookupTitle, BoOwned, SamOrder,
--     Active, UserNo); SamLookUpNo returns its number.
--   No Option, without SampleNo: change value SamLookUpNo (title, ship owned, order, active, DB
--     active = ActiveStatus); its revision goes up by one.
CREATE PROCEDURE Select_SamLookup(IN `Option` VARCHAR(50), IN SampleNo VARCHAR(20), IN LookUpCategory VARCHAR(100),
  IN SampleTitle VARCHAR(256), INOUT SamLookUpNo INT, IN SamLookupCategory VARCHAR(100), IN SampleLookupTitle VARCHAR(256),
  IN BoOwned INT, IN SamOrder DOUBLE, IN Active INT, IN ActiveStatus INT, IN LookupRevisionNo INT, IN UserNo INT)
BEGIN
  IF `Option` = 'SampleIndicatorLookupList' THEN
    SELECT l.SAMLOOKUPNO, l.SAMLOOKUPTITLE, l.LOOKUPCATEGORY AS SAMINDICATORCATEGORY, c.SortOrder AS LOOKCATORDER,
           l.SAMORDER, l.LOOKREVISIONNO, CASE l.BOOWNED WHEN 1 THEN 'Yes' WHEN 0 THEN 'No' ELSE '' END AS BOOwned,
           l.SAMLOOKUPSTATUS, l.ACTIVE
      FROM SAMLOOKUP l
      LEFT JOIN p11_Codelist c ON c.LookupCategory = 'SampleIndicator' AND c.LookupTitle = l.LOOKUPCATEGORY
     WHERE l.SAMPLENO = SampleNo
       AND (l.LOOKUPCATEGORY = LookUpCategory
            OR l.LOOKUPCATEGORY = (SELECT k.LookupTitle FROM p11_Codelist k WHERE k.LookupNo = LookUpCategory AND k.LookupCategory = 'SampleIndicator'))
     ORDER BY l.SAMORDER, l.SAMLOOKUPTITLE;
  ELSEIF `Option` IS NULL AND IFNULL(SampleNo, '') <> '' THEN
    INSERT INTO SAMLOOKUP (SAMPLENO, LOOKUPCATEGORY, SAMLOOKUPTITLE, BOOWNED, SAMORDER, SAMLOOKUPSTATUS, ACTIVE, UPDATEDBY)
    VALUES (SampleNo, IFNULL(SamLookupCategory, ''), IFNULL(SampleLookupTitle, ''), BoOwned, IFNULL(SamOrder, 1), IFNULL(Active, 1), 1, UserNo);
    SET SamLookUpNo = LAST_INSERT_ID();
  ELSEIF `Option` IS NULL THEN
    UPDATE SAMLOOKUP l SET l.SAMLOOKUPTITLE = IFNULL(SampleLookupTitle, l.SAMLOOKUPTITLE), l.BOOWNED = IFNULL(BoOwned, l.BOOWNED),
           l.SAMORDER = IFNULL(SamOrder, l.SAMORDER), l.SAMLOOKUPSTATUS = IFNULL(Active, l.SAMLOOKUPSTATUS),
           l.ACTIVE = IFNULL(ActiveStatus, l.ACTIVE), l.LOOKREVISIONNO = l.LOOKREVISIONNO + 1, l.UPDATEDBY = UserNo
     WHERE l.SAMLOOKUPNO = SamLookUpNo;
  END IF;
END //

DELIMITER ;
