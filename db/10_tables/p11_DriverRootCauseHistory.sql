USE smart;

-- Changes of an audited error's driver and root cause (p11_Report_DriverRootCauseHistory): the old and
-- new driver / root cause, whether each was owned by the business owner (BOOwned), who changed it and when.
CREATE TABLE p11_DriverRootCauseHistory (
  UniqueHistoryNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueInstanceNo INT NOT NULL,
  UniqueAuditFieldNo INT NOT NULL DEFAULT 0,
  OldDriver VARCHAR(255) NULL,
  OldRootCause VARCHAR(255) NULL,
  OldBOOwned TINYINT(1) NOT NULL DEFAULT 0,
  NewDriver VARCHAR(255) NULL,
  NewRootCause VARCHAR(255) NULL,
  NewBOOwned TINYINT(1) NOT NULL DEFAULT 0,
  UserNo INT NOT NULL DEFAULT 0,
  ChangedDate DATETIME NULL,
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
