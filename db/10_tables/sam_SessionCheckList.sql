USE smart;

-- The session checklist ticked on review (items: code list SessionCheckList).
CREATE TABLE sam_SessionCheckList (
  SessionNo INT NOT NULL,
  CheckListNo INT NOT NULL,
  CheckListValue TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (SessionNo, CheckListNo)
);
