USE smart;

-- A gate keeper's sample group, function type and samples (SampleList: comma-separated SampleNo).
CREATE TABLE p11_GateKeeper (
  UserNo INT NOT NULL PRIMARY KEY,
  SampleGroupNo INT NOT NULL DEFAULT 0,
  FunctionTypeNo INT NOT NULL DEFAULT 0,
  SampleList VARCHAR(2000) NOT NULL DEFAULT '',
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL
);
