USE smart;
DELIMITER //

-- Gate keepers (p11_setup_gatekeeper.aspx).
--   Search (Search): active users whose name or NT id contains the text, with their gate-keeper set-up.
--   SelectDV (UserNo): one user with the set-up.
--   Update (UserNo, SampleGroupNo, FunctionTypeNo, SampleList): save the set-up.
CREATE PROCEDURE p11_Setup_GateKeeper(IN `Option` VARCHAR(20), IN Search VARCHAR(100), IN UserNo INT,
  IN SampleGroupNo INT, IN FunctionTypeNo INT, IN SampleList VARCHAR(2000))
BEGIN
  IF `Option` IN ('Search', 'SelectDV') THEN
    SELECT u.UserNo, u.UserName, u.NTID, IFNULL(g.SampleGroupNo, 0) AS SampleGroupNo, sg.LookupTitle AS SampleGroup,
           IFNULL(g.FunctionTypeNo, 0) AS FunctionTypeNo, ft.LookupTitle AS FunctionType, IFNULL(g.SampleList, '') AS SampleList
      FROM sam_User u
      LEFT JOIN p11_GateKeeper g ON g.UserNo = u.UserNo
      LEFT JOIN p11_Codelist sg ON sg.LookupCategory = 'Sample Group' AND sg.LookupNo = g.SampleGroupNo
      LEFT JOIN p11_Codelist ft ON ft.LookupCategory = 'Function Type' AND ft.LookupNo = g.FunctionTypeNo
     WHERE (`Option` = 'SelectDV' AND u.UserNo = UserNo)
        OR (`Option` = 'Search' AND u.CurrentStatus = 1
            AND (u.UserName LIKE CONCAT('%', IFNULL(Search, ''), '%') OR u.NTID LIKE CONCAT('%', IFNULL(Search, ''), '%')))
     ORDER BY u.UserName;
  ELSEIF `Option` = 'Update' THEN
    INSERT INTO p11_GateKeeper (UserNo, SampleGroupNo, FunctionTypeNo, SampleList, UpdatedDate)
    VALUES (UserNo, IFNULL(SampleGroupNo, 0), IFNULL(FunctionTypeNo, 0), IFNULL(SampleList, ''), NOW())
    ON DUPLICATE KEY UPDATE SampleGroupNo = VALUES(SampleGroupNo), FunctionTypeNo = VALUES(FunctionTypeNo),
      SampleList = VALUES(SampleList), UpdatedDate = NOW();
  END IF;
END //

DELIMITER ;
