USE smart;

-- The options ticked for a dynamic intake field (IntakeOptionNo: p11_Codelist row of the
-- field's category, e.g. "Product", "Count").
CREATE TABLE p11_DynamicIntakeOptions (
  UniqueOptionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DynamicIntakeFieldNo INT NOT NULL,
  IntakeOptionNo INT NOT NULL,
  IsDefault INT NOT NULL DEFAULT 9999,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  KEY (DynamicIntakeFieldNo)
) AUTO_INCREMENT = 100000;
