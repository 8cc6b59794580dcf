-- Issue 33 (gaps of issue 19): the benefit-option levels a sample's checklist form can keep
-- ("New Benefit Options Add" field; its options are the levels p11_QR_Review and the review popup show).
USE smart;

INSERT INTO p11_Codelist (LookupNo, LookupCategory, LookupTitle, SortOrder) VALUES
  (33001, 'Dynamic Checklist Field', 'New Benefit Options Add', 33),
  (33011, 'New Benefit Options Add', 'Schedule', 1),
  (33012, 'New Benefit Options Add', 'Oploc', 2),
  (33013, 'New Benefit Options Add', 'GEC', 3),
  (33014, 'New Benefit Options Add', 'Doc No', 4),
  (33015, 'New Benefit Options Add', 'Psuedo SSN', 5);
