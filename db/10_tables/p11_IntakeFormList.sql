USE smart;

-- The products and platforms ticked on an intake form (ListType Product / Platform, ListNo: the
-- p11_Codelist row).
CREATE TABLE p11_IntakeFormList (
  UniqueInstanceNo INT NOT NULL,
  ListType VARCHAR(20) NOT NULL,
  ListNo INT NOT NULL,
  PRIMARY KEY (UniqueInstanceNo, ListType, ListNo)
);
