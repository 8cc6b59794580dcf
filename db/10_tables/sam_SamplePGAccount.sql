USE smart;

-- Account numbers linked to a PG sample (PG_AccountList).
CREATE TABLE sam_SamplePGAccount (
  SampleNo INT NOT NULL,
  AccountNo VARCHAR(30) NOT NULL,
  PRIMARY KEY (SampleNo, AccountNo)
);
