USE smart;
DELIMITER //

-- Search (SampleNo, FromDate, ToDate and one key: UniqueInstanceNo, AccountNo, AccountName or
-- TransactionNo): the cases created in the date range (0 = any sample) that match the key given
-- (a key of "0" or "" is not given; the account name matches in part).
CREATE PROCEDURE p11_Read_Search(IN `Option` VARCHAR(20), IN CompanyNo VARCHAR(20), IN SampleNo VARCHAR(20),
  IN FromDate DATETIME, IN ToDate DATETIME, IN TransactionNo VARCHAR(50), IN AccountNo VARCHAR(50),
  IN AccountName VARCHAR(255), IN UniqueInstanceNo VARCHAR(20))
BEGIN
  DECLARE vSample INT DEFAULT IFNULL(NULLIF(SampleNo, ''), 0);
  DECLARE vTx VARCHAR(50) DEFAULT IF(IFNULL(TransactionNo, '') IN ('', '0'), '', TransactionNo);
  DECLARE vAcct VARCHAR(50) DEFAULT IF(IFNULL(AccountNo, '') IN ('', '0'), '', AccountNo);
  DECLARE vName VARCHAR(255) DEFAULT IFNULL(AccountName, '');
  DECLARE vId VARCHAR(20) DEFAULT IF(IFNULL(UniqueInstanceNo, '') IN ('', '0'), '', UniqueInstanceNo);
  SELECT i.UniqueInstanceNo, IFNULL(g.LookupTitle, '') AS SampleGroupName, i.AccountNo, i.AccountName, i.TransactionNo,
         ft.LookupTitle AS FunctionTypeName, i.DecisionNo, i.ReleasedDate AS AssignedDate, IFNULL(t.TeamName, '') AS AssignedToBOTeam,
         '' AS RecommendedAction, i.SampleNo, i.AuditorNo AS ReviewerBONo, i.CreatedDate AS IBReceivedDate,
         IF(i.ClosedYN = 1, i.UpdatedDate, NULL) AS ReviewCompleteDate
    FROM p11_IntakeForm i
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN p11_Codelist g ON g.LookupCategory = 'Sample Group' AND g.LookupNo = s.SampleGroupNo
    LEFT JOIN p11_Codelist ft ON ft.LookupCategory = 'Function Type' AND ft.LookupNo = s.FunctionTypeNo
    LEFT JOIN p11_Team t ON t.TeamNo = i.QRTeamNo
   WHERE i.Deleted = 0
     AND (vSample = 0 OR i.SampleNo = vSample)
     AND (FromDate IS NULL OR i.CreatedDate >= DATE(FromDate))
     AND (ToDate IS NULL OR i.CreatedDate < DATE(ToDate) + INTERVAL 1 DAY)
     AND (vId = '' OR i.UniqueInstanceNo = vId)
     AND (vAcct = '' OR i.AccountNo = vAcct)
     AND (vName = '' OR i.AccountName LIKE CONCAT('%', vName, '%'))
     AND (vTx = '' OR i.TransactionNo = vTx)
   ORDER BY i.UniqueInstanceNo DESC;
END //

DELIMITER ;
