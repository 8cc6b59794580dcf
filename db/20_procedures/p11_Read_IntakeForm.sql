USE smart;
DELIMITER //

-- A case's intake form (UniqueInstanceNo). SampleNo / SampleGroupNo: that number alone. BOTeam: its
-- BO team and BO with the sample group. Any other
-- Option (IntakeForm, Account, Contact, Indicator): the case's row with the titles of its numbers.
-- Select (Released Yes/No): the intake forms released to QA, or those still in progress.
CREATE PROCEDURE p11_Read_IntakeForm(IN `Option` VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN Released VARCHAR(10))
BEGIN
  DECLARE vNo INT DEFAULT IFNULL(NULLIF(UniqueInstanceNo, ''), 0);
  IF `Option` = 'SampleNo' THEN
    SELECT i.SampleNo FROM p11_IntakeForm i WHERE i.UniqueInstanceNo = vNo;
  ELSEIF `Option` = 'SampleGroupNo' THEN
    SELECT s.SampleGroupNo FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo WHERE i.UniqueInstanceNo = vNo;
  ELSEIF `Option` = 'Select' THEN
    SELECT i.UniqueInstanceNo, i.SampleNo, s.SampleTitle, i.AccountNo, i.AccountName, i.TransactionNo, i.CreatedDate,
           i.ReleasedDate, IFNULL(u.UserName, '') AS CreatedByName
      FROM p11_IntakeForm i
      JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN sam_User u ON u.UserNo = i.CreatedBy
     WHERE i.Deleted = 0 AND i.InScope = 1 AND i.Released = IF(Released = 'Yes', 1, 0)
     ORDER BY i.UniqueInstanceNo DESC;
  ELSEIF `Option` = 'BOTeam' THEN
    SELECT i.BONo, i.BOTeamNo, s.SampleGroupNo FROM p11_IntakeForm i JOIN p11_Sample s ON s.SampleNo = i.SampleNo WHERE i.UniqueInstanceNo = vNo;
  ELSE
    SELECT i.*, IFNULL(i.ProductList, '') AS ProductList, IFNULL(i.PlatformList, '') AS PlatformList,
           s.SampleTitle, IFNULL(g.LookupTitle, '') AS SampleGroupTitle, IFNULL(ft.LookupTitle, '') AS FunctionTypeTitle,
           IFNULL(dt.LookupTitle, '') AS DocumentTypeTitle, IFNULL(bt.LookupTitle, '') AS BusinessTypeTitle,
           IFNULL(wt.LookupTitle, '') AS WorkTypeTitle
      FROM p11_IntakeForm i
      JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN p11_Codelist g ON g.LookupCategory = 'Sample Group' AND g.LookupNo = s.SampleGroupNo
      LEFT JOIN p11_Codelist ft ON ft.LookupCategory = 'Function Type' AND ft.LookupNo = s.FunctionTypeNo
      LEFT JOIN p11_Codelist dt ON dt.LookupCategory = 'Document Type' AND dt.LookupNo = i.DocumentTypeNo
      LEFT JOIN p11_Codelist bt ON bt.LookupCategory = 'Business Type' AND bt.LookupNo = i.BusinessTypeNo
      LEFT JOIN p11_Codelist wt ON wt.LookupCategory = 'Work Type' AND wt.LookupNo = i.WorkTypeNo
     WHERE i.UniqueInstanceNo = vNo AND i.Deleted = 0;
  END IF;
END //

DELIMITER ;
