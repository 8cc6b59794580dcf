USE smart;

-- The checklist templates loaded into a case's plan selection (p11_QR_Review_PopUp).
CREATE TABLE p11_PlanSelectionTemplate (
  UniquePlanSelectionNo INT NOT NULL,
  ChecklistTemplateNo INT NOT NULL,
  PRIMARY KEY (UniquePlanSelectionNo, ChecklistTemplateNo)
);
