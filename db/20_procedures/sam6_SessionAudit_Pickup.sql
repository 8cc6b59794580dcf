USE smart;
DELIMITER //

-- Audit_Dashboard's pick-up of the next new call (sam6_Audit_Pickup): FormNo, UniqueCallNo.
CREATE PROCEDURE sam6_SessionAudit_Pickup(IN UserNo INT, IN ReportMonth DATE, IN SampleGroupNo INT)
BEGIN
  CALL sam6_Audit_Pickup(UserNo, ReportMonth, SampleGroupNo, 0, 0, 0);
END //

DELIMITER ;
