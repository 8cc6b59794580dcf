USE smart;
DELIMITER //

-- p11_QM_Review: the QM reassigns a case to a QR team and auditor (0 = the next available one).
CREATE PROCEDURE p11_Update_Auditor(IN AuditorNo VARCHAR(20), IN QRTeamNo VARCHAR(20), IN UniqueInstanceNo VARCHAR(20), IN UserNo VARCHAR(20))
BEGIN
  UPDATE p11_IntakeForm i
     SET i.AuditorNo = IFNULL(NULLIF(AuditorNo, ''), 0), i.QRTeamNo = IFNULL(NULLIF(QRTeamNo, ''), 0),
         i.UpdatedBy = UserNo, i.UpdatedDate = NOW()
   WHERE i.UniqueInstanceNo = UniqueInstanceNo;
END //

DELIMITER ;
