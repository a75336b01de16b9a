-- Mass mail and its tracking, login audit, noise words, matrix-combination reports, the Excel
-- data dictionary and the Excel upload web service.

-- Mass-mail recipients; status 0 sent, 1 clicked, 2 registered, 3 NA.
CREATE TABLE MassMailUsers (
  sid CHAR(8) PRIMARY KEY,
  usertype VARCHAR(8) NOT NULL,
  name VARCHAR(50) NOT NULL DEFAULT '',
  emailAddress VARCHAR(100) NOT NULL,
  phoneNumber VARCHAR(30) NOT NULL DEFAULT '',
  template VARCHAR(200) NOT NULL,
  status INT NOT NULL DEFAULT 0,
  createtime DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- A click on a mass mail's link (registered 0) or a registration it brought (registered 1),
-- by the "heard from" source the visitor came through.
CREATE TABLE MassMailTracking (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  heardFrom VARCHAR(50) NOT NULL,
  trackDate DATE NOT NULL,
  email INT NOT NULL,
  lingo VARCHAR(10) NOT NULL,
  registered BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE LoginAudit (
  Sid INT AUTO_INCREMENT PRIMARY KEY,
  LoggedInSid INT NOT NULL DEFAULT 0,
  EmailAddress VARCHAR(100) NOT NULL,
  UserType INT NOT NULL DEFAULT 0,
  loginSuccess TINYINT NOT NULL DEFAULT 0,
  isAdmin TINYINT NOT NULL DEFAULT 0,
  loggedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE NoiseWords (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(100) NOT NULL UNIQUE
);

-- Matrix tables, shared with the job-matrix, job-title and posting pages.
CREATE TABLE IF NOT EXISTS ManagementFunction (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);
CREATE TABLE IF NOT EXISTS LevelOfPosition (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);
CREATE TABLE IF NOT EXISTS BusinessFunction (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);
CREATE TABLE IF NOT EXISTS Industry (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);

CREATE TABLE IF NOT EXISTS MatrixDataSet (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(255) NOT NULL DEFAULT '',
  managementFunctionSid INT NOT NULL DEFAULT 0,
  businessFunctionSid INT NOT NULL DEFAULT 0,
  levelOfPositionSid INT NOT NULL DEFAULT 0,
  industrySid INT NOT NULL DEFAULT 0
);
-- The admin (company user sid) holding the data set's Excel-upload lock.
ALTER TABLE MatrixDataSet ADD COLUMN IF NOT EXISTS lockedBy INT NULL;

CREATE TABLE IF NOT EXISTS MatrixDataSetJALROFEN (
  matrixDataSetSid INT NOT NULL,
  JALROFENSid INT NOT NULL,
  JALROFENKind VARCHAR(50) NOT NULL,
  description VARCHAR(100) NOT NULL DEFAULT '',
  enteredBy INT NOT NULL DEFAULT 0,
  updatedBy INT NOT NULL DEFAULT 0,
  isActive BOOLEAN NOT NULL DEFAULT 1,
  createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS PositionAchievementsMaster (
  sid INT AUTO_INCREMENT PRIMARY KEY, Achievement VARCHAR(4000) NOT NULL, isDisplayed BOOLEAN NOT NULL DEFAULT 1);
CREATE TABLE IF NOT EXISTS PositionResponsibilitiesMaster (
  sid INT AUTO_INCREMENT PRIMARY KEY, Description VARCHAR(4000) NOT NULL, isDisplayed BOOLEAN NOT NULL DEFAULT 1);
CREATE TABLE IF NOT EXISTS WinningAttributesMaster (
  sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(4000) NOT NULL, subCatagorySid INT NOT NULL DEFAULT 0,
  isDisplayed BOOLEAN NOT NULL DEFAULT 1);

-- The three kinds of master entries in one list.
CREATE OR REPLACE VIEW MasterGWR AS
  SELECT sid, 'Goals' AS kind, Achievement AS description, isDisplayed, 0 AS subCategorySid FROM PositionAchievementsMaster
  UNION ALL SELECT sid, 'Responsibilities', Description, isDisplayed, 0 FROM PositionResponsibilitiesMaster
  UNION ALL SELECT sid, 'Winning Attributes', description, isDisplayed, subCatagorySid FROM WinningAttributesMaster;

DELIMITER //

-- Registers a mass-mail recipient under a new 8-character sid (used in the mail's links).
CREATE OR REPLACE PROCEDURE insertUserInformation(IN usertype VARCHAR(8), IN username VARCHAR(50), IN usertemplate VARCHAR(200),
  IN useremail VARCHAR(100), IN usertelephone VARCHAR(30), OUT usersid CHAR(8))
BEGIN
  SET usersid = LEFT(MD5(CONCAT(UUID(), RAND())), 8);
  INSERT INTO MassMailUsers (sid, usertype, name, emailAddress, phoneNumber, template)
  VALUES (usersid, usertype, username, useremail, IFNULL(usertelephone, ''), usertemplate);
END //

-- One page of a table: the fields, condition and order given (T-SQL [names] allowed).
CREATE OR REPLACE PROCEDURE SelectCustomer(IN tbName VARCHAR(100), IN tbFields TEXT, IN OrderField VARCHAR(100), IN PageSize INT,
  IN PageIndex INT, IN OrderType BOOLEAN, IN strWhere VARCHAR(500), OUT Total INT)
BEGIN
  SET @w = REPLACE(REPLACE(strWhere, '[', '`'), ']', '`');
  SET @sql = CONCAT('SELECT COUNT(*) INTO @total FROM `', tbName, '` WHERE ', @w);
  PREPARE s FROM @sql; EXECUTE s; DEALLOCATE PREPARE s;
  SET Total = @total;
  SET @sql = CONCAT('SELECT ', REPLACE(REPLACE(tbFields, '[', '`'), ']', '`'), ' FROM `', tbName, '` WHERE ', @w,
    ' ORDER BY `', OrderField, '`', IF(OrderType, ' DESC', ' ASC'), ' LIMIT ', PageSize, ' OFFSET ', (PageIndex - 1) * PageSize);
  PREPARE s FROM @sql; EXECUTE s; DEALLOCATE PREPARE s;
END //

CREATE OR REPLACE PROCEDURE SetStatusNA(IN userid VARCHAR(8))
BEGIN
  UPDATE MassMailUsers SET status = 3 WHERE sid = userid;
END //

-- Clicks and registrations a day: Chinese and English clicks and registrations of mails 1-3
-- (mail 2 has no registrations), then each mail's total. "0" = any source, no date bound.
CREATE OR REPLACE PROCEDURE spS_MassMailList(IN heardFrom VARCHAR(50), IN dateFrom VARCHAR(20), IN dateTo VARCHAR(20))
BEGIN
  SELECT DATE_FORMAT(t.trackDate, '%Y-%m-%d') AS trackDate,
    SUM(t.email = 1 AND NOT t.registered AND t.lingo = 'Chinese') AS e1ClickChn, SUM(t.email = 1 AND NOT t.registered AND t.lingo = 'English') AS e1ClickEng,
    SUM(t.email = 1 AND t.registered AND t.lingo = 'Chinese') AS e1RegChn, SUM(t.email = 1 AND t.registered AND t.lingo = 'English') AS e1RegEng,
    SUM(t.email = 2 AND NOT t.registered AND t.lingo = 'Chinese') AS e2ClickChn, SUM(t.email = 2 AND NOT t.registered AND t.lingo = 'English') AS e2ClickEng,
    SUM(t.email = 3 AND NOT t.registered AND t.lingo = 'Chinese') AS e3ClickChn, SUM(t.email = 3 AND NOT t.registered AND t.lingo = 'English') AS e3ClickEng,
    SUM(t.email = 3 AND t.registered AND t.lingo = 'Chinese') AS e3RegChn, SUM(t.email = 3 AND t.registered AND t.lingo = 'English') AS e3RegEng,
    SUM(t.email = 1) AS e1Total, SUM(t.email = 2) AS e2Total, SUM(t.email = 3) AS e3Total
  FROM MassMailTracking t
  WHERE (heardFrom = '0' OR t.heardFrom = heardFrom)
    AND (dateFrom = '0' OR t.trackDate >= STR_TO_DATE(dateFrom, '%Y-%c-%d'))
    AND (dateTo = '0' OR t.trackDate < STR_TO_DATE(dateTo, '%Y-%c-%d'))
  GROUP BY t.trackDate ORDER BY t.trackDate;
END //

-- Sign-ins between two dates (MM/dd/yyyy, both days included; '' = open).
CREATE OR REPLACE PROCEDURE spS_LoginAudit(IN fromDate VARCHAR(20), IN toDate VARCHAR(20))
BEGIN
  SELECT a.Sid, a.LoggedInSid, a.EmailAddress, a.UserType, a.loginSuccess, a.isAdmin, a.loggedDate
  FROM LoginAudit a
  WHERE (fromDate = '' OR a.loggedDate >= STR_TO_DATE(fromDate, '%m/%d/%Y'))
    AND (toDate = '' OR a.loggedDate < STR_TO_DATE(toDate, '%m/%d/%Y') + INTERVAL 1 DAY);
END //

CREATE OR REPLACE PROCEDURE spS_NoiseWords()
BEGIN
  SELECT sid, description FROM NoiseWords ORDER BY description;
END //

CREATE OR REPLACE PROCEDURE spS_NoiseWord(IN sid INT)
BEGIN
  SELECT w.sid, w.description FROM NoiseWords w WHERE w.sid = sid;
END //

-- Adds a word; sid 0 when it is empty or already there.
CREATE OR REPLACE PROCEDURE spI_NoiseWord(IN description VARCHAR(100), OUT sid INT)
BEGIN
  SET sid = 0;
  IF description <> '' AND NOT EXISTS (SELECT 1 FROM NoiseWords w WHERE w.description = description) THEN
    INSERT INTO NoiseWords (description) VALUES (description);
    SET sid = LAST_INSERT_ID();
  END IF;
END //

CREATE OR REPLACE PROCEDURE spU_NoiseWord(IN sid INT, IN description VARCHAR(100))
BEGIN
  UPDATE NoiseWords w SET w.description = description WHERE w.sid = sid AND description <> '';
END //

CREATE OR REPLACE PROCEDURE spD_NoiseWord(IN sid INT)
BEGIN
  DELETE FROM NoiseWords WHERE NoiseWords.sid = sid;
END //

-- The entries of a matrix look-up list.
CREATE OR REPLACE PROCEDURE spS_MatrixLookup(IN lookup VARCHAR(30))
BEGIN
  IF lookup = 'ManagementFunction' THEN SELECT sid, description FROM ManagementFunction ORDER BY description;
  ELSEIF lookup = 'LevelOfPosition' THEN SELECT sid, description FROM LevelOfPosition ORDER BY description;
  ELSEIF lookup = 'BusinessFunction' THEN SELECT sid, description FROM BusinessFunction ORDER BY description;
  ELSE SELECT sid, description FROM Industry ORDER BY description;
  END IF;
END //

-- Data sets lacking entries of each kind asked for: none at all, or (activeOnly) none active.
CREATE OR REPLACE PROCEDURE spS_MatrixCombo(IN activeOnly BOOLEAN, IN goals BOOLEAN, IN responsibilities BOOLEAN, IN winningAttributes BOOLEAN)
BEGIN
  SELECT k.grwkind, d.sid, d.description, m.description AS managementFunction, l.description AS levelOfPosition,
    b.description AS businessFunction, i.description AS industry
  FROM MatrixDataSet d
  JOIN (SELECT 'Goals' AS grwkind, goals AS wanted UNION ALL SELECT 'Responsibilities', responsibilities
        UNION ALL SELECT 'Winning Attributes', winningAttributes) k ON k.wanted
  LEFT JOIN ManagementFunction m ON m.sid = d.managementFunctionSid
  LEFT JOIN LevelOfPosition l ON l.sid = d.levelOfPositionSid
  LEFT JOIN BusinessFunction b ON b.sid = d.businessFunctionSid
  LEFT JOIN Industry i ON i.sid = d.industrySid
  WHERE NOT EXISTS (SELECT 1 FROM MatrixDataSetJALROFEN j WHERE j.matrixDataSetSid = d.sid AND j.JALROFENKind = k.grwkind
    AND (j.isActive OR NOT activeOnly))
  ORDER BY k.grwkind, d.sid;
END //

-- The data set of a management function and level (by name) in an industry, unless another
-- admin holds its lock.
CREATE OR REPLACE PROCEDURE spS_MatrixDataSetSid(IN managementFunction VARCHAR(100), IN levelOfPosition VARCHAR(100), IN adminSid INT, IN industrySid INT)
BEGIN
  SELECT d.sid FROM MatrixDataSet d
  JOIN ManagementFunction m ON m.sid = d.managementFunctionSid AND m.description = managementFunction
  JOIN LevelOfPosition l ON l.sid = d.levelOfPositionSid AND l.description = levelOfPosition
  WHERE d.industrySid = industrySid AND (d.lockedBy IS NULL OR d.lockedBy = adminSid)
  ORDER BY d.businessFunctionSid, d.sid LIMIT 1;
END //

CREATE OR REPLACE PROCEDURE spI_LinkMatrixDataSetJALROFEN(IN description VARCHAR(100), IN matrixDataSetSid INT, IN JALROFENSid INT,
  IN JALROFENKind VARCHAR(50), IN enteredBy INT, IN updatedBy INT, IN isActive BOOLEAN)
BEGIN
  INSERT INTO MatrixDataSetJALROFEN (description, matrixDataSetSid, JALROFENSid, JALROFENKind, enteredBy, updatedBy, isActive)
  SELECT description, matrixDataSetSid, JALROFENSid, JALROFENKind, enteredBy, updatedBy, isActive FROM DUAL
  WHERE NOT EXISTS (SELECT 1 FROM MatrixDataSetJALROFEN j
    WHERE j.matrixDataSetSid = matrixDataSetSid AND j.JALROFENSid = JALROFENSid AND j.JALROFENKind = JALROFENKind);
END //

-- A data set's combination, unless another admin holds its lock.
CREATE OR REPLACE PROCEDURE spS_MatrixDetail(IN matrixDataSetSid INT, IN lockedBy INT)
BEGIN
  SELECT d.managementFunctionSid, d.levelOfPositionSid, d.businessFunctionSid, d.industrySid FROM MatrixDataSet d
  WHERE d.sid = matrixDataSetSid AND (d.lockedBy IS NULL OR d.lockedBy = lockedBy);
END //

-- Every master goal, responsibility and winning attribute.
CREATE OR REPLACE PROCEDURE spS_GWR()
BEGIN
  SELECT sid, 0 AS matrixDataSetSid, kind, description, isDisplayed, subCategorySid FROM MasterGWR;
END //

-- The entries linked to the data set of a combination; with exclusiveLock it is locked for
-- createdBy first, and nothing is given while another admin holds the lock.
CREATE OR REPLACE PROCEDURE spS_AllGWRBy(IN exclusiveLock BOOLEAN, IN managementFunctionSid INT, IN levelOfPositionSid INT,
  IN businessFunctionSid INT, IN industrySid INT, IN createdBy INT, OUT message VARCHAR(200))
BEGIN
  DECLARE dataSet INT;
  DECLARE holder INT;
  SELECT d.sid, d.lockedBy INTO dataSet, holder FROM MatrixDataSet d
  WHERE d.managementFunctionSid = managementFunctionSid AND d.levelOfPositionSid = levelOfPositionSid
    AND d.businessFunctionSid = businessFunctionSid AND d.industrySid = industrySid LIMIT 1;
  SET message = '';
  IF dataSet IS NULL THEN
    SET message = 'There is no data set for this combination.';
  ELSEIF holder IS NOT NULL AND holder <> createdBy THEN
    SET message = CONCAT('The data set is locked by ', IFNULL((SELECT emailAddress FROM CompanyUsers WHERE companyUserSid = holder), holder), '.');
    SET dataSet = NULL;
  ELSEIF exclusiveLock THEN
    UPDATE MatrixDataSet SET lockedBy = createdBy WHERE sid = dataSet;
  END IF;
  SELECT g.sid, j.matrixDataSetSid, j.JALROFENKind AS kind, g.description, g.isDisplayed, g.subCategorySid
  FROM MatrixDataSetJALROFEN j
  JOIN MasterGWR g ON g.sid = j.JALROFENSid AND g.kind = j.JALROFENKind
  WHERE j.matrixDataSetSid = dataSet AND j.isActive
  ORDER BY j.JALROFENKind, g.sid;
END //

DELIMITER ;
