USE smart;

-- The intent, clarification, error and unknown items a reviewer records on an intake's test
-- scenario (bia_IntentClarificationErrorItems, bia_Get_ReviewRecord). ItemTypeNo: 1 Intent,
-- 2 Clarification, 3 Error, 4 Unknown; SampleSelectionNo: 1 In Sample, 2 Out of Sample.
CREATE TABLE bia_IntentClarificationErrorItems (
  UniqueErrorNo INT NOT NULL AUTO_INCREMENT,
  UniqueAuditTestScenarioNo INT NOT NULL,
  ItemTypeNo INT NULL,
  Description VARCHAR(1000) NULL,
  SampleSelectionNo INT NULL,
  BenefitOptions VARCHAR(500) NULL,
  BenefitLevels VARCHAR(500) NULL,
  CPTModificationList VARCHAR(500) NULL,
  DiagCodeModificationList VARCHAR(500) NULL,
  BOTeamNo INT NULL,
  BONo INT NULL,
  IsResolved INT NULL,
  UserNo INT NULL,
  DateCreated DATETIME NULL,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (UniqueErrorNo),
  KEY (UniqueAuditTestScenarioNo)
) AUTO_INCREMENT = 100000;
