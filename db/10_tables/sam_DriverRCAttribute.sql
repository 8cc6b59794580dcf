USE smart;

CREATE TABLE sam_DriverRCAttribute (
  UniqueAttributeNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AttributeTypeNo INT NOT NULL,
  AttributeCategoryNo INT NOT NULL DEFAULT -1,
  DriverNo INT NOT NULL DEFAULT -1,
  AttributeName VARCHAR(255) NOT NULL
);
