USE smart;

-- BIA test scenarios (bia_TestScenario): the library by platform and scenario type, plus ad hoc
-- scenarios made for one intake (UniqueInstanceNo set).
CREATE TABLE bia_TestScenario (
  UniqueTestScenarioNo INT NOT NULL AUTO_INCREMENT,
  ScenarioNumber VARCHAR(50) NULL,
  ScenarioDescription VARCHAR(1000) NULL,
  ScenarioTypeNo INT NULL,
  PlatformNo INT NULL,
  LocationList VARCHAR(500) NULL,
  DiagnosisCodes VARCHAR(500) NULL,
  CPTCodes VARCHAR(500) NULL,
  DocNumber VARCHAR(50) NULL,
  UniqueInstanceNo INT NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  PRIMARY KEY (UniqueTestScenarioNo)
) AUTO_INCREMENT = 100000;
