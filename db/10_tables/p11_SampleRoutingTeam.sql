USE smart;

-- The buddy groups (teams) attached to a sample routing.
CREATE TABLE p11_SampleRoutingTeam (
  SampleRoutingNo INT NOT NULL,
  TeamNo INT NOT NULL,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  PRIMARY KEY (SampleRoutingNo, TeamNo)
);
