USE smart;

-- The BO/CSE review of a test scenario's errors (bia_Get_ReviewRecord SaveResponse, SaveNewBO,
-- GetFullList ...): one row per response to an error (bia_IntentClarificationErrorItems), by role,
-- stage and sequence. ResponseNo is a Response code (1 Agree, 2 Disagree, 3 Remove, 4 Uphold,
-- 5 Hold, 6 Corrected, 7 Added - a BO team added by the CSE).
CREATE TABLE bia_ReviewActivity (
  UniqueActivityNo INT NOT NULL AUTO_INCREMENT,
  UniqueInstanceNo INT NULL,
  UniqueAuditTestScenarioNo INT NOT NULL,
  UniqueTestScenarioNo INT NULL,
  UniqueErrorNo INT NOT NULL,
  StageNo INT NULL,
  SequenceNo INT NULL,
  RoleType VARCHAR(20) NULL,
  UserNo INT NULL,
  ResponseNo INT NULL,
  Comments TEXT NULL,
  BOTeamNo INT NULL,
  BONo INT NULL,
  DateCreated DATETIME NULL,
  PRIMARY KEY (UniqueActivityNo),
  KEY (UniqueErrorNo)
) AUTO_INCREMENT = 100000;
