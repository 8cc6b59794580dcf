USE smart;

-- p11 samples. SampleGroupNo, FunctionTypeNo (and the other ...No columns) are p11_Codelist rows.
CREATE TABLE p11_Sample (
  SampleNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleTitle VARCHAR(255) NOT NULL,
  SampleGroupNo INT NOT NULL DEFAULT 0,
  SubSampleGroupNo INT NOT NULL DEFAULT 0,
  FunctionTypeNo INT NOT NULL DEFAULT 0,
  SampleTypeNo INT NOT NULL DEFAULT 0,
  RelationshipNo INT NOT NULL DEFAULT 0,
  VendorNo INT NOT NULL DEFAULT 0,
  ChecklistGroupNo INT NOT NULL DEFAULT 0,
  DynamicIntakeFormNo INT NOT NULL DEFAULT 0,
  DynamicChecklistFormNo INT NOT NULL DEFAULT 0,
  DefaultPriority INT NOT NULL DEFAULT 0,
  ReportPlanCount INT NOT NULL DEFAULT 0,
  LocationNo INT NOT NULL DEFAULT 0,
  SiteNo INT NOT NULL DEFAULT 0,
  Goal DECIMAL(9,2) NULL,
  CurrentStatus TINYINT(1) NOT NULL DEFAULT 1,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  KEY (SampleGroupNo, FunctionTypeNo)
) AUTO_INCREMENT = 100000;
