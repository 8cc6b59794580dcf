USE smart;

-- Error codes an auditor attaches to a question, by business owner and error category (code lists).
CREATE TABLE sam_ErrorCode (
  ErrorCode VARCHAR(20) NOT NULL PRIMARY KEY,
  ErrorDescription VARCHAR(500) NOT NULL,
  BusinessOwnerNo INT NOT NULL,
  ErrorCategoryNo INT NOT NULL,
  Status TINYINT(1) NOT NULL DEFAULT 1
);
