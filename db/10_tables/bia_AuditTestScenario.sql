USE smart;

-- The test scenarios attached to a BIA intake (bia_TestScenario, bia_Get_ReviewRecord): one row
-- per scenario and benefit option, with its review status (TestScenarioStatus code) and the
-- reviewers' findings, and its in-sample / out-of-sample CPT and diagnosis codes (the scenario's
-- own codes until edited).
CREATE TABLE bia_AuditTestScenario (
  UniqueAuditTestScenarioNo INT NOT NULL AUTO_INCREMENT,
  UniqueInstanceNo INT NOT NULL,
  UniqueTestScenarioNo INT NOT NULL,
  SampleSelection VARCHAR(10) NULL,
  BenefitOptions VARCHAR(100) NULL,
  StatusNo INT NULL,
  IsResolved INT NULL,
  CPTModificationList VARCHAR(500) NULL,
  DiagCodeModificationList VARCHAR(500) NULL,
  BONo INT NULL,
  Comments TEXT NULL,
  InSampleCPTCodes VARCHAR(500) NULL,
  OutSampleCPTCodes VARCHAR(500) NULL,
  InSampleDiagCodes VARCHAR(500) NULL,
  OutSampleDiagCodes VARCHAR(500) NULL,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (UniqueAuditTestScenarioNo),
  KEY (UniqueInstanceNo)
) AUTO_INCREMENT = 100000;
