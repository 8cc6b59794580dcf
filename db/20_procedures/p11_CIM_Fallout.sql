USE smart;
DELIMITER //

-- CIM fall-out cases (p11_report_cimfallout).
--   Select (BusinessTypeNo, SampleList; 0 or empty = any): the open fall-outs (not resolved or deleted).
--   Save (SampleNo, BONo, BOTeamNo, UniqueInstanceNo): reassign the case to that sample and BO team member.
--   Delete (UniqueInstanceNo, SamUserNo): delete the fall-out and its case.
CREATE PROCEDURE p11_CIM_Fallout(IN `Option` VARCHAR(20), IN BusinessTypeNo VARCHAR(20), IN SampleList VARCHAR(2000),
  IN SampleNo VARCHAR(20), IN BONo VARCHAR(20), IN BOTeamNo VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN SamUserNo VARCHAR(20))
BEGIN
  DECLARE vType INT DEFAULT IFNULL(NULLIF(BusinessTypeNo, ''), 0);
  DECLARE vList VARCHAR(2000) DEFAULT REPLACE(IFNULL(SampleList, ''), ' ', '');
  DECLARE vCase INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  IF `Option` = 'Select' THEN
    SELECT f.UniqueInstanceNo, f.SampleNo, s.SampleTitle, c.LookupTitle AS BusinessType, i.AccountNo, i.AccountName,
           f.FallOutReason, DATE_FORMAT(f.CreatedDate, '%Y-%m-%d') AS CreatedDate
      FROM p11_CIM_Fallout f
      JOIN p11_IntakeForm i ON i.UniqueInstanceNo = f.UniqueInstanceNo
      LEFT JOIN p11_Sample s ON s.SampleNo = f.SampleNo
      LEFT JOIN p11_Codelist c ON c.LookupCategory = 'Business Type' AND c.LookupNo = f.BusinessTypeNo
     WHERE f.Resolved = 0 AND f.Deleted = 0
       AND (vType = 0 OR f.BusinessTypeNo = vType)
       AND (vList = '' OR FIND_IN_SET(f.SampleNo, vList) > 0)
     ORDER BY f.CreatedDate, f.UniqueInstanceNo;
  ELSEIF `Option` = 'Save' THEN
    UPDATE p11_CIM_Fallout f SET f.SampleNo = SampleNo, f.BONo = BONo, f.BOTeamNo = BOTeamNo, f.Resolved = 1, f.UpdatedDate = NOW()
     WHERE f.UniqueInstanceNo = vCase;
    UPDATE p11_IntakeForm i SET i.SampleNo = SampleNo, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = vCase;
  ELSEIF `Option` = 'Delete' THEN
    UPDATE p11_CIM_Fallout f SET f.Deleted = 1, f.UpdatedBy = SamUserNo, f.UpdatedDate = NOW() WHERE f.UniqueInstanceNo = vCase;
    UPDATE p11_IntakeForm i SET i.Deleted = 1, i.UpdatedBy = SamUserNo, i.UpdatedDate = NOW() WHERE i.UniqueInstanceNo = vCase;
  END IF;
END //

DELIMITER ;
