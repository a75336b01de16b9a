-- Job postings: positions with their organisation, compensation, lists and matched candidates;
-- the posting statuses, management functions and industries they are filed under.

CREATE TABLE IF NOT EXISTS Company (companySid INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE Company ADD COLUMN IF NOT EXISTS name VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS description VARCHAR(2000) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS logo LONGBLOB NULL;

CREATE TABLE IF NOT EXISTS JobPostingStatus (id INT PRIMARY KEY, name VARCHAR(50) NOT NULL);
INSERT IGNORE INTO JobPostingStatus (id, name) VALUES (1, 'Open'), (2, 'Closed');

CREATE TABLE IF NOT EXISTS ManagementFunction (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);
INSERT IGNORE INTO ManagementFunction (sid, description) VALUES
  (1, 'Finance'), (2, 'Sales and Marketing'), (3, 'Operations'), (4, 'Human Resources'), (5, 'Information Technology');

CREATE TABLE IF NOT EXISTS Industry (sid INT AUTO_INCREMENT PRIMARY KEY, description VARCHAR(100) NOT NULL);
INSERT IGNORE INTO Industry (sid, description) VALUES (1, 'Banking'), (2, 'Manufacturing'), (3, 'Retail'), (4, 'Software');

-- createdBy is the submitting CompanyUsers row; baseValue is the posting's reward (job points).
-- Organisation codes: size 1-5, environment 1-2, stage 1-4, style 1-2, coverage 1-3,
-- typeOfIndustry 1-3, marketSector 1-3 (0 = not given).
CREATE TABLE IF NOT EXISTS Position (positionSid INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE Position ADD COLUMN IF NOT EXISTS companySid INT NULL,
  ADD COLUMN IF NOT EXISTS createdBy INT NULL,
  ADD COLUMN IF NOT EXISTS statusSid INT NOT NULL DEFAULT 1,
  ADD COLUMN IF NOT EXISTS positionName VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS summaryPositionTitle VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS creationDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  ADD COLUMN IF NOT EXISTS closedDate DATETIME NULL,
  ADD COLUMN IF NOT EXISTS baseValue DECIMAL(12,2) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS calculateReward BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS managementFunctionSid INT NULL,
  ADD COLUMN IF NOT EXISTS industrySid INT NULL,
  ADD COLUMN IF NOT EXISTS directSupervisor VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS numTotalReports SMALLINT NULL,
  ADD COLUMN IF NOT EXISTS firstLineReports1 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS firstLineReports2 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS firstLineReports3 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS firstLineReports4 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS firstLineReports5 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS firstLineReports6 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS firstLineReports7 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS firstLineReports8 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS firstLineReports9 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS firstLineReports10 VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS nextPositionName VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS size TINYINT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS environment TINYINT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS stage TINYINT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS style TINYINT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS coverage TINYINT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS typeOfIndustry TINYINT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS marketSector TINYINT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS numOfEmployees INT NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS annualBaseSalary DECIMAL(12,2) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS fixedBonus DECIMAL(12,2) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS housingAllowance DECIMAL(12,2) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS overMonths DECIMAL(4,1) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS variableBonusRate DECIMAL(5,2) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS fixedCashAllowance DECIMAL(12,2) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS variableCashAllowance DECIMAL(12,2) NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS optionStockPlan VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS currencyName VARCHAR(50) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS variableBonusBasisName VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS housing VARCHAR(100) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS notes VARCHAR(1000) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS isMedInsurance BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isDentalInsurance BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isLifeInsurance BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isDisabilityInsurance BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS goalsAndRequirements VARCHAR(2000) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS qualificationAndRequirement VARCHAR(2000) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS otherInfo VARCHAR(2000) NOT NULL DEFAULT '',
  ADD COLUMN IF NOT EXISTS isGeographicalCoverage1 BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isGeographicalCoverage2 BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isGeographicalCoverage3 BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isIndustry1 BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isIndustry2 BOOLEAN NOT NULL DEFAULT 0,
  ADD COLUMN IF NOT EXISTS isIndustry3 BOOLEAN NOT NULL DEFAULT 0;

-- The lists of a posting; kind is Objective, Responsibility, WinningAttribute, Character,
-- Qualification, Geography or Industry.
CREATE TABLE PositionItem (
  positionSid INT NOT NULL,
  kind VARCHAR(20) NOT NULL,
  sid INT NOT NULL DEFAULT 0,
  description VARCHAR(500) NOT NULL DEFAULT ''
);

-- Candidates the searches matched to a posting; the first search's make the short list.
CREATE TABLE PositionCandidate (
  positionSid INT NOT NULL,
  candidateSid INT NOT NULL,
  rankNo INT NOT NULL DEFAULT 0,
  searchResult INT NOT NULL DEFAULT 0,
  invitationStatus VARCHAR(50) NOT NULL DEFAULT '',
  isFirstSearch BOOLEAN NOT NULL DEFAULT 0,
  PRIMARY KEY (positionSid, candidateSid)
);

DELIMITER //

-- One status, or all of them for id -1.
CREATE OR REPLACE PROCEDURE spS_JobPostingStatus(IN id INT)
BEGIN
  SELECT s.id, s.name FROM JobPostingStatus s WHERE id = -1 OR s.id = id ORDER BY s.id;
END //

-- The postings made from the day fromDate to the day toDate, of one status or (NULL) all.
CREATE OR REPLACE PROCEDURE spS_ListPositions(IN fromDate DATETIME, IN toDate DATETIME, IN status VARCHAR(50))
BEGIN
  SELECT p.positionSid AS sid, p.creationDate, p.positionName AS jobTitle, c.name AS companyName,
    CONCAT_WS(' ', u.firstName, u.lastName) AS submitter, p.baseValue AS jobPoints, s.name AS status,
    p.companySid, p.closedDate
  FROM Position p JOIN JobPostingStatus s ON s.id = p.statusSid
    LEFT JOIN Company c ON c.companySid = p.companySid
    LEFT JOIN CompanyUsers u ON u.companyUserSid = p.createdBy
  WHERE p.creationDate >= DATE(fromDate) AND p.creationDate < DATE(toDate) + INTERVAL 1 DAY
    AND (status IS NULL OR s.name = status);
END //

-- A posting with its company, submitter and status.
CREATE OR REPLACE PROCEDURE spS_Position(IN positionSid INT)
BEGIN
  SELECT p.*, c.name AS companyName, c.description AS compDescription, u.firstName, u.middleName,
    u.lastName, s.name AS statusName
  FROM Position p JOIN JobPostingStatus s ON s.id = p.statusSid
    LEFT JOIN Company c ON c.companySid = p.companySid
    LEFT JOIN CompanyUsers u ON u.companyUserSid = p.createdBy
  WHERE p.positionSid = positionSid;
END //

CREATE OR REPLACE PROCEDURE spS_PositionItems(IN positionSid INT)
BEGIN
  SELECT i.kind, i.sid, i.description FROM PositionItem i WHERE i.positionSid = positionSid ORDER BY i.sid;
END //

-- The first search's candidates, or (firstSearch 0) all of them.
CREATE OR REPLACE PROCEDURE spS_OpenJobDetailsSelectedCandidates(IN positionSid INT, IN firstSearch BOOLEAN)
BEGIN
  SELECT pc.rankNo, pc.candidateSid, pc.searchResult, pc.invitationStatus FROM PositionCandidate pc
  WHERE pc.positionSid = positionSid AND (pc.isFirstSearch = 1 OR firstSearch = 0) ORDER BY pc.rankNo;
END //

CREATE OR REPLACE PROCEDURE spS_CompanyLogo(IN companySid INT)
BEGIN
  SELECT c.logo FROM Company c WHERE c.companySid = companySid;
END //

CREATE OR REPLACE PROCEDURE spU_JobReward(IN positionSid INT, IN reward DECIMAL(12,2), IN calculate BOOLEAN)
BEGIN
  UPDATE Position p SET p.baseValue = reward, p.calculateReward = calculate WHERE p.positionSid = positionSid;
END //

CREATE OR REPLACE PROCEDURE spS_CompaniesInfo()
BEGIN
  SELECT c.companySid, c.name FROM Company c ORDER BY c.name;
END //

-- Postings by id, company, management function or industry (searchType names which), or with
-- sid -1 those whose title or texts hold searchType.
CREATE OR REPLACE PROCEDURE spS_PositionsInfo(IN sid INT, IN searchType VARCHAR(100))
BEGIN
  SELECT p.positionSid, p.positionName, c.name AS companyName, p.creationDate
  FROM Position p LEFT JOIN Company c ON c.companySid = p.companySid
  WHERE (searchType = 'jobSid' AND p.positionSid = sid)
    OR (searchType = 'companySid' AND p.companySid = sid)
    OR (searchType = 'managementFunctionSid' AND p.managementFunctionSid = sid)
    OR (searchType = 'industrySid' AND p.industrySid = sid)
    OR (sid = -1 AND CONCAT_WS(' ', p.positionName, p.summaryPositionTitle, p.goalsAndRequirements,
      p.qualificationAndRequirement, p.otherInfo) LIKE CONCAT('%', searchType, '%'))
  ORDER BY p.positionSid;
END //

CREATE OR REPLACE PROCEDURE spS_UsersInfo(IN companySid INT)
BEGIN
  SELECT u.companyUserSid, CONCAT_WS(' ', u.firstName, u.lastName) AS name FROM CompanyUsers u
  WHERE u.companySid = companySid AND u.isDeleted = 0 ORDER BY u.firstName, u.lastName;
END //

CREATE OR REPLACE PROCEDURE spS_ManagementFunction()
BEGIN
  SELECT m.sid, m.description FROM ManagementFunction m ORDER BY m.description;
END //

CREATE OR REPLACE PROCEDURE spS_Industry()
BEGIN
  SELECT i.sid, i.description FROM Industry i ORDER BY i.description;
END //

DELIMITER ;
