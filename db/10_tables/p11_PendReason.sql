USE smart;

-- The pend reasons of a p11 case (p11_PendReason_PopUp): "-n-," list of "Pend Reason" code-list rows.
CREATE TABLE p11_PendReason (
  UniqueInstanceNo INT NOT NULL PRIMARY KEY,
  PendReasonList VARCHAR(1000) NULL,
  PendReasonNotes VARCHAR(4000) NULL,
  FromPage VARCHAR(50) NULL,
  Pended TINYINT(1) NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL
);
