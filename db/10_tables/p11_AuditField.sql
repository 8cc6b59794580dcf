USE smart;

-- Errors found on an intake form's checklist fields; a removed error keeps its row (Removed = 1).
CREATE TABLE p11_AuditField (
  UniqueAuditFieldNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueInstanceNo INT NOT NULL,
  FieldTitle VARCHAR(255) NULL,
  ErrorDescription VARCHAR(1000) NULL,
  Removed TINYINT(1) NOT NULL DEFAULT 0,
  RemovedBy INT NULL,
  RemovedDate DATETIME NULL,
  EffectiveMonth DATE NULL,
  RemovalReason VARCHAR(1000) NULL,
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
