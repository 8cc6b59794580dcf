USE smart;
DELIMITER //

-- Removed errors (p11_AuditField.AuditorResponseNo 3; the last update of a removed error is its
-- removal, its month the effective month). Options:
--   ErrorRemoval (EffectiveMonth 'YYYY-MM-01', "0"/empty = all; SampleList "3,7", empty = all): the
--     removed errors with their case, who removed them, when and why (the removing review's comment;
--     key UniqueAuditFieldNo).
--   WithComments (AuditFieldNo): the correspondence on that error (its review records), oldest first.
CREATE PROCEDURE p11_Report_ErrorRemoval(IN `Option` VARCHAR(20), IN EffectiveMonth VARCHAR(30), IN SampleList VARCHAR(4000),
  IN AuditFieldNo VARCHAR(20))
BEGIN
  IF `Option` = 'WithComments' THEN
    SELECT c.RoleType AS `Role`, u.UserName AS `From`, DATE_FORMAT(c.CreatedDate, '%m/%d/%Y') AS `Date`, c.Comments AS `Comments`
      FROM p11_ReviewRecord c LEFT JOIN sam_User u ON u.UserNo = c.UserNo
     WHERE c.UniqueAuditFieldNo = IFNULL(NULLIF(AuditFieldNo, ''), 0)
     ORDER BY c.CreatedDate, c.UniqueReviewNo;
  ELSE
    SELECT f.UniqueAuditFieldNo, f.UniqueInstanceNo AS `Instance`, s.SampleTitle AS `Sample`, i.AccountNo AS `Account`,
           cf.Title AS `Field`, f.Comments AS `Error`, u.UserName AS `Removed By`,
           DATE_FORMAT(f.UpdatedDate, '%m/%d/%Y') AS `Removed`, DATE_FORMAT(f.UpdatedDate, '%Y-%m') AS `Effective Month`,
           (SELECT r.Comments FROM p11_ReviewRecord r WHERE r.UniqueAuditFieldNo = f.UniqueAuditFieldNo AND r.ResponseNo = 3
             ORDER BY r.CreatedDate DESC, r.UniqueReviewNo DESC LIMIT 1) AS `Reason`
      FROM p11_AuditField f
      JOIN p11_IntakeForm i ON i.UniqueInstanceNo = f.UniqueInstanceNo
      JOIN p11_Sample s ON s.SampleNo = i.SampleNo
      LEFT JOIN p11_ChecklistField cf ON cf.FieldNo = f.FieldNo
      LEFT JOIN sam_User u ON u.UserNo = f.UpdatedBy
     WHERE f.AuditorResponseNo = 3
       AND (IFNULL(EffectiveMonth, '') IN ('', '0') OR DATE_FORMAT(f.UpdatedDate, '%Y-%m-01') = DATE(EffectiveMonth))
       AND (IFNULL(SampleList, '') = '' OR FIND_IN_SET(i.SampleNo, REPLACE(SampleList, ' ', '')) > 0)
     ORDER BY f.UpdatedDate DESC, f.UniqueAuditFieldNo;
  END IF;
END //

DELIMITER ;
