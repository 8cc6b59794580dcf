USE smart;
DELIMITER //

-- Driver root-cause history (p11_Report_DriverRootCauseHistory): the driver / root-cause changes of the
-- cases of SampleList from StartDate to EndDate (m/d/yyyy, whole days). UserRoleNo (0 = any): made by a
-- user with that role on the sample's teams; TeamList / UserList (comma lists, empty = any): by members
-- of those teams / those users. The four flags ("True"/"False") choose the ownership changes shown
-- (BO-owned to non-BO-owned ...); none ticked shows every change.
CREATE PROCEDURE p11_Report_DriverRootCauseHistory(IN SampleList VARCHAR(2000), IN StartDate VARCHAR(30), IN EndDate VARCHAR(30),
  IN UserRoleNo VARCHAR(20), IN TeamList VARCHAR(2000), IN UserList VARCHAR(2000),
  IN BOOwnedToNonBOOwned VARCHAR(10), IN NonBOOwnedToBOOwned VARCHAR(10), IN BOOwnedToBOOwned VARCHAR(10), IN NonBOOwnedToNonBOOwned VARCHAR(10))
BEGIN
  DECLARE vSamples VARCHAR(2000) DEFAULT REPLACE(IFNULL(SampleList, ''), ' ', '');
  DECLARE vTeams VARCHAR(2000) DEFAULT REPLACE(IFNULL(TeamList, ''), ' ', '');
  DECLARE vUsers VARCHAR(2000) DEFAULT REPLACE(IFNULL(UserList, ''), ' ', '');
  DECLARE vRole INT DEFAULT IFNULL(NULLIF(UserRoleNo, ''), 0);
  DECLARE vFrom DATE DEFAULT IFNULL(STR_TO_DATE(StartDate, '%m/%d/%Y'), '1900-01-01');
  DECLARE vTo DATE DEFAULT IFNULL(STR_TO_DATE(EndDate, '%m/%d/%Y'), '9999-12-30');
  DECLARE vBN BOOL DEFAULT IFNULL(BOOwnedToNonBOOwned, '') = 'True';
  DECLARE vNB BOOL DEFAULT IFNULL(NonBOOwnedToBOOwned, '') = 'True';
  DECLARE vBB BOOL DEFAULT IFNULL(BOOwnedToBOOwned, '') = 'True';
  DECLARE vNN BOOL DEFAULT IFNULL(NonBOOwnedToNonBOOwned, '') = 'True';
  SELECT h.UniqueInstanceNo, s.SampleTitle, u.UserName AS ChangedBy,
         h.OldDriver, h.OldRootCause, IF(h.OldBOOwned = 1, 'BO Owned', 'Non BO Owned') AS OldOwnership,
         h.NewDriver, h.NewRootCause, IF(h.NewBOOwned = 1, 'BO Owned', 'Non BO Owned') AS NewOwnership,
         DATE_FORMAT(h.ChangedDate, '%Y-%m-%d %H:%i') AS ChangedDate
    FROM p11_DriverRootCauseHistory h
    JOIN p11_IntakeForm i ON i.UniqueInstanceNo = h.UniqueInstanceNo
    JOIN p11_Sample s ON s.SampleNo = i.SampleNo
    LEFT JOIN sam_User u ON u.UserNo = h.UserNo
   WHERE FIND_IN_SET(i.SampleNo, vSamples) > 0
     AND h.ChangedDate >= vFrom AND h.ChangedDate < DATE_ADD(vTo, INTERVAL 1 DAY)
     AND (vUsers = '' OR FIND_IN_SET(h.UserNo, vUsers) > 0)
     AND ((vRole = 0 AND vTeams = '') OR EXISTS (SELECT 1 FROM p11_TeamMember m JOIN p11_Team t ON t.TeamNo = m.TeamNo
           WHERE m.UserNo = h.UserNo AND t.SampleNo = i.SampleNo AND m.Deleted = 0
             AND (vRole = 0 OR m.RoleTypeNo = vRole) AND (vTeams = '' OR FIND_IN_SET(t.TeamNo, vTeams) > 0)))
     AND ((NOT vBN AND NOT vNB AND NOT vBB AND NOT vNN)
          OR (vBN AND h.OldBOOwned = 1 AND h.NewBOOwned = 0) OR (vNB AND h.OldBOOwned = 0 AND h.NewBOOwned = 1)
          OR (vBB AND h.OldBOOwned = 1 AND h.NewBOOwned = 1) OR (vNN AND h.OldBOOwned = 0 AND h.NewBOOwned = 0))
   ORDER BY h.ChangedDate, h.UniqueHistoryNo;
END //

DELIMITER ;
