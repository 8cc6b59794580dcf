USE smart;

-- The BIA stage history (bia_Get_ReviewRecord SubmitTo): one row each time an intake is sent on
-- to a stage and role.
CREATE TABLE bia_ReviewRecord (
  ReviewRecordNo INT NOT NULL AUTO_INCREMENT,
  UniqueInstanceNo INT NOT NULL,
  AuditStageNo INT NULL,
  RoleType VARCHAR(20) NULL,
  SequenceNo INT NULL,
  UserNo INT NULL,
  DateCreated DATETIME NULL,
  PRIMARY KEY (ReviewRecordNo),
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
