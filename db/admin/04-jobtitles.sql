-- Job titles and job specs: functional specialties, master job titles and the free-form titles
-- mapped to them; the goals, responsibilities and winning attributes of a title; master characters
-- and the free-form characters mapped to them; the word stems these entries are indexed by.
-- Entities are read from columns sid and name (plus the columns their classes add).

CREATE TABLE IF NOT EXISTS FunctionalSpecialtyMaster (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(200) NOT NULL
);

CREATE TABLE IF NOT EXISTS PositionNameMaster (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(200) NOT NULL,
  functionalSpecialtySid INT NOT NULL
);

CREATE TABLE IF NOT EXISTS FreeFormPositionName (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(200) NOT NULL,
  positionNameSid INT NULL
);

CREATE TABLE IF NOT EXISTS PositionAchievementsMaster (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  Achievement VARCHAR(4000) NOT NULL,
  positionNameSid INT NOT NULL DEFAULT 0,
  isDisplayed BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS PositionResponsibilitiesMaster (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  Description VARCHAR(4000) NOT NULL,
  positionNameSid INT NOT NULL DEFAULT 0,
  isDisplayed BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS WinningAttributeCategory (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS WinningAttributesMaster (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(4000) NOT NULL,
  positionNameSid INT NOT NULL DEFAULT 0,
  subCatagorySid INT NOT NULL DEFAULT 0,
  isDisplayed BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS CharacterCategory (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS CharactersMaster (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(4000) NOT NULL,
  subCategorySid INT NOT NULL DEFAULT 0,
  isDisplayed BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS FreeFormCharacter (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  description VARCHAR(4000) NOT NULL,
  characterSid INT NULL
);

CREATE TABLE IF NOT EXISTS EnglishWordStems (
  Sid INT AUTO_INCREMENT PRIMARY KEY,
  Stem VARCHAR(100) NOT NULL UNIQUE
);

CREATE TABLE IF NOT EXISTS GoalsMapEnglishWords (GoalSid INT NOT NULL, EnglishWordStemSid INT NOT NULL, PRIMARY KEY (GoalSid, EnglishWordStemSid));
CREATE TABLE IF NOT EXISTS ResponsibilitiesMapEnglishWords (ResponsibilitySid INT NOT NULL, EnglishWordStemSid INT NOT NULL, PRIMARY KEY (ResponsibilitySid, EnglishWordStemSid));
CREATE TABLE IF NOT EXISTS WinningAttributesMapEnglishWords (WinningAttributeSid INT NOT NULL, EnglishWordStemSid INT NOT NULL, PRIMARY KEY (WinningAttributeSid, EnglishWordStemSid));
CREATE TABLE IF NOT EXISTS CharactersMapEnglishWords (CharacterSid INT NOT NULL, EnglishWordStemSid INT NOT NULL, PRIMARY KEY (CharacterSid, EnglishWordStemSid));

-- Rows as the entity classes read them.
CREATE OR REPLACE VIEW JobTitleRows AS
  SELECT p.sid, p.description AS name, f.sid AS specialtySid, f.description AS specialtyName
  FROM PositionNameMaster p LEFT JOIN FunctionalSpecialtyMaster f ON f.sid = p.functionalSpecialtySid;

CREATE OR REPLACE VIEW FreeFormJobTitleRows AS
  SELECT f.sid, f.description AS name, f.positionNameSid, p.sid AS mappedSid, p.description AS mappedName
  FROM FreeFormPositionName f LEFT JOIN PositionNameMaster p ON p.sid = f.positionNameSid;

CREATE OR REPLACE VIEW JobWinningAttrRows AS
  SELECT w.sid, w.description AS name, w.positionNameSid, w.isDisplayed, c.sid AS categorySid, c.description AS categoryName
  FROM WinningAttributesMaster w LEFT JOIN WinningAttributeCategory c ON c.sid = w.subCatagorySid;

CREATE OR REPLACE VIEW CharacterRows AS
  SELECT m.sid, m.description AS name, m.isDisplayed, c.sid AS categorySid, c.description AS categoryName
  FROM CharactersMaster m LEFT JOIN CharacterCategory c ON c.sid = m.subCategorySid;

CREATE OR REPLACE VIEW FreeFormCharacterRows AS
  SELECT f.sid, f.description AS name, m.sid AS mappedSid, m.description AS mappedName
  FROM FreeFormCharacter f LEFT JOIN CharactersMaster m ON m.sid = f.characterSid;

DELIMITER //

-- Specialties and categories: the one with this sid, or all for -1.
CREATE OR REPLACE PROCEDURE spS_FunctionalSpecialties(IN sid INT)
  SELECT f.sid, f.description AS name FROM FunctionalSpecialtyMaster f WHERE sid = -1 OR f.sid = sid ORDER BY f.description //

CREATE OR REPLACE PROCEDURE spS_WinningAttributeCategories(IN sid INT)
  SELECT c.sid, c.description AS name FROM WinningAttributeCategory c WHERE sid = -1 OR c.sid = sid ORDER BY c.description //

CREATE OR REPLACE PROCEDURE spS_CharacterCategories()
  SELECT c.sid, c.description AS name FROM CharacterCategory c ORDER BY c.description //

-- Master job titles: of a specialty (-1: all) whose name holds the keyword (NULL: all).
CREATE OR REPLACE PROCEDURE spS_JobTitles(IN functionalSpecialtySid INT, IN keyword VARCHAR(200))
  SELECT * FROM JobTitleRows t
  WHERE (functionalSpecialtySid = -1 OR t.specialtySid = functionalSpecialtySid)
    AND (keyword IS NULL OR t.name LIKE CONCAT('%', keyword, '%'))
  ORDER BY t.name //

CREATE OR REPLACE PROCEDURE spS_PositionNameMaster(IN sid INT)
  SELECT * FROM JobTitleRows t WHERE t.sid = sid //

-- Inserts (sid 0) or updates a title; newSid is its sid.
CREATE OR REPLACE PROCEDURE spU_PositionNameMaster(IN sid INT, IN description VARCHAR(200), IN functionalSpecialtySid INT, OUT newSid INT)
BEGIN
  IF sid > 0 THEN
    UPDATE PositionNameMaster SET description = description, functionalSpecialtySid = functionalSpecialtySid WHERE PositionNameMaster.sid = sid;
    SET newSid = sid;
  ELSE
    INSERT INTO PositionNameMaster (description, functionalSpecialtySid) VALUES (description, functionalSpecialtySid);
    SET newSid = LAST_INSERT_ID();
  END IF;
END //

CREATE OR REPLACE PROCEDURE spD_PositionNameMaster(IN sid INT)
  DELETE FROM PositionNameMaster WHERE PositionNameMaster.sid = sid //

-- Free-form job titles: those mapped to a master title, or all for -1.
CREATE OR REPLACE PROCEDURE spS_FreeFormJobTitles(IN positionNameSid INT)
  SELECT * FROM FreeFormJobTitleRows f WHERE positionNameSid = -1 OR f.positionNameSid = positionNameSid ORDER BY f.name //

CREATE OR REPLACE PROCEDURE spS_FreeFormPositionName(IN sid INT)
  SELECT * FROM FreeFormJobTitleRows f WHERE f.sid = sid //

CREATE OR REPLACE PROCEDURE spI_FreeFormPositionName(IN description VARCHAR(200))
  INSERT INTO FreeFormPositionName (description) VALUES (description) //

-- Maps a free-form title to a master title; 0 removes the mapping.
CREATE OR REPLACE PROCEDURE spU_FreeFormPositionName(IN sid INT, IN positionNameSid INT)
  UPDATE FreeFormPositionName SET positionNameSid = NULLIF(positionNameSid, 0) WHERE FreeFormPositionName.sid = sid //

CREATE OR REPLACE PROCEDURE spD_FreeFormPositionName(IN sid INT)
  DELETE FROM FreeFormPositionName WHERE FreeFormPositionName.sid = sid //

-- Goals of a title. The spU_ procedures insert (sid 0) with the title or update the text and
-- the displayed flag; newSid is the entry's sid.
CREATE OR REPLACE PROCEDURE spS_JobGoals(IN positionNameSid INT)
  SELECT g.sid, g.Achievement AS name, g.isDisplayed FROM PositionAchievementsMaster g
  WHERE g.positionNameSid = positionNameSid ORDER BY g.Achievement //

CREATE OR REPLACE PROCEDURE spS_PositionAchievementsMaster(IN sid INT)
  SELECT g.sid, g.Achievement AS name, g.isDisplayed FROM PositionAchievementsMaster g WHERE g.sid = sid //

CREATE OR REPLACE PROCEDURE spU_PositionAchievementsMaster(IN sid INT, IN positionNameSid INT, IN Achievement VARCHAR(4000), IN isDisplayed BOOLEAN, OUT newSid INT)
BEGIN
  IF sid > 0 THEN
    UPDATE PositionAchievementsMaster SET Achievement = Achievement, isDisplayed = isDisplayed WHERE PositionAchievementsMaster.sid = sid;
    SET newSid = sid;
  ELSE
    INSERT INTO PositionAchievementsMaster (Achievement, positionNameSid, isDisplayed) VALUES (Achievement, positionNameSid, isDisplayed);
    SET newSid = LAST_INSERT_ID();
  END IF;
END //

CREATE OR REPLACE PROCEDURE spD_PositionAchievementsMaster(IN sid INT)
  DELETE FROM PositionAchievementsMaster WHERE PositionAchievementsMaster.sid = sid //

-- Responsibilities of a title.
CREATE OR REPLACE PROCEDURE spS_JobResponsibilities(IN positionNameSid INT)
  SELECT r.sid, r.Description AS name, r.isDisplayed FROM PositionResponsibilitiesMaster r
  WHERE r.positionNameSid = positionNameSid ORDER BY r.Description //

CREATE OR REPLACE PROCEDURE spS_PositionResponsibilitiesMaster(IN sid INT)
  SELECT r.sid, r.Description AS name, r.isDisplayed FROM PositionResponsibilitiesMaster r WHERE r.sid = sid //

CREATE OR REPLACE PROCEDURE spU_PositionResponsibilitiesMaster(IN sid INT, IN positionNameSid INT, IN description VARCHAR(4000), IN isDisplayed BOOLEAN, OUT newSid INT)
BEGIN
  IF sid > 0 THEN
    UPDATE PositionResponsibilitiesMaster SET Description = description, isDisplayed = isDisplayed WHERE PositionResponsibilitiesMaster.sid = sid;
    SET newSid = sid;
  ELSE
    INSERT INTO PositionResponsibilitiesMaster (Description, positionNameSid, isDisplayed) VALUES (description, positionNameSid, isDisplayed);
    SET newSid = LAST_INSERT_ID();
  END IF;
END //

CREATE OR REPLACE PROCEDURE spD_PositionResponsibilitiesMaster(IN sid INT)
  DELETE FROM PositionResponsibilitiesMaster WHERE PositionResponsibilitiesMaster.sid = sid //

-- Winning attributes of a title, with their category.
CREATE OR REPLACE PROCEDURE spS_JobWinningAttrs(IN positionNameSid INT)
  SELECT * FROM JobWinningAttrRows w WHERE w.positionNameSid = positionNameSid ORDER BY w.name //

CREATE OR REPLACE PROCEDURE spS_WinningAttributesMaster(IN sid INT)
  SELECT * FROM JobWinningAttrRows w WHERE w.sid = sid //

CREATE OR REPLACE PROCEDURE spU_WinningAttributesMaster(IN sid INT, IN positionNameSid INT, IN description VARCHAR(4000), IN subCatagorySid INT, IN isDisplayed BOOLEAN, OUT newSid INT)
BEGIN
  IF sid > 0 THEN
    UPDATE WinningAttributesMaster SET description = description, subCatagorySid = subCatagorySid, isDisplayed = isDisplayed WHERE WinningAttributesMaster.sid = sid;
    SET newSid = sid;
  ELSE
    INSERT INTO WinningAttributesMaster (description, positionNameSid, subCatagorySid, isDisplayed) VALUES (description, positionNameSid, subCatagorySid, isDisplayed);
    SET newSid = LAST_INSERT_ID();
  END IF;
END //

CREATE OR REPLACE PROCEDURE spD_WinningAttributesMaster(IN sid INT)
  DELETE FROM WinningAttributesMaster WHERE WinningAttributesMaster.sid = sid //

-- Master characters.
CREATE OR REPLACE PROCEDURE spS_Characters()
  SELECT * FROM CharacterRows c ORDER BY c.name //

CREATE OR REPLACE PROCEDURE spS_CharactersMaster(IN sid INT)
  SELECT * FROM CharacterRows c WHERE c.sid = sid //

CREATE OR REPLACE PROCEDURE spU_CharactersMaster(IN sid INT, IN description VARCHAR(4000), IN subCategorySid INT, IN isDisplayed BOOLEAN, OUT newSid INT)
BEGIN
  IF sid > 0 THEN
    UPDATE CharactersMaster SET description = description, subCategorySid = subCategorySid, isDisplayed = isDisplayed WHERE CharactersMaster.sid = sid;
    SET newSid = sid;
  ELSE
    INSERT INTO CharactersMaster (description, subCategorySid, isDisplayed) VALUES (description, subCategorySid, isDisplayed);
    SET newSid = LAST_INSERT_ID();
  END IF;
END //

CREATE OR REPLACE PROCEDURE spD_CharactersMaster(IN sid INT)
  DELETE FROM CharactersMaster WHERE CharactersMaster.sid = sid //

-- Free-form characters.
CREATE OR REPLACE PROCEDURE spS_FreeFormCharacters()
  SELECT * FROM FreeFormCharacterRows f ORDER BY f.name //

CREATE OR REPLACE PROCEDURE spS_FreeFormCharacter(IN sid INT)
  SELECT * FROM FreeFormCharacterRows f WHERE f.sid = sid //

CREATE OR REPLACE PROCEDURE spI_FreeFormCharacter(IN description VARCHAR(4000))
  INSERT INTO FreeFormCharacter (description) VALUES (description) //

-- Maps a free-form character to a master character; 0 removes the mapping.
CREATE OR REPLACE PROCEDURE spU_FreeFormCharacter(IN sid INT, IN characterSid INT)
  UPDATE FreeFormCharacter SET characterSid = NULLIF(characterSid, 0) WHERE FreeFormCharacter.sid = sid //

CREATE OR REPLACE PROCEDURE spD_FreeFormCharacter(IN sid INT)
  DELETE FROM FreeFormCharacter WHERE FreeFormCharacter.sid = sid //

-- The sid of the master entry of a kind with this text, or 0.
CREATE OR REPLACE PROCEDURE spS_GRWCMasterSid(IN description VARCHAR(4000), IN kind VARCHAR(50))
  SELECT IFNULL(MIN(m.sid), 0) AS sid FROM (
    SELECT 'Goals' AS k, g.sid, g.Achievement AS t FROM PositionAchievementsMaster g
    UNION ALL SELECT 'Responsibilities', r.sid, r.Description FROM PositionResponsibilitiesMaster r
    UNION ALL SELECT 'WinningAttributes', w.sid, w.description FROM WinningAttributesMaster w
    UNION ALL SELECT 'Characters', c.sid, c.description FROM CharactersMaster c) m
  WHERE m.k = kind AND m.t = description //

-- Replaces the stems an entry of a kind (1 goal, 2 responsibility, 3 winning attribute,
-- 4 character) is indexed by with the space-separated root words, adding new stems.
CREATE OR REPLACE PROCEDURE spU_MapEnglishWords(IN sid INT, IN kind INT, IN rootWords VARCHAR(4000))
BEGIN
  DECLARE rest VARCHAR(4000) DEFAULT TRIM(IFNULL(rootWords, ''));
  DECLARE stem VARCHAR(100);
  DECLARE mapTable VARCHAR(100) DEFAULT CONCAT(ELT(kind, 'Goals', 'Responsibilities', 'WinningAttributes', 'Characters'), 'MapEnglishWords');
  DECLARE entryColumn VARCHAR(50) DEFAULT ELT(kind, 'GoalSid', 'ResponsibilitySid', 'WinningAttributeSid', 'CharacterSid');
  EXECUTE IMMEDIATE CONCAT('DELETE FROM ', mapTable, ' WHERE ', entryColumn, ' = ?') USING sid;
  WHILE rest <> '' DO
    SET stem = SUBSTRING_INDEX(rest, ' ', 1);
    SET rest = TRIM(SUBSTRING(rest, CHAR_LENGTH(stem) + 1));
    INSERT IGNORE INTO EnglishWordStems (Stem) VALUES (stem);
    EXECUTE IMMEDIATE CONCAT('INSERT IGNORE INTO ', mapTable, ' (', entryColumn, ', EnglishWordStemSid) SELECT ?, s.Sid FROM EnglishWordStems s WHERE s.Stem = ?') USING sid, stem;
  END WHILE;
END //

DELIMITER ;

-- Look-up lists the pages offer.
INSERT INTO FunctionalSpecialtyMaster (description) VALUES ('Engineering'), ('Finance'), ('Human Resources'), ('Marketing'), ('Sales');
INSERT INTO WinningAttributeCategory (description) VALUES ('Knowledge'), ('Skill'), ('Trait');
INSERT INTO CharacterCategory (sid, description) VALUES (1, 'Value'), (2, 'Style'), (3, 'Completion');
