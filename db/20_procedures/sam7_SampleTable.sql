USE smart;
DELIMITER //

-- pbc_SampleTable_DetailView. Options: SS the samples of the groups in SampleGroupNoList (a comma
-- list; 0 = all); SC the samples whose name has Search; CR a sample's call-record settings; CU
-- update them; CI add a sample with them; ST the sample types for a group.
CREATE PROCEDURE sam7_SampleTable(IN `Option` VARCHAR(10), IN SampleGroupNoList VARCHAR(255), IN Search VARCHAR(100),
  IN SampleNo INT, IN SampleName VARCHAR(100), IN SampleGroupNo INT, IN SampleTypeNo INT,
  IN ErrorAttributes INT, IN PGLeverageOptOut INT)
BEGIN
  IF `Option` = 'SS' OR `Option` = 'SC' THEN
    SELECT s.SampleNo, s.SampleName, s.SampleGroupNo, g.LookupTitle AS SampleGroup, t.LookupTitle AS SampleType,
           (SELECT MIN(b.TeamNo) FROM sam_BuddyGroupSample b WHERE b.SampleNo = s.SampleNo AND b.CurrentStatus = 1) AS BuddyGroupNo, s.Status AS CurrentStatus
      FROM sam_Sample s
      LEFT JOIN sam_System_CodeList g ON g.LookUpCategory = 'SampleGroup' AND IFNULL(g.LookupValue, g.LookUpNo) = s.SampleGroupNo
      LEFT JOIN sam_System_CodeList t ON t.LookUpCategory = 'SampleType' AND t.LookUpNo = s.SampleTypeNo
     WHERE s.Deleted = 0
       AND (`Option` <> 'SS' OR IFNULL(SampleGroupNoList, '0') = '0' OR FIND_IN_SET(s.SampleGroupNo, REPLACE(SampleGroupNoList, ' ', '')) > 0)
       AND (`Option` <> 'SC' OR s.SampleName LIKE CONCAT('%', IFNULL(Search, ''), '%'))
     ORDER BY s.SampleName;
  ELSEIF `Option` = 'CR' THEN
    SELECT s.SampleNo, s.SampleName, s.SampleGroupNo, s.SampleTypeNo, s.ErrorAttributes + 0 AS ErrorAttributes, s.PGLeverageOptOut + 0 AS PGLeverageOptOut
      FROM sam_Sample s WHERE s.SampleNo = SampleNo;
  ELSEIF `Option` = 'CU' THEN
    UPDATE sam_Sample s SET s.SampleName = IFNULL(SampleName, s.SampleName), s.SampleGroupNo = IFNULL(SampleGroupNo, s.SampleGroupNo),
           s.SampleTypeNo = IFNULL(SampleTypeNo, s.SampleTypeNo), s.ErrorAttributes = IFNULL(ErrorAttributes, 1),
           s.PGLeverageOptOut = IFNULL(PGLeverageOptOut, 1)
     WHERE s.SampleNo = SampleNo;
  ELSEIF `Option` = 'CI' THEN
    INSERT INTO sam_Sample (SampleName, SampleGroupNo, SampleTypeNo, ErrorAttributes, PGLeverageOptOut)
    VALUES (SampleName, IFNULL(SampleGroupNo, 0), IFNULL(SampleTypeNo, 0), IFNULL(ErrorAttributes, 1), IFNULL(PGLeverageOptOut, 1));
  ELSEIF `Option` = 'ST' THEN
    SELECT c.LookUpNo AS LookupNo, c.LookupTitle FROM sam_System_CodeList c
     WHERE c.LookUpCategory = 'SampleType' AND c.Status = 1 ORDER BY c.SortOrder, c.LookupTitle;
  END IF;
END //

DELIMITER ;
