USE smart;

-- Answer options of a question's option group; Score = the points an answer loses.
CREATE TABLE sam_OptionGroup (
  OptionNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OptionGroupNo INT NOT NULL,
  OptionTitle VARCHAR(200) NOT NULL,
  SortOrder INT NOT NULL DEFAULT 0
) AUTO_INCREMENT = 100000;
