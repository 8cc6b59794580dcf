USE smart;
DELIMITER //

-- The routing an account's intake form of a sample takes: the active routing with a rule naming
-- the account, else the sample's first active routing (0 when it has none).
CREATE PROCEDURE p11_Get_SampleRoutingNo(IN SampleNo VARCHAR(20), IN AccountNo VARCHAR(50))
BEGIN
  SELECT IFNULL((SELECT r.SampleRoutingNo FROM p11_SampleRouting r JOIN p11_SampleRoutingRule u ON u.SampleRoutingNo = r.SampleRoutingNo
                  WHERE r.SampleNo = SampleNo AND r.Deleted = 0 AND r.CurrentStatus = 1 AND u.Deleted = 0 AND u.AccountNo = AccountNo
                  ORDER BY r.SortOrder, r.SampleRoutingNo LIMIT 1),
         IFNULL((SELECT r.SampleRoutingNo FROM p11_SampleRouting r
                  WHERE r.SampleNo = SampleNo AND r.Deleted = 0 AND r.CurrentStatus = 1
                  ORDER BY r.SortOrder, r.SampleRoutingNo LIMIT 1), 0)) AS SampleRoutingNo;
END //

DELIMITER ;
