USE smart;

-- The review history of a p11 case: a reviewer's (RoleType QR, BO, IM, CSE, QM) response to an audited
-- field (p11_AuditField) in one review round (SequenceNo); UniqueAuditFieldNo 0 = about the whole case.
-- ResponseNo: 1 agree, 2 disagree, 3 error removed, 4 error upheld, 5 rebuttal opened, 9 hold,
-- 10 not an error / resolved; with the driver, root causes ("Driver" / "Root Cause" code-list rows),
-- removal and hold reasons the reviewer gave.
CREATE TABLE p11_ReviewRecord (
  UniqueReviewNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueAuditFieldNo INT NOT NULL DEFAULT 0,
  UniqueInstanceNo INT NOT NULL,
  SequenceNo INT NOT NULL DEFAULT 0,
  StageNo INT NOT NULL DEFAULT 0,
  RoleType VARCHAR(10) NOT NULL,
  ResponseNo INT NOT NULL DEFAULT 0,
  Comments VARCHAR(4000) NULL,
  BONo INT NOT NULL DEFAULT 0,
  DriverNo INT NOT NULL DEFAULT 0,
  RootCauseNo1 INT NOT NULL DEFAULT 0,
  RootCauseNo2 INT NOT NULL DEFAULT 0,
  RootCauseNo3 INT NOT NULL DEFAULT 0,
  RemoveReasonNo INT NOT NULL DEFAULT 0,
  HoldReasonNo INT NOT NULL DEFAULT 0,
  UserNo INT NULL,
  CreatedDate DATETIME NULL,
  KEY (UniqueAuditFieldNo),
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
