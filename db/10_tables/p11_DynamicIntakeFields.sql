USE smart;

-- The fields of a dynamic intake form (IntakeFieldNo: p11_Codelist "Intake Field" row, whose
-- Option1 is the validator ID, Option2 the control ID and Option3 the page) and their settings.
CREATE TABLE p11_DynamicIntakeFields (
  DynamicIntakeFieldNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DynamicIntakeFormNo INT NOT NULL,
  IntakeFieldNo INT NOT NULL,
  Alias VARCHAR(255) NULL,
  IsRequired TINYINT NOT NULL DEFAULT 0,
  IsEditable TINYINT NOT NULL DEFAULT 1,
  MinimumValue INT NULL,
  IsPrePopulated TINYINT NOT NULL DEFAULT 0,
  IsDefault INT NOT NULL DEFAULT 0,
  PreSelected INT NOT NULL DEFAULT 0,
  IsHidden TINYINT NULL,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  KEY (DynamicIntakeFormNo)
) AUTO_INCREMENT = 100000;
