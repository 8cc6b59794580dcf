USE smart;

-- Which BO vendors (p11_Codelist "Vendor" rows) a sample's work from a QR vendor (its title) goes to.
CREATE TABLE p11_VendorRouting (
  VendorRoutingNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SampleNo INT NOT NULL,
  QRVendor VARCHAR(255) NOT NULL,
  BOVendorNo INT NOT NULL,
  Deleted TINYINT(1) NOT NULL DEFAULT 0,
  UpdatedBy INT NULL,
  UpdatedDate DATETIME NULL,
  UNIQUE KEY (SampleNo, QRVendor, BOVendorNo)
) AUTO_INCREMENT = 100000;
