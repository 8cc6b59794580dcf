USE smart;

-- Advocates in supervisor groups over time: current while EffectiveDate <= today and EndDate is
-- empty or ahead; future while EffectiveDate is ahead.
CREATE TABLE sam_SupervisorGroupAdvocate (
  SGAdvocateNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SupervisorGroupNo INT NOT NULL,
  AdvocateNo INT NOT NULL,
  EffectiveDate DATE NOT NULL,
  EndDate DATE NULL,
  AdminNo INT NULL,
  DateCreated DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (SupervisorGroupNo),
  KEY (AdvocateNo)
) AUTO_INCREMENT = 100000;
