USE smart;

-- Correspondence (comments) on an audit field's error.
CREATE TABLE p11_AuditFieldComment (
  CommentNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UniqueAuditFieldNo INT NOT NULL,
  UserNo INT NOT NULL DEFAULT 0,
  CommentDate DATETIME NULL,
  Comments VARCHAR(2000) NULL,
  KEY (UniqueAuditFieldNo)
) AUTO_INCREMENT = 100000;
