USE smart;

-- A p11 case that fell out of the CIM feed (p11_report_cimfallout): the sample and business type it came
-- in with, until it is reassigned to a sample and BO team member (Resolved) or deleted.
CREATE TABLE p11_CIM_Fallout (
  UniqueInstanceNo INT NOT NULL PRIMARY KEY,
  SampleNo INT NOT NULL DEFAULT 0,
  BusinessTypeNo INT NOT NULL DEFAULT 0,
  FallOutReason VARCHAR(255) NULL,
  BOTeamNo INT NOT NULL DEFAULT 0,
  BONo INT NOT NULL DEFAULT 0,
  Resolved TINYINT(1) NOT NULL DEFAULT 0,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  CreatedDate DATETIME NULL,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL
);
