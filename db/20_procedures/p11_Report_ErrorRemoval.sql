USE smart;
DELIMITER //

-- Removed errors. Options:
--   ErrorRemoval (EffectiveMonth 'YYYY-MM-01', "0"/empty = all; SampleList "3,7", empty = all): the
--     removed errors with their case, who removed them, when and why (key UniqueAuditFieldNo).
--   WithComments (AuditFieldNo): the correspondence on that error, oldest first.
CREATE PROCEDURE p11_Report_ErrorRemoval(IN `Option` VARCHAR(20), IN EffectiveMonth VARCHAR(30), IN SampleList VARCHAR(4000),
  IN AuditFieldNo VARCHAR(20))
BEGIN
  IF `Option` = 'WithComments' THEN
    SELECT u.UserName AS `From`, DATE_FORMAT(c.CommentDate, '%m/%d/%Y') AS `Date`, c.Comments AS `Comments`
      FROM p11_AuditFieldComment c LEFT JOIN sam_User u ON u.UserNo = c.UserNo
     WHERE c.UniqueAuditFieldNo = IFNULL(NULLIF(AuditFieldNo, ''), 0)
     ORDER BY c.CommentDate, c.CommentNo;
  ELSE
    SELECT f.UniqueAuditFieldNo, f.UniqueInstanceNo AS `Instance`, s.SampleTitle AS `Sample`, i.AccountNo AS `Account`,
           f.FieldTitle AS `Field`, f.ErrorDescription AS `Error`, u.UserName AS `Removed By`,
           DATE_FORMAT(f.RemovedDate, '%m/%d/%Y') AS `Removed`, DATE_FORMAT(f.EffectiveMonth, '%Y-%m') AS `Effective Month`,
           f.RemovalReason AS `Reason`
      FROM p11_AuditField f
      JOIN p11_IntakeForm i ON i.UniqueInstanceNo = f.UniqueInstanceNo
      JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN sam_User u ON u.UserNo = f.RemovedBy
     WHERE f.Removed = 1
       AND (IFNULL(EffectiveMonth, '') IN ('', '0') OR f.EffectiveMonth = DATE(EffectiveMonth))
       AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, REPLACE(SampleList, ' ', '')) > 0)
     ORDER BY f.EffectiveMonth DESC, f.UniqueAuditFieldNo;
  END IF;
END //

DELIMITER ;
