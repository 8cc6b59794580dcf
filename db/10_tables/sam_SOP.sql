USE smart;

-- Standard operating procedures an error is tied to; SOPNo 629 is N/A (EvaluationQuestion).
CREATE TABLE sam_SOP (
  SOPNo INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SOPName VARCHAR(300) NOT NULL
);
