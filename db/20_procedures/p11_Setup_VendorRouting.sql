USE smart;
DELIMITER //

-- Vendor routing matrix of p11_Setup_VendorRouting.aspx.
--   GetCodelistValues: the vendors (LookupTitle, LookupNo).
--   GetSelected (QRVendor, SampleNo): the BO vendors ticked for that QR vendor (BOVendorNo).
--   Update (SampleNo, UserNo, QRVendor, BOVendorNo, Deleted): tick (Deleted 0) or untick one.
CREATE PROCEDURE p11_Setup_VendorRouting(
  IN `Option` VARCHAR(50), IN SampleNo VARCHAR(20), IN UserNo VARCHAR(20), IN QRVendor VARCHAR(255),
  IN BOVendorNo VARCHAR(20), IN Deleted VARCHAR(5))
BEGIN
  IF `Option` = 'GetCodelistValues' THEN
    SELECT c.LookupTitle, c.LookupNo FROM p11_Codelist c
    WHERE c.LookupCategory = 'Vendor' AND c.CurrentStatus = 1 AND c.Deleted = 0
    ORDER BY c.SortOrder, c.LookupTitle;
  ELSEIF `Option` = 'GetSelected' THEN
    SELECT v.BOVendorNo FROM p11_VendorRouting v
    WHERE v.SampleNo = SampleNo AND v.QRVendor = QRVendor AND v.Deleted = 0;
  ELSEIF `Option` = 'Update' THEN
    INSERT INTO p11_VendorRouting (SampleNo, QRVendor, BOVendorNo, Deleted, UpdatedBy, UpdatedDate)
    VALUES (SampleNo, QRVendor, BOVendorNo, IFNULL(Deleted, 0), UserNo, NOW())
    ON DUPLICATE KEY UPDATE Deleted = VALUES(Deleted), UpdatedBy = VALUES(UpdatedBy), UpdatedDate = NOW();
  END IF;
END //

DELIMITER ;
