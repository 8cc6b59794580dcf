USE smart;
DELIMITER //

-- The plan selections of a p11 case (p11_QR_Review's checklist grid).
--   Select (UniqueInstanceNo): its plan selections with section counts and lock state.
--   Insert (UniqueInstanceNo, ChecklistNo, PlanType, PlanNameList "a, b", DocumentTypeNo = checklist
--     level, ProductTypeNo, BusinessTypeNo, FundingTypeNo, WorkTypeNo, Existing, Schedule, Oploc, GEC,
--     DocNo, PsuedoSSN) / Update (UniquePlanSelectionNo, ...) / Delete (UniquePlanSelectionNo).
--   ReadyToAudit (UniqueInstanceNo): 1 when a plan selection has sections chosen. PrimaryLevel: how many.
--   SaveBenOptLevel (UniqueAuditFieldNo, Schedule, Oploc, GEC, DocNo, PsuedoSSN): the benefit-option
--     level of the field's plan selection. GetBenOptLevel (UniqueAuditFieldNo): that level.
CREATE PROCEDURE p11_Get_PlanSelection(IN `Option` VARCHAR(30), IN UniqueInstanceNo INT, IN UniquePlanSelectionNo INT,
  IN ChecklistNo INT, IN PlanType VARCHAR(255), IN PlanNameList VARCHAR(1000), IN Existing VARCHAR(20),
  IN DocumentTypeNo VARCHAR(20), IN ProductTypeNo VARCHAR(20), IN BusinessTypeNo VARCHAR(20), IN FundingTypeNo VARCHAR(20),
  IN WorkTypeNo VARCHAR(20), IN Schedule VARCHAR(50), IN Oploc VARCHAR(50), IN GEC VARCHAR(50), IN DocNo VARCHAR(50),
  IN PsuedoSSN VARCHAR(20), IN UniqueAuditFieldNo INT, IN UserNo INT)
BEGIN
  DECLARE vNew INT;
  DECLARE vList VARCHAR(1000);
  DECLARE vName VARCHAR(255);
  IF `Option` = 'Select' THEN
    SELECT p.UniquePlanSelectionNo, p.ChecklistNo, c.Title AS ChecklistTitle, IFNULL(p.PlanType, c.Title) AS PlanType,
           IFNULL(p.PlanName, '') AS PlanName, p.ProductTypeNo, p.BusinessTypeNo, p.FundingTypeNo, IFNULL(p.Existing, '') AS Existing,
           IFNULL(p.Schedule, '') AS Schedule, IFNULL(p.Oploc, '') AS Oploc, IFNULL(p.GEC, '') AS GEC, IFNULL(p.DocNo, '') AS DocNo,
           IFNULL(p.PsuedoSSN, '') AS PsuedoSSN,
           (SELECT COUNT(*) FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo) AS CountSelected,
           CAST(p.IsReOpened AS SIGNED) AS IsReOpened,
           (SELECT COUNT(*) FROM p11_AuditChecklist a JOIN p11_AuditField f ON f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo
             WHERE a.UniquePlanSelectionNo = p.UniquePlanSelectionNo AND f.Audited = 1) AS Locked
      FROM p11_PlanSelection p JOIN p11_Checklist c ON c.ChecklistNo = p.ChecklistNo
     WHERE p.UniqueInstanceNo = UniqueInstanceNo
     ORDER BY p.UniquePlanSelectionNo;
  ELSEIF `Option` IN ('Insert', 'Update') THEN
    IF `Option` = 'Insert' OR NOT EXISTS (SELECT 1 FROM p11_PlanSelection p WHERE p.UniquePlanSelectionNo = UniquePlanSelectionNo) THEN
      INSERT INTO p11_PlanSelection (UniqueInstanceNo, ChecklistNo, CreatedBy, CreatedDate) VALUES (UniqueInstanceNo, ChecklistNo, UserNo, NOW());
      SET vNew = LAST_INSERT_ID();
    ELSE
      SET vNew = UniquePlanSelectionNo;
    END IF;
    UPDATE p11_PlanSelection p SET p.ChecklistNo = IFNULL(NULLIF(ChecklistNo, 0), p.ChecklistNo), p.PlanType = IFNULL(PlanType, p.PlanType),
           p.PlanName = IFNULL(PlanNameList, p.PlanName), p.Existing = Existing,
           p.ChecklistLevelNo = IFNULL(NULLIF(DocumentTypeNo, ''), p.ChecklistLevelNo),
           p.ProductTypeNo = IFNULL(NULLIF(ProductTypeNo, ''), p.ProductTypeNo), p.BusinessTypeNo = IFNULL(NULLIF(BusinessTypeNo, ''), p.BusinessTypeNo),
           p.FundingTypeNo = IFNULL(NULLIF(FundingTypeNo, ''), p.FundingTypeNo), p.WorkTypeNo = IFNULL(NULLIF(WorkTypeNo, ''), p.WorkTypeNo),
           p.Schedule = Schedule, p.Oploc = Oploc, p.GEC = GEC, p.DocNo = DocNo, p.PsuedoSSN = PsuedoSSN
     WHERE p.UniquePlanSelectionNo = vNew;
    DELETE n FROM p11_PlanName n WHERE n.UniquePlanSelectionNo = vNew;
    SET vList = IFNULL(PlanNameList, '');
    WHILE vList <> '' DO
      SET vName = TRIM(SUBSTRING_INDEX(vList, ',', 1));
      SET vList = IF(LOCATE(',', vList) > 0, SUBSTRING(vList, LOCATE(',', vList) + 1), '');
      IF vName <> '' THEN INSERT INTO p11_PlanName (UniquePlanSelectionNo, PlanName) VALUES (vNew, vName); END IF;
    END WHILE;
  ELSEIF `Option` = 'Delete' THEN
    DELETE n FROM p11_PlanName n WHERE n.UniquePlanSelectionNo = UniquePlanSelectionNo;
    DELETE a FROM p11_AuditChecklist a WHERE a.UniquePlanSelectionNo = UniquePlanSelectionNo;
    DELETE p FROM p11_PlanSelection p WHERE p.UniquePlanSelectionNo = UniquePlanSelectionNo;
  ELSEIF `Option` IN ('ReadyToAudit', 'PrimaryLevel') THEN
    SELECT IF(`Option` = 'ReadyToAudit', IF(COUNT(a.UniqueAuditChecklistNo) > 0, 1, 0), CONCAT(COUNT(a.UniqueAuditChecklistNo), ' sections'))
      FROM p11_PlanSelection p JOIN p11_AuditChecklist a ON a.UniquePlanSelectionNo = p.UniquePlanSelectionNo
     WHERE p.UniqueInstanceNo = UniqueInstanceNo;
  ELSEIF `Option` = 'SaveBenOptLevel' THEN
    UPDATE p11_PlanSelection p JOIN p11_AuditChecklist a ON a.UniquePlanSelectionNo = p.UniquePlanSelectionNo
      JOIN p11_AuditField f ON f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo
       SET p.Schedule = Schedule, p.Oploc = Oploc, p.GEC = GEC, p.DocNo = DocNo, p.PsuedoSSN = PsuedoSSN
     WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
  ELSEIF `Option` = 'GetBenOptLevel' THEN
    SELECT IFNULL(p.Schedule, '') AS Schedule, IFNULL(p.Oploc, '') AS Oploc, IFNULL(p.GEC, '') AS GEC, IFNULL(p.DocNo, '') AS DocNo,
           IFNULL(p.PsuedoSSN, '') AS PsuedoSSN
      FROM p11_PlanSelection p JOIN p11_AuditChecklist a ON a.UniquePlanSelectionNo = p.UniquePlanSelectionNo
      JOIN p11_AuditField f ON f.UniqueAuditChecklistNo = a.UniqueAuditChecklistNo
     WHERE f.UniqueAuditFieldNo = UniqueAuditFieldNo;
  END IF;
END //

DELIMITER ;
