USE smart;

-- The benefit audit of a p11 case (benefit-results reports): the BO team and business owner it is
-- reported to, the location/site and market segment, whether it was iterative, a project or owned by
-- the business owner, and the points audited (B) and in error (C).
CREATE TABLE p11_BenefitAudit (
  UniqueInstanceNo INT NOT NULL PRIMARY KEY,
  BOTeamNo INT NOT NULL DEFAULT 0,
  BONo INT NOT NULL DEFAULT 0,
  LocationSiteNo INT NOT NULL DEFAULT 0,
  MarketSegmentNo INT NOT NULL DEFAULT 0,
  Iterative TINYINT(1) NOT NULL DEFAULT 0,
  Project TINYINT(1) NOT NULL DEFAULT 0,
  BOOwned TINYINT(1) NOT NULL DEFAULT 0,
  PointsAudited INT NOT NULL DEFAULT 0,
  PointsInError INT NOT NULL DEFAULT 0,
  AuditDate DATETIME NULL
);
