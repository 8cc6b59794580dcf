USE smart;

-- The choices an inspection type offers on the intake form (p11_MyIntakeForm), by category
-- (CategoryNo: 1 Platform, 2 Business Type, 5 Funding Type, 6 Product; LookupNo: a p11_Codelist
-- row of that category), IsDefault marking the one chosen at first.
CREATE TABLE p11_InspectionOption (
  InspectionTypeNo INT NOT NULL,
  CategoryNo INT NOT NULL,
  LookupNo INT NOT NULL,
  IsDefault TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (InspectionTypeNo, CategoryNo, LookupNo)
);
