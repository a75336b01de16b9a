-- Job matrix: the look-up lists of a matrix combination (management function, level of position,
-- business function, industry), its data sets and the master goals, responsibilities and winning
-- attributes (04-jobtitles.sql) linked to them, staged and free-form entries, matrix job titles,
-- the per-industry keyword tables and the data sets' Excel-upload locks.

CREATE TABLE IF NOT EXISTS ManagementFunction (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);
CREATE TABLE IF NOT EXISTS LevelOfPosition (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);
CREATE TABLE IF NOT EXISTS BusinessFunction (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);
CREATE TABLE IF NOT EXISTS Industry (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);

-- Combinations for which no data set may exist.
CREATE TABLE NonApplicableMatrixCombinations (
  managementFunctionSid INT NOT NULL, levelOfPositionSid INT NOT NULL,
  businessFunctionSid INT NOT NULL DEFAULT 0, industrySid INT NOT NULL DEFAULT 0
);

CREATE TABLE MatrixDataSet (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(255) NULL, classification VARCHAR(255) NULL,
  managementFunctionSid INT NOT NULL DEFAULT 0, businessFunctionSid INT NOT NULL DEFAULT 0,
  levelOfPositionSid INT NOT NULL DEFAULT 0, industrySid INT NOT NULL DEFAULT 0,
  isActive BOOLEAN NOT NULL DEFAULT 1, enteredBy INT NULL, updatedBy INT NULL,
  createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- The master entries (04-jobtitles.sql) get the columns of the matrix's XML export.
ALTER TABLE PositionAchievementsMaster ADD COLUMN IF NOT EXISTS subCategorySid INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isActive BOOLEAN NOT NULL DEFAULT 1, ADD COLUMN IF NOT EXISTS isTemp BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS createdBy INT NULL, ADD COLUMN IF NOT EXISTS createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  ADD COLUMN IF NOT EXISTS updatedBy INT NULL, ADD COLUMN IF NOT EXISTS updatedDate DATETIME NULL;
ALTER TABLE PositionResponsibilitiesMaster ADD COLUMN IF NOT EXISTS subCategorySid INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isActive BOOLEAN NOT NULL DEFAULT 1, ADD COLUMN IF NOT EXISTS isTemp BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS createdBy INT NULL, ADD COLUMN IF NOT EXISTS createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  ADD COLUMN IF NOT EXISTS updatedBy INT NULL, ADD COLUMN IF NOT EXISTS updatedDate DATETIME NULL;
ALTER TABLE WinningAttributesMaster
  ADD COLUMN IF NOT EXISTS isActive BOOLEAN NOT NULL DEFAULT 1, ADD COLUMN IF NOT EXISTS isTemp BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS createdBy INT NULL, ADD COLUMN IF NOT EXISTS createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  ADD COLUMN IF NOT EXISTS updatedBy INT NULL, ADD COLUMN IF NOT EXISTS updatedDate DATETIME NULL;

-- The goals, responsibilities and winning attributes of a data set.
CREATE TABLE MatrixDataSetJALROFEN (
  sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL DEFAULT '',
  matrixDataSetSid INT NOT NULL, JALROFENSid INT NOT NULL, JALROFENKind VARCHAR(50) NOT NULL,
  enteredBy INT NULL, updatedBy INT NULL, isActive BOOLEAN NOT NULL DEFAULT 1, showInSpecial BOOLEAN NOT NULL DEFAULT 0,
  createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP, updatedDate DATETIME NULL, hasExported BOOLEAN NOT NULL DEFAULT 0
);

-- Entries an admin stages for one data set before comparing them with the masters.
CREATE TABLE TempJALROFEN (
  sid INT AUTO_INCREMENT PRIMARY KEY, matrixDataSetSid INT NOT NULL DEFAULT 0, kind VARCHAR(50) NOT NULL,
  matrixType VARCHAR(20) NOT NULL DEFAULT 'Common', description VARCHAR(4000) NOT NULL,
  isDisplayed BOOLEAN NOT NULL DEFAULT 1, subCategorySid INT NOT NULL DEFAULT 0,
  createdBy INT NULL, createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Entries users typed in free form (type Goal, Resp, Watr or Char), with a suggested data set.
CREATE TABLE FreeFormJALROFEN (
  sid INT AUTO_INCREMENT PRIMARY KEY, type VARCHAR(4) NOT NULL, description VARCHAR(4000) NOT NULL,
  subCategorySid INT NOT NULL DEFAULT 0, matrixDataSetSid INT NULL, createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

-- Matrix job titles and their management function and level.
CREATE TABLE JobTitleMatrix (sid INT AUTO_INCREMENT PRIMARY KEY, name VARCHAR(200) NOT NULL);
CREATE TABLE JobTitleMapJobFunction (
  sid INT AUTO_INCREMENT PRIMARY KEY, jobTitleSid INT NOT NULL, jobFunctionSid INT NOT NULL, levelSid INT NOT NULL
);

-- Keyword data: industries (Indicator 'I') and functions ('F'), and per-industry word tables.
CREATE TABLE Category (Category_No VARCHAR(10) PRIMARY KEY, category_name VARCHAR(500) NOT NULL, Indicator CHAR(1) NOT NULL);

-- The admin (company user sid) holding a data set's Excel-upload lock.
ALTER TABLE MatrixDataSet ADD COLUMN IF NOT EXISTS lockedBy INT NULL;

INSERT IGNORE INTO ManagementFunction (sid, description) VALUES
  (1, 'Finance'), (2, 'Sales and Marketing'), (3, 'Operations'), (4, 'Human Resources'), (5, 'Information Technology');
INSERT IGNORE INTO LevelOfPosition (sid, description) VALUES (1, 'Support'), (2, 'Managerial');
INSERT IGNORE INTO BusinessFunction (sid, description) VALUES (1, 'Services'), (2, 'Manufacturing'), (3, 'Services & Manufacturing');
INSERT IGNORE INTO Industry (sid, description) VALUES (1, 'Banking'), (2, 'Manufacturing'), (3, 'Retail'), (4, 'Software');
INSERT INTO Category (Category_No, category_name, Indicator) VALUES
  ('10', 'Banking', 'I'), ('11', 'Manufacturing', 'I'), ('12', 'Retail', 'I'), ('13', 'Software', 'I'),
  ('01', 'Finance', 'F'), ('02', 'Sales and Marketing', 'F'), ('03', 'Operations', 'F'), ('04', 'Human Resources', 'F'),
  ('05', 'Information Technology', 'F');

DELIMITER //

-- The per-industry keyword tables of every industry in Category.
CREATE PROCEDURE CreateKeywordTables()
BEGIN
  DECLARE done INT DEFAULT 0;
  DECLARE no VARCHAR(10);
  DECLARE c CURSOR FOR SELECT Category_No FROM Category WHERE Indicator = 'I';
  DECLARE CONTINUE HANDLER FOR NOT FOUND SET done = 1;
  OPEN c;
  l: LOOP
    FETCH c INTO no;
    IF done THEN LEAVE l; END IF;
    EXECUTE IMMEDIATE CONCAT('CREATE TABLE `', no, '_SPECIAL_WORD` (word_name VARCHAR(200), functionNo VARCHAR(10))');
    EXECUTE IMMEDIATE CONCAT('CREATE TABLE `', no, '_LINE_LIBRARY` (line_id INT, line_string VARCHAR(4000))');
    EXECUTE IMMEDIATE CONCAT('CREATE TABLE `', no, '_LINE_POINT` (line_id INT, Doc_Set_No VARCHAR(30))');
    EXECUTE IMMEDIATE CONCAT('CREATE TABLE `', no, '_ABBREVIATION_WORD` (word_name VARCHAR(200))');
    EXECUTE IMMEDIATE CONCAT('CREATE TABLE `', no, '_KEEP_WORDS` (word_name VARCHAR(200))');
  END LOOP;
  CLOSE c;
END //

-- -1 when the combination is not applicable, else its data set (0 when there is none).
CREATE OR REPLACE PROCEDURE spS_NonApplicableMatrixCombinations(IN managementFunctionSid INT, IN levelSid INT,
  IN businessFunctionSid INT, IN industrySid INT, OUT sid INT)
BEGIN
  IF EXISTS (SELECT 1 FROM NonApplicableMatrixCombinations n WHERE n.managementFunctionSid = managementFunctionSid
      AND n.levelOfPositionSid = levelSid AND n.businessFunctionSid = businessFunctionSid AND n.industrySid = industrySid) THEN
    SET sid = -1;
  ELSE
    SET sid = IFNULL((SELECT MIN(d.sid) FROM MatrixDataSet d WHERE d.managementFunctionSid = managementFunctionSid
      AND d.levelOfPositionSid = levelSid AND d.businessFunctionSid = businessFunctionSid AND d.industrySid = industrySid), 0);
  END IF;
END //

-- One data set (sid > 0), or those of a combination: its common set and, given a business
-- function and an industry, its special set.
CREATE OR REPLACE PROCEDURE spS_MatrixDataSet(IN sid INT, IN managementFunctionSid INT, IN businessFunctionSid INT,
  IN levelOfPositionSid INT, IN industrySid INT)
BEGIN
  SELECT d.sid, d.description, d.classification, m.description AS managementFunction, l.description AS levelOfPosition,
    IFNULL(b.description, '') AS businessFunction, IFNULL(i.description, '') AS industry, d.isActive, d.createdDate
  FROM MatrixDataSet d
  LEFT JOIN ManagementFunction m ON m.sid = d.managementFunctionSid
  LEFT JOIN LevelOfPosition l ON l.sid = d.levelOfPositionSid
  LEFT JOIN BusinessFunction b ON b.sid = d.businessFunctionSid
  LEFT JOIN Industry i ON i.sid = d.industrySid
  WHERE (sid > 0 AND d.sid = sid)
    OR (sid = 0 AND (managementFunctionSid = 0 OR d.managementFunctionSid = managementFunctionSid)
      AND (levelOfPositionSid = 0 OR d.levelOfPositionSid = levelOfPositionSid)
      AND (managementFunctionSid = 0 OR (d.businessFunctionSid = 0 AND d.industrySid = 0)
        OR (d.businessFunctionSid = businessFunctionSid AND d.industrySid = industrySid)))
  ORDER BY d.sid;
END //

-- The data sets a master entry is linked to.
CREATE OR REPLACE PROCEDURE spS_MatrixListByGRWID(IN grwId INT, IN kind VARCHAR(50))
BEGIN
  SELECT d.sid, d.description, d.classification, m.description AS managementFunction, l.description AS levelOfPosition,
    IFNULL(b.description, '') AS businessFunction, IFNULL(i.description, '') AS industry, d.isActive, d.createdDate
  FROM MatrixDataSet d JOIN MatrixDataSetJALROFEN j ON j.matrixDataSetSid = d.sid AND j.JALROFENSid = grwId AND j.JALROFENKind = kind
  LEFT JOIN ManagementFunction m ON m.sid = d.managementFunctionSid
  LEFT JOIN LevelOfPosition l ON l.sid = d.levelOfPositionSid
  LEFT JOIN BusinessFunction b ON b.sid = d.businessFunctionSid
  LEFT JOIN Industry i ON i.sid = d.industrySid
  ORDER BY d.sid;
END //

CREATE OR REPLACE PROCEDURE spI_MatrixDataSet(IN description VARCHAR(255), IN classification VARCHAR(255),
  IN managementFunctionSid INT, IN businessFunctionSid INT, IN levelOfPositionSid INT, IN industrySid INT,
  IN isActive BOOLEAN, IN enteredBy INT, IN updatedBy INT, OUT newSid INT)
BEGIN
  INSERT INTO MatrixDataSet (description, classification, managementFunctionSid, businessFunctionSid, levelOfPositionSid,
    industrySid, isActive, enteredBy, updatedBy)
  VALUES (description, classification, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid,
    isActive, enteredBy, updatedBy);
  SET newSid = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE spU_MatrixDataSet(IN sid INT, IN description VARCHAR(255), IN classification VARCHAR(255),
  IN managementFunctionSid INT, IN businessFunctionSid INT, IN levelOfPositionSid INT, IN industrySid INT,
  IN isActive BOOLEAN, IN enteredBy INT, IN updatedBy INT, OUT newSid INT)
BEGIN
  UPDATE MatrixDataSet d SET d.description = description, d.classification = classification,
    d.managementFunctionSid = managementFunctionSid, d.businessFunctionSid = businessFunctionSid,
    d.levelOfPositionSid = levelOfPositionSid, d.industrySid = industrySid, d.isActive = isActive, d.updatedBy = updatedBy
  WHERE d.sid = sid;
  SET newSid = sid;
END //

CREATE OR REPLACE PROCEDURE spU_MatrixDataSetJALROFEN(IN sid INT, IN description VARCHAR(100), IN matrixDataSetSid INT,
  IN JALROFENSid INT, IN JALROFENKind VARCHAR(50), IN enteredBy INT, IN updatedBy INT, IN isActive BOOLEAN)
BEGIN
  UPDATE MatrixDataSetJALROFEN j SET j.description = IFNULL(description, ''), j.matrixDataSetSid = matrixDataSetSid,
    j.JALROFENSid = JALROFENSid, j.JALROFENKind = JALROFENKind, j.updatedBy = updatedBy, j.isActive = isActive,
    j.updatedDate = NOW()
  WHERE j.sid = sid;
END //

CREATE OR REPLACE PROCEDURE spD_MatrixDataSetJALROFEN(IN matrixDataSetSid INT, IN JALROFENSid INT, IN JALROFENKind VARCHAR(50))
BEGIN
  DELETE FROM MatrixDataSetJALROFEN WHERE MatrixDataSetJALROFEN.matrixDataSetSid = matrixDataSetSid
    AND MatrixDataSetJALROFEN.JALROFENSid = JALROFENSid AND MatrixDataSetJALROFEN.JALROFENKind = JALROFENKind;
END //

-- Master entries of a kind (0 = all kinds) that are not linked to the data set (0 = all entries).
CREATE OR REPLACE PROCEDURE spS_JALROFENMaster(IN kindCode INT, IN matrixDataSetSid INT)
BEGIN
  SELECT * FROM (
    SELECT 1 AS kindCode, g.sid, g.Achievement AS name, g.isDisplayed, 0 AS categorySid, 'Goals' AS kind FROM PositionAchievementsMaster g
    UNION ALL SELECT 2, r.sid, r.Description, r.isDisplayed, 0, 'Responsibilities' FROM PositionResponsibilitiesMaster r
    UNION ALL SELECT 3, w.sid, w.description, w.isDisplayed, w.subCatagorySid, 'Winning Attributes' FROM WinningAttributesMaster w
  ) m
  WHERE (kindCode = 0 OR m.kindCode = kindCode)
    AND NOT EXISTS (SELECT 1 FROM MatrixDataSetJALROFEN j WHERE j.matrixDataSetSid = matrixDataSetSid
      AND j.JALROFENSid = m.sid AND j.JALROFENKind = m.kind)
  ORDER BY m.kindCode, m.sid DESC;
END //

-- Inserts a master entry (sid 0) or updates it, by kind, through the procedures of 04-jobtitles.sql.
CREATE OR REPLACE PROCEDURE spI_JALROFENMaster(IN kindCode INT, IN sid INT, IN name VARCHAR(4000), IN isDisplayed BOOLEAN,
  IN categorySid INT, IN positionNameSid INT, IN adminSid INT, OUT newSid INT)
BEGIN
  IF kindCode = 1 THEN CALL spU_PositionAchievementsMaster(sid, positionNameSid, name, isDisplayed, newSid);
  ELSEIF kindCode = 2 THEN CALL spU_PositionResponsibilitiesMaster(sid, positionNameSid, name, isDisplayed, newSid);
  ELSE CALL spU_WinningAttributesMaster(sid, positionNameSid, name, categorySid, isDisplayed, newSid);
  END IF;
END //

-- Master entries of a kind sharing a root word (rootWords: comma-separated), and whether each
-- is linked to the data set.
CREATE OR REPLACE PROCEDURE spS_ComparedMasters(IN kindCode INT, IN rootWords VARCHAR(4000), IN matrixDataSetSid INT)
BEGIN
  SELECT DISTINCT m.sid, m.name AS description,
    IF(EXISTS (SELECT 1 FROM MatrixDataSetJALROFEN j WHERE j.matrixDataSetSid = matrixDataSetSid AND j.JALROFENSid = m.sid
      AND j.JALROFENKind = ELT(kindCode, 'Goals', 'Responsibilities', 'Winning Attributes')), 'yes', 'no') AS mapped
  FROM (
    SELECT 1 AS kindCode, g.sid, g.Achievement AS name, x.EnglishWordStemSid FROM PositionAchievementsMaster g JOIN GoalsMapEnglishWords x ON x.GoalSid = g.sid
    UNION ALL SELECT 2, r.sid, r.Description, x.EnglishWordStemSid FROM PositionResponsibilitiesMaster r JOIN ResponsibilitiesMapEnglishWords x ON x.ResponsibilitySid = r.sid
    UNION ALL SELECT 3, w.sid, w.description, x.EnglishWordStemSid FROM WinningAttributesMaster w JOIN WinningAttributesMapEnglishWords x ON x.WinningAttributeSid = w.sid
    UNION ALL SELECT 4, c.sid, c.description, x.EnglishWordStemSid FROM CharactersMaster c JOIN CharactersMapEnglishWords x ON x.CharacterSid = c.sid
  ) m JOIN EnglishWordStems s ON s.Sid = m.EnglishWordStemSid
  WHERE m.kindCode = kindCode AND FIND_IN_SET(s.Stem, rootWords) > 0
  ORDER BY m.sid;
END //

-- Matrix job titles.
CREATE OR REPLACE PROCEDURE spS_JobTitleList(IN likePattern VARCHAR(200))
BEGIN
  SELECT sid, name FROM JobTitleMatrix WHERE likePattern = '' OR name LIKE likePattern ORDER BY name;
END //

CREATE OR REPLACE PROCEDURE spI_JobTitle(IN name VARCHAR(200), OUT newSid INT)
BEGIN
  IF EXISTS (SELECT 1 FROM JobTitleMatrix t WHERE t.name = TRIM(name)) THEN
    SET newSid = 0;
  ELSE
    INSERT INTO JobTitleMatrix (name) VALUES (TRIM(name));
    SET newSid = LAST_INSERT_ID();
  END IF;
END //

CREATE OR REPLACE PROCEDURE spU_JobTitle(IN sid INT, IN name VARCHAR(200), OUT result INT)
BEGIN
  SET result = (SELECT COUNT(*) FROM JobTitleMatrix t WHERE t.name = TRIM(name) AND t.sid <> sid);
  IF result = 0 THEN UPDATE JobTitleMatrix t SET t.name = TRIM(name) WHERE t.sid = sid; END IF;
END //

CREATE OR REPLACE PROCEDURE spD_JobTitle(IN sid INT)
BEGIN
  DELETE FROM JobTitleMapJobFunction WHERE jobTitleSid = sid;
  DELETE FROM JobTitleMatrix WHERE JobTitleMatrix.sid = sid;
END //

CREATE OR REPLACE PROCEDURE spI_JobTitleMapJobFunction(IN jobTitleSid INT, IN jobFunctionSid INT, IN levelSid INT, OUT result INT)
BEGIN
  SET result = (SELECT COUNT(*) FROM JobTitleMapJobFunction m WHERE m.jobTitleSid = jobTitleSid
    AND m.jobFunctionSid = jobFunctionSid AND m.levelSid = levelSid);
  IF result = 0 THEN
    INSERT INTO JobTitleMapJobFunction (jobTitleSid, jobFunctionSid, levelSid) VALUES (jobTitleSid, jobFunctionSid, levelSid);
  END IF;
END //

CREATE OR REPLACE PROCEDURE spS_JobTitleMapJobFunction(IN likePattern VARCHAR(200), IN orderBy VARCHAR(50))
BEGIN
  SELECT m.sid, t.name AS JobTitleName, m.jobTitleSid, m.jobFunctionSid, f.description AS JobFunction,
    m.levelSid, l.description AS LevelOfPosition
  FROM JobTitleMapJobFunction m JOIN JobTitleMatrix t ON t.sid = m.jobTitleSid
  LEFT JOIN ManagementFunction f ON f.sid = m.jobFunctionSid
  LEFT JOIN LevelOfPosition l ON l.sid = m.levelSid
  WHERE likePattern = '' OR t.name LIKE likePattern
  ORDER BY CASE orderBy WHEN 'JobTitleName' THEN t.name ELSE m.sid END, m.sid;
END //

CREATE OR REPLACE PROCEDURE spU_JobTitleMapJobFunction(IN sid INT, IN jobTitleSid INT, IN jobFunctionSid INT, IN levelSid INT, OUT result INT)
BEGIN
  SET result = (SELECT COUNT(*) FROM JobTitleMapJobFunction m WHERE m.sid <> sid AND m.jobTitleSid = jobTitleSid
    AND m.jobFunctionSid = jobFunctionSid AND m.levelSid = levelSid);
  IF result = 0 THEN
    UPDATE JobTitleMapJobFunction m SET m.jobTitleSid = jobTitleSid, m.jobFunctionSid = jobFunctionSid, m.levelSid = levelSid
    WHERE m.sid = sid;
  END IF;
END //

CREATE OR REPLACE PROCEDURE spD_JobTitleMapJobFunction(IN sid INT)
BEGIN
  DELETE FROM JobTitleMapJobFunction WHERE JobTitleMapJobFunction.sid = sid;
END //

-- The names of a combination and its common and special data sets.
CREATE OR REPLACE PROCEDURE spS_TempMatrixDetails(IN managementFunctionSid INT, IN levelSid INT, IN businessFunctionSid INT, IN industrySid INT)
BEGIN
  SELECT IFNULL((SELECT description FROM ManagementFunction WHERE sid = managementFunctionSid), '') AS managementFunction,
    IFNULL((SELECT description FROM LevelOfPosition WHERE sid = levelSid), '') AS levelOfPosition,
    IFNULL((SELECT description FROM BusinessFunction WHERE sid = businessFunctionSid), '') AS businessFunction,
    IFNULL((SELECT description FROM Industry WHERE sid = industrySid), '') AS industry,
    IFNULL((SELECT MIN(d.sid) FROM MatrixDataSet d WHERE d.managementFunctionSid = managementFunctionSid
      AND d.levelOfPositionSid = levelSid AND d.businessFunctionSid = 0 AND d.industrySid = 0), 0) AS commonMatrixId,
    IF(businessFunctionSid > 0 AND industrySid > 0, IFNULL((SELECT MIN(d.sid) FROM MatrixDataSet d
      WHERE d.managementFunctionSid = managementFunctionSid AND d.levelOfPositionSid = levelSid
      AND d.businessFunctionSid = businessFunctionSid AND d.industrySid = industrySid), 0), 0) AS specialMatrixId;
END //

CREATE OR REPLACE PROCEDURE spS_MatrixDetails(IN matrixSid INT)
BEGIN
  SELECT managementFunctionSid, levelOfPositionSid, businessFunctionSid, industrySid FROM MatrixDataSet WHERE sid = matrixSid;
END //

-- Staged entries.
CREATE OR REPLACE PROCEDURE spS_TempJALROFEN(IN matrixDataSetSid INT, IN userId INT, IN sids VARCHAR(4000))
BEGIN
  SELECT t.sid, t.matrixDataSetSid, t.kind, t.matrixType, t.description, t.isDisplayed, t.subCategorySid, t.createdBy, t.createdDate
  FROM TempJALROFEN t
  WHERE (sids IS NULL AND t.matrixDataSetSid = matrixDataSetSid AND t.createdBy = userId) OR FIND_IN_SET(t.sid, sids) > 0
  ORDER BY t.sid;
END //

CREATE OR REPLACE PROCEDURE spI_TempJALROFEN(IN matrixDataSetSid INT, IN kind VARCHAR(50), IN matrixType VARCHAR(20),
  IN description VARCHAR(4000), IN isDisplayed BOOLEAN, IN subCategorySid INT, IN createdBy INT)
BEGIN
  INSERT INTO TempJALROFEN (matrixDataSetSid, kind, matrixType, description, isDisplayed, subCategorySid, createdBy)
  VALUES (matrixDataSetSid, kind, matrixType, description, isDisplayed, subCategorySid, createdBy);
END //

-- Takes the staged entry sid, or (sid NULL) every entry of the data set, off the stage.
CREATE OR REPLACE PROCEDURE spD_TempJALROFEN(IN sid INT, IN matrixDataSetSid INT)
BEGIN
  DELETE FROM TempJALROFEN WHERE TempJALROFEN.sid = sid OR TempJALROFEN.matrixDataSetSid = matrixDataSetSid;
END //

-- Makes a staged entry a master entry and removes it from the stage.
CREATE OR REPLACE PROCEDURE spI_ConvertTempToMaster(IN tempSid INT, IN adminSid INT, OUT newSid INT, OUT kindCode INT)
BEGIN
  DECLARE k VARCHAR(50);
  DECLARE d VARCHAR(4000);
  DECLARE shown BOOLEAN;
  DECLARE category INT;
  SELECT kind, description, isDisplayed, subCategorySid INTO k, d, shown, category FROM TempJALROFEN WHERE sid = tempSid;
  SET kindCode = FIELD(k, 'Goals', 'Responsibilities', 'Winning Attributes');
  CALL spI_JALROFENMaster(kindCode, 0, d, shown, category, 0, adminSid, newSid);
  DELETE FROM TempJALROFEN WHERE sid = tempSid;
END //

-- The entries linked to the data sets of a combination; filter 1 goals, 2 responsibilities,
-- 3 winning attributes, else all. matrixJALROFENSid > 0 picks one link.
CREATE OR REPLACE PROCEDURE spS_MatrixJALROFEN(IN managementFunctionSid INT, IN levelSid INT, IN businessFunctionSid INT,
  IN industrySid INT, IN filterIndex INT, IN matrixJALROFENSid INT)
BEGIN
  SELECT j.sid AS matrixJALROFENSid, j.matrixDataSetSid, j.JALROFENSid AS sid, j.JALROFENKind AS kind,
    IF(d.businessFunctionSid > 0 AND d.industrySid > 0, 'Special', 'Common') AS matrixType,
    m.name AS description, j.isActive, m.isDisplayed, j.showInSpecial, m.categorySid AS subCategorySid,
    IFNULL(CONCAT(c.firstName, ' ', c.lastName), '') AS createdByName, j.createdDate,
    IFNULL(CONCAT(u.firstName, ' ', u.lastName), '') AS updatedByName, j.updatedDate
  FROM MatrixDataSetJALROFEN j JOIN MatrixDataSet d ON d.sid = j.matrixDataSetSid
  JOIN (
    SELECT 'Goals' AS kind, sid, Achievement AS name, isDisplayed, 0 AS categorySid FROM PositionAchievementsMaster
    UNION ALL SELECT 'Responsibilities', sid, Description, isDisplayed, 0 FROM PositionResponsibilitiesMaster
    UNION ALL SELECT 'Winning Attributes', sid, description, isDisplayed, subCatagorySid FROM WinningAttributesMaster
  ) m ON m.kind = j.JALROFENKind AND m.sid = j.JALROFENSid
  LEFT JOIN CompanyUsers c ON c.companyUserSid = j.enteredBy
  LEFT JOIN CompanyUsers u ON u.companyUserSid = j.updatedBy
  WHERE (matrixJALROFENSid > 0 AND j.sid = matrixJALROFENSid)
    OR (matrixJALROFENSid = 0 AND d.managementFunctionSid = managementFunctionSid AND d.levelOfPositionSid = levelSid
      AND ((d.businessFunctionSid = 0 AND d.industrySid = 0) OR (d.businessFunctionSid = businessFunctionSid AND d.industrySid = industrySid))
      AND (filterIndex NOT IN (1, 2, 3) OR j.JALROFENKind = ELT(filterIndex, 'Goals', 'Responsibilities', 'Winning Attributes')))
  ORDER BY j.sid;
END //

CREATE OR REPLACE PROCEDURE spU_MatrixJALROFEN(IN matrixJALROFENSid INT, IN showInSpecial BOOLEAN, IN updatedBy INT)
BEGIN
  UPDATE MatrixDataSetJALROFEN j SET j.showInSpecial = showInSpecial, j.updatedBy = updatedBy, j.updatedDate = NOW()
  WHERE j.sid = matrixJALROFENSid;
END //

-- Level and business function of the data sets of a management function and industry.
CREATE OR REPLACE PROCEDURE spS_MatrixCombinations(IN managementFunctionSid INT, IN industrySid INT)
BEGIN
  SELECT d.levelOfPositionSid, d.businessFunctionSid FROM MatrixDataSet d
  WHERE d.managementFunctionSid = managementFunctionSid AND d.industrySid = industrySid AND d.businessFunctionSid > 0;
END //

-- Free-form entries.
CREATE OR REPLACE PROCEDURE spS_FFGRWList()
BEGIN
  SELECT f.type, ELT(FIELD(f.type, 'Goal', 'Resp', 'Watr', 'Char'), 'Goals', 'Responsibilities', 'Winning Attributes', 'Characters') AS name,
    COUNT(*) AS entries
  FROM FreeFormJALROFEN f GROUP BY f.type ORDER BY FIELD(f.type, 'Goal', 'Resp', 'Watr', 'Char');
END //

CREATE OR REPLACE PROCEDURE spS_FFListByID(IN type VARCHAR(4))
BEGIN
  SELECT GROUP_CONCAT(f.sid ORDER BY f.sid) FROM FreeFormJALROFEN f WHERE f.type = type;
END //

CREATE OR REPLACE PROCEDURE spS_FFGRWEntryList(IN sids VARCHAR(4000))
BEGIN
  SELECT f.sid, f.description, f.subCategorySid FROM FreeFormJALROFEN f WHERE FIND_IN_SET(f.sid, sids) > 0 ORDER BY f.sid;
END //

CREATE OR REPLACE PROCEDURE spS_FFDefaultMatrixSid(IN sid INT, OUT matrixSid INT)
BEGIN
  SET matrixSid = IFNULL((SELECT f.matrixDataSetSid FROM FreeFormJALROFEN f WHERE f.sid = sid), -1);
END //

CREATE OR REPLACE PROCEDURE spD_FFEntry(IN sid INT)
BEGIN
  DELETE FROM FreeFormJALROFEN WHERE FreeFormJALROFEN.sid = sid;
END //

CREATE OR REPLACE PROCEDURE spI_FFCharacterToMaster(IN sid INT, IN adminSid INT, IN subCategorySid INT,
  IN description VARCHAR(4000), OUT newSid INT)
BEGIN
  CALL spU_CharactersMaster(0, description, subCategorySid, 1, newSid);
  DELETE FROM FreeFormJALROFEN WHERE FreeFormJALROFEN.sid = sid;
END //

-- Export: the linked entries of a data set (NULL = all) by kind, creator, date and export flag.
CREATE OR REPLACE PROCEDURE sp_retrieveJALROFEN(IN datatype VARCHAR(20), IN createby VARCHAR(20), IN fromdate VARCHAR(20),
  IN todate VARCHAR(20), IN hasexported VARCHAR(1), IN matrixid VARCHAR(20))
BEGIN
  SELECT j.sid AS mgrsid, j.JALROFENKind AS kind, m.name AS description,
    IFNULL(CONCAT(c.firstName, ' ', c.lastName), '') AS createdBy, j.createdDate,
    IFNULL(j.updatedDate, TIMESTAMP '1900-01-01 00:00:00') AS updatedDate, IF(j.hasExported, 'Yes', 'No') AS hasExported
  FROM MatrixDataSetJALROFEN j
  JOIN (
    SELECT 'Goals' AS kind, sid, Achievement AS name FROM PositionAchievementsMaster
    UNION ALL SELECT 'Responsibilities', sid, Description FROM PositionResponsibilitiesMaster
    UNION ALL SELECT 'Winning Attributes', sid, description FROM WinningAttributesMaster
  ) m ON m.kind = j.JALROFENKind AND m.sid = j.JALROFENSid
  LEFT JOIN CompanyUsers c ON c.companyUserSid = j.enteredBy
  WHERE (matrixid IS NULL OR j.matrixDataSetSid = matrixid) AND (datatype IS NULL OR j.JALROFENKind = datatype)
    AND (createby IS NULL OR j.enteredBy = createby) AND (fromdate IS NULL OR j.createdDate >= fromdate)
    AND (todate IS NULL OR j.createdDate < todate) AND (IFNULL(hasexported, '') = '' OR j.hasExported = hasexported)
  ORDER BY j.sid;
END //

-- Export: the data set, the chosen links (mgrsids: comma-separated), their masters, root words
-- and word stems, as the tables of MatrixJALROFENDataSet; the links are then marked exported.
CREATE OR REPLACE PROCEDURE sp_exportJALROFEN(IN matrixid INT, IN mgrsids VARCHAR(4000))
BEGIN
  SELECT sid, description, classification, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid,
    isActive, enteredBy, updatedBy, createdDate
  FROM MatrixDataSet
  WHERE sid = IFNULL(matrixid, (SELECT MIN(matrixDataSetSid) FROM MatrixDataSetJALROFEN WHERE FIND_IN_SET(sid, mgrsids) > 0));
  SELECT matrixDataSetSid, JALROFENSid, JALROFENKind, description, enteredBy, updatedBy, isActive, createdDate, hasExported
  FROM MatrixDataSetJALROFEN WHERE FIND_IN_SET(sid, mgrsids) > 0 ORDER BY sid;
  SELECT g.sid, g.Achievement, g.positionNameSid, g.subCategorySid, g.isDisplayed, g.isActive, g.isTemp, g.createdBy, g.createdDate, g.updatedBy, g.updatedDate
  FROM PositionAchievementsMaster g JOIN MatrixDataSetJALROFEN j ON j.JALROFENSid = g.sid AND j.JALROFENKind = 'Goals'
  WHERE FIND_IN_SET(j.sid, mgrsids) > 0 ORDER BY j.sid;
  SELECT r.sid, r.Description, r.positionNameSid, r.subCategorySid, r.isDisplayed, r.isActive, r.isTemp, r.createdBy, r.createdDate, r.updatedBy, r.updatedDate
  FROM PositionResponsibilitiesMaster r JOIN MatrixDataSetJALROFEN j ON j.JALROFENSid = r.sid AND j.JALROFENKind = 'Responsibilities'
  WHERE FIND_IN_SET(j.sid, mgrsids) > 0 ORDER BY j.sid;
  SELECT w.sid, w.description, w.positionNameSid, w.subCatagorySid, w.isDisplayed, w.isActive, w.isTemp, w.createdBy, w.createdDate, w.updatedBy, w.updatedDate
  FROM WinningAttributesMaster w JOIN MatrixDataSetJALROFEN j ON j.JALROFENSid = w.sid AND j.JALROFENKind = 'Winning Attributes'
  WHERE FIND_IN_SET(j.sid, mgrsids) > 0 ORDER BY j.sid;
  SELECT x.GoalSid, x.EnglishWordStemSid FROM GoalsMapEnglishWords x JOIN MatrixDataSetJALROFEN j ON j.JALROFENSid = x.GoalSid AND j.JALROFENKind = 'Goals'
  WHERE FIND_IN_SET(j.sid, mgrsids) > 0;
  SELECT x.ResponsibilitySid, x.EnglishWordStemSid FROM ResponsibilitiesMapEnglishWords x JOIN MatrixDataSetJALROFEN j ON j.JALROFENSid = x.ResponsibilitySid
    AND j.JALROFENKind = 'Responsibilities' WHERE FIND_IN_SET(j.sid, mgrsids) > 0;
  SELECT x.WinningAttributeSid, x.EnglishWordStemSid FROM WinningAttributesMapEnglishWords x JOIN MatrixDataSetJALROFEN j ON j.JALROFENSid = x.WinningAttributeSid
    AND j.JALROFENKind = 'Winning Attributes' WHERE FIND_IN_SET(j.sid, mgrsids) > 0;
  SELECT DISTINCT s.Sid, s.Stem FROM EnglishWordStems s JOIN (
    SELECT x.EnglishWordStemSid FROM GoalsMapEnglishWords x JOIN MatrixDataSetJALROFEN j ON j.JALROFENSid = x.GoalSid AND j.JALROFENKind = 'Goals' WHERE FIND_IN_SET(j.sid, mgrsids) > 0
    UNION SELECT x.EnglishWordStemSid FROM ResponsibilitiesMapEnglishWords x JOIN MatrixDataSetJALROFEN j ON j.JALROFENSid = x.ResponsibilitySid AND j.JALROFENKind = 'Responsibilities' WHERE FIND_IN_SET(j.sid, mgrsids) > 0
    UNION SELECT x.EnglishWordStemSid FROM WinningAttributesMapEnglishWords x JOIN MatrixDataSetJALROFEN j ON j.JALROFENSid = x.WinningAttributeSid AND j.JALROFENKind = 'Winning Attributes' WHERE FIND_IN_SET(j.sid, mgrsids) > 0
  ) u ON u.EnglishWordStemSid = s.Sid;
  UPDATE MatrixDataSetJALROFEN SET hasExported = 1 WHERE FIND_IN_SET(sid, mgrsids) > 0;
END //

-- Import: each procedure reuses an existing row with the same key and inserts otherwise, so a
-- master entry that is already there affects no row and counts as a duplicate.
CREATE OR REPLACE PROCEDURE sp_importMatrixDataSet(IN sid INT, IN description VARCHAR(255), IN classification VARCHAR(255),
  IN managementFunctionSid INT, IN businessFunctionSid INT, IN levelOfPositionSid INT, IN industrySid INT, IN isActive BOOLEAN,
  IN enteredBy INT, IN updatedBy INT, IN createdDate DATETIME, OUT newSid INT)
BEGIN
  SET newSid = (SELECT MIN(d.sid) FROM MatrixDataSet d WHERE d.managementFunctionSid = managementFunctionSid
    AND d.businessFunctionSid = businessFunctionSid AND d.levelOfPositionSid = levelOfPositionSid AND d.industrySid = industrySid);
  IF newSid IS NULL THEN
    INSERT INTO MatrixDataSet (description, classification, managementFunctionSid, businessFunctionSid, levelOfPositionSid,
      industrySid, isActive, enteredBy, updatedBy, createdDate)
    VALUES (description, classification, managementFunctionSid, businessFunctionSid, levelOfPositionSid, industrySid,
      isActive, enteredBy, updatedBy, createdDate);
    SET newSid = LAST_INSERT_ID();
  END IF;
END //

CREATE OR REPLACE PROCEDURE sp_import_PositionAchievementsMaster(IN Achievement VARCHAR(4000), IN positionNameSid INT,
  IN subCategorySid INT, IN isDisplayed BOOLEAN, IN isActive BOOLEAN, IN isTemp BOOLEAN, IN createdBy INT,
  IN createdDate DATETIME, IN updatedBy INT, IN updatedDate DATETIME, OUT newSid INT)
BEGIN
  SET newSid = (SELECT MIN(sid) FROM PositionAchievementsMaster g WHERE g.Achievement = Achievement);
  INSERT INTO PositionAchievementsMaster (Achievement, positionNameSid, subCategorySid, isDisplayed, isActive, isTemp,
    createdBy, createdDate, updatedBy, updatedDate)
  SELECT Achievement, IFNULL(positionNameSid, 0), IFNULL(subCategorySid, 0), isDisplayed, isActive, isTemp, createdBy,
    createdDate, updatedBy, updatedDate FROM DUAL WHERE newSid IS NULL;
  SET newSid = IFNULL(newSid, LAST_INSERT_ID());
END //

CREATE OR REPLACE PROCEDURE sp_import_PositionResponsibilitiesMaster(IN description VARCHAR(4000), IN positionNameSid INT,
  IN subCategorySid INT, IN isDisplayed BOOLEAN, IN isActive BOOLEAN, IN isTemp BOOLEAN, IN createdBy INT,
  IN createdDate DATETIME, IN updatedBy INT, IN updatedDate DATETIME, OUT newSid INT)
BEGIN
  SET newSid = (SELECT MIN(sid) FROM PositionResponsibilitiesMaster r WHERE r.Description = description);
  INSERT INTO PositionResponsibilitiesMaster (Description, positionNameSid, subCategorySid, isDisplayed, isActive, isTemp,
    createdBy, createdDate, updatedBy, updatedDate)
  SELECT description, IFNULL(positionNameSid, 0), IFNULL(subCategorySid, 0), isDisplayed, isActive, isTemp, createdBy,
    createdDate, updatedBy, updatedDate FROM DUAL WHERE newSid IS NULL;
  SET newSid = IFNULL(newSid, LAST_INSERT_ID());
END //

CREATE OR REPLACE PROCEDURE sp_import_WinningAttributesMaster(IN description VARCHAR(4000), IN positionNameSid INT,
  IN subCategorySid INT, IN isDisplayed BOOLEAN, IN isActive BOOLEAN, IN isTemp BOOLEAN, IN createdBy INT,
  IN createdDate DATETIME, IN updatedBy INT, IN updatedDate DATETIME, OUT newSid INT)
BEGIN
  SET newSid = (SELECT MIN(sid) FROM WinningAttributesMaster w WHERE w.description = description);
  INSERT INTO WinningAttributesMaster (description, positionNameSid, subCatagorySid, isDisplayed, isActive, isTemp,
    createdBy, createdDate, updatedBy, updatedDate)
  SELECT description, IFNULL(positionNameSid, 0), IFNULL(subCategorySid, 0), isDisplayed, isActive, isTemp, createdBy,
    createdDate, updatedBy, updatedDate FROM DUAL WHERE newSid IS NULL;
  SET newSid = IFNULL(newSid, LAST_INSERT_ID());
END //

CREATE OR REPLACE PROCEDURE sp_import_EnglishWordStems(IN sid INT, IN stem VARCHAR(50), OUT newSid INT)
BEGIN
  INSERT IGNORE INTO EnglishWordStems (Stem) VALUES (stem);
  SET newSid = (SELECT s.Sid FROM EnglishWordStems s WHERE s.Stem = stem);
END //

CREATE OR REPLACE PROCEDURE sp_import_MatrixDataSetJALROFEN(IN description VARCHAR(100), IN matrixDataSetSid INT,
  IN JALROFENSid INT, IN JALROFENKind VARCHAR(50), IN enteredBy INT, IN updatedBy INT, IN isActive INT,
  IN createdDate DATETIME, IN hasExported BOOLEAN)
BEGIN
  INSERT INTO MatrixDataSetJALROFEN (description, matrixDataSetSid, JALROFENSid, JALROFENKind, enteredBy, updatedBy,
    isActive, createdDate, hasExported)
  SELECT IFNULL(description, ''), matrixDataSetSid, JALROFENSid, JALROFENKind, enteredBy, updatedBy, isActive <> 0,
    createdDate, hasExported FROM DUAL
  WHERE matrixDataSetSid IS NOT NULL AND JALROFENSid IS NOT NULL AND NOT EXISTS (SELECT 1 FROM MatrixDataSetJALROFEN j
    WHERE j.matrixDataSetSid = matrixDataSetSid AND j.JALROFENSid = JALROFENSid AND j.JALROFENKind = JALROFENKind);
END //

CREATE OR REPLACE PROCEDURE sp_import_GoalsMapEnglishWords(IN GoalSid INT, IN EnglishWordStemSid INT)
BEGIN
  INSERT IGNORE INTO GoalsMapEnglishWords SELECT GoalSid, EnglishWordStemSid FROM DUAL
  WHERE GoalSid IS NOT NULL AND EnglishWordStemSid IS NOT NULL;
END //

CREATE OR REPLACE PROCEDURE sp_import_ResponsibilitiesMapEnglishWords(IN ResponsibilitySid INT, IN EnglishWordStemSid INT)
BEGIN
  INSERT IGNORE INTO ResponsibilitiesMapEnglishWords SELECT ResponsibilitySid, EnglishWordStemSid FROM DUAL
  WHERE ResponsibilitySid IS NOT NULL AND EnglishWordStemSid IS NOT NULL;
END //

CREATE OR REPLACE PROCEDURE sp_import_WinningAttributesMapEnglishWords(IN WinningAttributeSid INT, IN EnglishWordStemSid INT)
BEGIN
  INSERT IGNORE INTO WinningAttributesMapEnglishWords SELECT WinningAttributeSid, EnglishWordStemSid FROM DUAL
  WHERE WinningAttributeSid IS NOT NULL AND EnglishWordStemSid IS NOT NULL;
END //

-- Releases the Excel-upload locks a user (by e-mail address) holds; returns the data sets still
-- locked by the user.
CREATE OR REPLACE PROCEDURE spU_ReleaseExclusiveLockForExcelProject(IN userName VARCHAR(100))
BEGIN
  UPDATE MatrixDataSet d JOIN CompanyUsers u ON u.companyUserSid = d.lockedBy SET d.lockedBy = NULL WHERE u.emailAddress = userName;
  SELECT d.description AS projectName FROM MatrixDataSet d JOIN CompanyUsers u ON u.companyUserSid = d.lockedBy
  WHERE u.emailAddress = userName;
END //

DELIMITER ;

CALL CreateKeywordTables();
DROP PROCEDURE CreateKeywordTables;
