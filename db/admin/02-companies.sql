-- Companies, company users, registration, statistics, posting prices and payments.
-- A company registered here is Active at once; one registered elsewhere comes in as New and is
-- Accepted by an admin (BrowseNewCompany).

CREATE TABLE Company (
  companySid INT AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(100) NOT NULL,
  description TEXT NULL,
  Division VARCHAR(100) NULL,
  Address1 VARCHAR(100) NULL, Address2 VARCHAR(100) NULL, Address3 VARCHAR(100) NULL,
  city VARCHAR(50) NULL, ZipCode VARCHAR(20) NULL,
  countrySid INT NULL, ProvinceSid INT NULL,
  Phone1Countrycode VARCHAR(10) NULL, Phone2Areacode VARCHAR(10) NULL, Phone3Phone VARCHAR(20) NULL, PhoneExt VARCHAR(10) NULL,
  Fax1Countrycode VARCHAR(10) NULL, Fax2Areacode VARCHAR(10) NULL, Fax3Fax VARCHAR(20) NULL,
  MobilePhone VARCHAR(30) NULL, RegNo VARCHAR(50) NULL, PostingNo INT NOT NULL DEFAULT 0, Website VARCHAR(100) NULL,
  ContactName VARCHAR(100) NULL, PositionTitle VARCHAR(100) NULL, ContactEmail VARCHAR(100) NULL, BlindAdName VARCHAR(100) NULL,
  size TINYINT UNSIGNED NOT NULL DEFAULT 0, environment TINYINT UNSIGNED NOT NULL DEFAULT 0,
  stage TINYINT UNSIGNED NOT NULL DEFAULT 0, style TINYINT UNSIGNED NOT NULL DEFAULT 0,
  coverage TINYINT UNSIGNED NOT NULL DEFAULT 0, typeOfIndustry TINYINT UNSIGNED NOT NULL DEFAULT 0,
  logo MEDIUMBLOB NULL, minilogo MEDIUMBLOB NULL, flashImage MEDIUMBLOB NULL,
  isApplyBold BOOLEAN NOT NULL DEFAULT 0, isApplyColor BOOLEAN NOT NULL DEFAULT 0,
  isApplyAvator BOOLEAN NOT NULL DEFAULT 0, isApplyFlash BOOLEAN NOT NULL DEFAULT 0,
  password VARCHAR(100) NULL, mailLanguage VARCHAR(10) NOT NULL DEFAULT 'en-US',
  companyStatus VARCHAR(10) NOT NULL DEFAULT 'Active',
  isDeleted BOOLEAN NOT NULL DEFAULT 0
);

-- Postings bought by a company (the payments).
CREATE TABLE PostingStatus (
  postingStatusSid INT AUTO_INCREMENT PRIMARY KEY,
  companySid INT NOT NULL,
  userName VARCHAR(100) NOT NULL,
  planPurchase INT NOT NULL,
  statusType INT NOT NULL,
  createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  isDeleted BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE UserType (Sid INT PRIMARY KEY, UserType VARCHAR(50) NOT NULL);
CREATE TABLE CountryMaster (CountrySid INT PRIMARY KEY, name VARCHAR(100) NOT NULL);
CREATE TABLE ProvinceMaster (ProvinceSid INT PRIMARY KEY, CountrySid INT NOT NULL, name VARCHAR(100) NOT NULL);

DELIMITER //

CREATE OR REPLACE PROCEDURE spS_BrowseActiveCompany()
BEGIN
  SELECT companySid, name, isDeleted FROM Company WHERE companyStatus = 'Active' ORDER BY name;
END //

CREATE OR REPLACE PROCEDURE spS_BrowseNewCompany()
BEGIN
  SELECT c.companySid, c.name, COALESCE(c.RegNo, '') AS regNo, COALESCE(c.ContactName, '') AS contactName,
    COALESCE(c.ContactEmail, '') AS contactEmail, c.isDeleted,
    COALESCE(c.Phone1Countrycode, '') AS Phone1Countrycode, COALESCE(c.Phone2Areacode, '') AS Phone2Areacode,
    COALESCE(c.Phone3Phone, '') AS Phone3Phone, COALESCE(c.PhoneExt, '') AS PhoneExt,
    COALESCE(c.Address1, '') AS Address1, COALESCE(c.Address2, '') AS Address2, COALESCE(c.Address3, '') AS Address3,
    COALESCE(u.firstName, '') AS firstName, COALESCE(u.middleName, '') AS middleName, COALESCE(u.lastName, '') AS lastName,
    c.companyStatus
  FROM Company c
  LEFT JOIN CompanyUsers u ON u.companyUserSid = (SELECT MIN(f.companyUserSid) FROM CompanyUsers f WHERE f.companySid = c.companySid)
  WHERE c.companyStatus <> 'Active' AND c.isDeleted = 0
  ORDER BY c.companySid;
END //

CREATE OR REPLACE PROCEDURE spU_Company_isDeleted(IN companySid INT, IN isDeleted BOOLEAN)
BEGIN
  UPDATE Company c SET c.isDeleted = isDeleted WHERE c.companySid = companySid;
END //

CREATE OR REPLACE PROCEDURE spS_Company(IN companySid INT)
BEGIN
  SELECT * FROM Company c WHERE c.companySid = companySid;
END //

CREATE OR REPLACE PROCEDURE spI_Company(IN Address1 VARCHAR(100), IN Address2 VARCHAR(100), IN Address3 VARCHAR(100),
  IN city VARCHAR(50), IN description TEXT, IN Division VARCHAR(100), IN Fax1Countrycode VARCHAR(10), IN Fax2Areacode VARCHAR(10),
  IN Fax3Fax VARCHAR(20), IN name VARCHAR(100), IN Phone1Countrycode VARCHAR(10), IN Phone2Areacode VARCHAR(10),
  IN Phone3Phone VARCHAR(20), IN PhoneExt VARCHAR(10), IN ZipCode VARCHAR(20), IN MobilePhone VARCHAR(30), IN RegNo VARCHAR(50),
  IN Website VARCHAR(100), IN ContactName VARCHAR(100), IN PositionTitle VARCHAR(100), IN ContactEmail VARCHAR(100),
  IN countrySid INT, IN ProvinceSid INT, IN PostingNo INT, IN logo MEDIUMBLOB, IN minilogo MEDIUMBLOB,
  IN size TINYINT UNSIGNED, IN environment TINYINT UNSIGNED, OUT companySid INT)
BEGIN
  INSERT INTO Company (name, description, Division, Address1, Address2, Address3, city, ZipCode, countrySid, ProvinceSid,
    Phone1Countrycode, Phone2Areacode, Phone3Phone, PhoneExt, Fax1Countrycode, Fax2Areacode, Fax3Fax, MobilePhone, RegNo,
    PostingNo, Website, ContactName, PositionTitle, ContactEmail, logo, minilogo, size, environment)
  VALUES (name, description, Division, Address1, Address2, Address3, city, ZipCode, countrySid, ProvinceSid,
    Phone1Countrycode, Phone2Areacode, Phone3Phone, PhoneExt, Fax1Countrycode, Fax2Areacode, Fax3Fax, MobilePhone, RegNo,
    COALESCE(PostingNo, 0), Website, ContactName, PositionTitle, ContactEmail, logo, minilogo, COALESCE(size, 0), COALESCE(environment, 0));
  SET companySid = LAST_INSERT_ID();
END //

-- A NULL logo keeps the stored one, an empty status the stored status.
CREATE OR REPLACE PROCEDURE spU_Company(IN companySid INT, IN name VARCHAR(100), IN description TEXT, IN Division VARCHAR(100),
  IN Address1 VARCHAR(100), IN Address2 VARCHAR(100), IN Address3 VARCHAR(100), IN city VARCHAR(50), IN ZipCode VARCHAR(20),
  IN countrySid INT, IN ProvinceSid INT, IN Phone1Countrycode VARCHAR(10), IN Phone2Areacode VARCHAR(10), IN Phone3Phone VARCHAR(20),
  IN PhoneExt VARCHAR(10), IN Fax1Countrycode VARCHAR(10), IN Fax2Areacode VARCHAR(10), IN Fax3Fax VARCHAR(20),
  IN MobilePhone VARCHAR(30), IN RegNo VARCHAR(50), IN PostingNo INT, IN Website VARCHAR(100), IN PositionTitle VARCHAR(100),
  IN ContactEmail VARCHAR(100), IN ContactName VARCHAR(100), IN BlindAdName VARCHAR(100), IN size TINYINT UNSIGNED,
  IN environment TINYINT UNSIGNED, IN stage TINYINT UNSIGNED, IN style TINYINT UNSIGNED, IN coverage TINYINT UNSIGNED,
  IN typeOfIndustry TINYINT UNSIGNED, IN logo MEDIUMBLOB, IN minilogo MEDIUMBLOB, IN companyStatus VARCHAR(10))
BEGIN
  UPDATE Company c SET c.name = name, c.description = description, c.Division = Division, c.Address1 = Address1,
    c.Address2 = Address2, c.Address3 = Address3, c.city = city, c.ZipCode = ZipCode, c.countrySid = countrySid,
    c.ProvinceSid = ProvinceSid, c.Phone1Countrycode = Phone1Countrycode, c.Phone2Areacode = Phone2Areacode,
    c.Phone3Phone = Phone3Phone, c.PhoneExt = PhoneExt, c.Fax1Countrycode = Fax1Countrycode, c.Fax2Areacode = Fax2Areacode,
    c.Fax3Fax = Fax3Fax, c.MobilePhone = MobilePhone, c.RegNo = RegNo, c.PostingNo = PostingNo, c.Website = Website,
    c.PositionTitle = PositionTitle, c.ContactEmail = ContactEmail, c.ContactName = ContactName, c.BlindAdName = BlindAdName,
    c.size = size, c.environment = environment, c.stage = stage, c.style = style, c.coverage = coverage,
    c.typeOfIndustry = typeOfIndustry, c.logo = COALESCE(logo, c.logo), c.minilogo = COALESCE(minilogo, c.minilogo),
    c.companyStatus = COALESCE(NULLIF(companyStatus, ''), c.companyStatus)
  WHERE c.companySid = companySid;
END //

CREATE OR REPLACE PROCEDURE spU_CompanyBoldColor(IN companySid INT, IN isApplyBold BOOLEAN, IN isApplyColor BOOLEAN,
  IN isApplyAvator BOOLEAN, IN isApplyFlash BOOLEAN, IN flashImage MEDIUMBLOB)
BEGIN
  UPDATE Company c SET c.isApplyBold = isApplyBold, c.isApplyColor = isApplyColor, c.isApplyAvator = isApplyAvator,
    c.isApplyFlash = isApplyFlash, c.flashImage = COALESCE(flashImage, c.flashImage)
  WHERE c.companySid = companySid;
END //

CREATE OR REPLACE PROCEDURE spS_PostingStatus(IN companySid INT)
BEGIN
  SELECT ps.companySid, ps.userName, ps.planPurchase FROM PostingStatus ps
  WHERE ps.companySid = companySid AND ps.isDeleted = 0 ORDER BY ps.postingStatusSid;
END //

CREATE OR REPLACE PROCEDURE spI_PostingStatus(IN companySid INT, IN userName VARCHAR(100), IN planPurchase INT, IN statusType INT)
BEGIN
  INSERT INTO PostingStatus (companySid, userName, planPurchase, statusType) VALUES (companySid, userName, planPurchase, statusType);
END //

CREATE OR REPLACE PROCEDURE spS_Payment()
BEGIN
  SELECT ps.postingStatusSid, c.name, ps.userName, ps.planPurchase, ps.createdDate
  FROM PostingStatus ps JOIN Company c ON c.companySid = ps.companySid
  WHERE ps.isDeleted = 0 ORDER BY ps.postingStatusSid DESC;
END //

CREATE OR REPLACE PROCEDURE spU_PostingStatus_isDeleted(IN postingStatusSid INT, IN isDeleted BOOLEAN)
BEGIN
  UPDATE PostingStatus ps SET ps.isDeleted = isDeleted WHERE ps.postingStatusSid = postingStatusSid;
END //

CREATE OR REPLACE PROCEDURE spS_CompanyUsers(IN companySid INT)
BEGIN
  SELECT cu.companyUserSid, cu.companySid, c.name AS companyName, cu.firstName, cu.middleName, cu.lastName,
    cu.emailAddress, ut.UserType AS userType, cu.isAdmin
  FROM CompanyUsers cu JOIN Company c ON c.companySid = cu.companySid LEFT JOIN UserType ut ON ut.Sid = cu.userType
  WHERE cu.companySid = companySid ORDER BY cu.lastName, cu.firstName;
END //

CREATE OR REPLACE PROCEDURE spS_CompanyUsersByKey(IN companyUserSid INT)
BEGIN
  SELECT cu.firstName, cu.middleName, cu.lastName, cu.emailAddress, cu.password, ut.UserType AS userType, cu.isAdmin
  FROM CompanyUsers cu LEFT JOIN UserType ut ON ut.Sid = cu.userType
  WHERE cu.companyUserSid = companyUserSid;
END //

-- A taken e-mail address fails as SQL Server's unique index does (error 2601, index IX_CompanyUsers).
CREATE OR REPLACE PROCEDURE spI_CompanyUsers(IN companySid INT, IN emailAddress VARCHAR(100), IN firstName VARCHAR(50),
  IN middleName VARCHAR(50), IN lastName VARCHAR(50), IN password VARCHAR(100), IN pswEncr VARBINARY(256),
  IN pswValidTo DATETIME, IN userType INT, IN isAdmin BOOLEAN)
BEGIN
  DECLARE EXIT HANDLER FOR 1062 SIGNAL SQLSTATE '23000' SET MYSQL_ERRNO = 2601,
    MESSAGE_TEXT = 'Cannot insert duplicate key row in object CompanyUsers with unique index IX_CompanyUsers.';
  INSERT INTO CompanyUsers (companySid, emailAddress, firstName, middleName, lastName, password, pswEncr, pswValidTo, userType, isAdmin)
  VALUES (companySid, emailAddress, firstName, middleName, lastName, password, pswEncr, pswValidTo, COALESCE(userType, 3), COALESCE(isAdmin, 0));
END //

CREATE OR REPLACE PROCEDURE spU_CompanyUsers(IN companyUserSid INT, IN firstName VARCHAR(50), IN middleName VARCHAR(50),
  IN lastName VARCHAR(50), IN emailAddress VARCHAR(100), IN password VARCHAR(100), IN userType INT, IN isAdmin BOOLEAN)
BEGIN
  DECLARE EXIT HANDLER FOR 1062 SIGNAL SQLSTATE '23000' SET MYSQL_ERRNO = 2601,
    MESSAGE_TEXT = 'Cannot insert duplicate key row in object CompanyUsers with unique index IX_CompanyUsers.';
  UPDATE CompanyUsers cu SET cu.firstName = firstName, cu.middleName = middleName, cu.lastName = lastName,
    cu.emailAddress = emailAddress, cu.password = password, cu.userType = userType, cu.isAdmin = isAdmin
  WHERE cu.companyUserSid = companyUserSid;
END //

CREATE OR REPLACE PROCEDURE spS_UserType()
BEGIN
  SELECT Sid, UserType FROM UserType ORDER BY Sid;
END //

CREATE OR REPLACE PROCEDURE spS_AdminType(IN emailAddress VARCHAR(100))
BEGIN
  SELECT cu.adminUserType FROM CompanyUsers cu WHERE cu.emailAddress = emailAddress;
END //

-- Admin type 1 is the senior admin.
CREATE OR REPLACE PROCEDURE spU_AdminType(IN emailAddress VARCHAR(100), IN adminType INT)
BEGIN
  UPDATE CompanyUsers cu SET cu.adminUserType = adminType, cu.seniorAdmin = (adminType = 1) WHERE cu.emailAddress = emailAddress;
END //

CREATE OR REPLACE PROCEDURE spS_CompanyPosition(IN companySid INT)
BEGIN
  SELECT p.positionSid, p.positionName AS position_description FROM Position p WHERE p.companySid = companySid ORDER BY p.positionName;
END //

CREATE OR REPLACE PROCEDURE spS_CountryMaster_Display()
BEGIN
  SELECT CountrySid AS ID1, name AS Display FROM CountryMaster ORDER BY name;
END //

-- A NULL country lists every province.
CREATE OR REPLACE PROCEDURE spS_ProvinceMaster_Display(IN CountrySid INT)
BEGIN
  SELECT p.ProvinceSid AS ID1, p.name AS Display FROM ProvinceMaster p
  WHERE CountrySid IS NULL OR p.CountrySid = CountrySid ORDER BY p.name;
END //

-- Statistics: the totals are INT (the page reads them with GetInt32). Candidates (03-candidates.sql)
-- by age, degree and the industry and management function of the postings they applied to;
-- postings (05-postings.sql) by their status, industry, management function and salary.
CREATE OR REPLACE PROCEDURE sp_TotalCandidate()
BEGIN
  DECLARE total INT;
  SELECT COUNT(*) INTO total FROM Candidate;
  SELECT total AS TotalCandidate;
END //

CREATE OR REPLACE PROCEDURE sp_TotalPosting()
BEGIN
  DECLARE total INT;
  SELECT COUNT(*) INTO total FROM Position;
  SELECT total AS TotalPosting;
END //

CREATE OR REPLACE PROCEDURE sp_CountCandidateByIndustry()
BEGIN
  SELECT i.description AS Industry, COUNT(DISTINCT o.candidateSid) AS Candidates
  FROM OpenJobStatus o JOIN Position p ON p.positionSid = o.positionSid JOIN Industry i ON i.sid = p.industrySid
  GROUP BY i.description ORDER BY i.description;
END //

CREATE OR REPLACE PROCEDURE sp_CountCandidateByFunction()
BEGIN
  SELECT m.description AS `Function`, COUNT(DISTINCT o.candidateSid) AS Candidates
  FROM OpenJobStatus o JOIN Position p ON p.positionSid = o.positionSid JOIN ManagementFunction m ON m.sid = p.managementFunctionSid
  GROUP BY m.description ORDER BY m.description;
END //

CREATE OR REPLACE PROCEDURE sp_CountCandidateByAge()
BEGIN
  SELECT CONCAT(FLOOR((YEAR(CURDATE()) - c.birthYear) / 10) * 10, 's') AS Age, COUNT(*) AS Candidates
  FROM Candidate c WHERE c.birthYear > 0 GROUP BY Age ORDER BY Age;
END //

CREATE OR REPLACE PROCEDURE sp_CountCandidateByDegree()
BEGIN
  SELECT q.degreeName AS Degree, COUNT(DISTINCT q.candidateSid) AS Candidates FROM CandidateQualification q
  WHERE q.degreeName <> '' GROUP BY q.degreeName ORDER BY q.degreeName;
END //

CREATE OR REPLACE PROCEDURE sp_CountOpenJobByIndustry()
BEGIN
  SELECT i.description AS Industry, COUNT(*) AS Postings FROM Position p JOIN JobPostingStatus s ON s.id = p.statusSid AND s.name = 'Open'
  LEFT JOIN Industry i ON i.sid = p.industrySid GROUP BY i.description ORDER BY i.description;
END //

CREATE OR REPLACE PROCEDURE sp_CountOpenJobByFunction()
BEGIN
  SELECT m.description AS `Function`, COUNT(*) AS Postings FROM Position p JOIN JobPostingStatus s ON s.id = p.statusSid AND s.name = 'Open'
  LEFT JOIN ManagementFunction m ON m.sid = p.managementFunctionSid GROUP BY m.description ORDER BY m.description;
END //

CREATE OR REPLACE PROCEDURE sp_CountOpenJobBySalary()
BEGIN
  SELECT CONCAT(FLOOR(p.annualBaseSalary / 10000) * 10000, ' - ', FLOOR(p.annualBaseSalary / 10000) * 10000 + 9999) AS Salary, COUNT(*) AS Postings
  FROM Position p JOIN JobPostingStatus s ON s.id = p.statusSid AND s.name = 'Open'
  WHERE p.annualBaseSalary > 0 GROUP BY FLOOR(p.annualBaseSalary / 10000) ORDER BY FLOOR(p.annualBaseSalary / 10000);
END //

CREATE OR REPLACE PROCEDURE sp_CountClosedJobByIndustry()
BEGIN
  SELECT i.description AS Industry, COUNT(*) AS Postings FROM Position p JOIN JobPostingStatus s ON s.id = p.statusSid AND s.name = 'Closed'
  LEFT JOIN Industry i ON i.sid = p.industrySid GROUP BY i.description ORDER BY i.description;
END //

CREATE OR REPLACE PROCEDURE sp_CountClosedJobByFunction()
BEGIN
  SELECT m.description AS `Function`, COUNT(*) AS Postings FROM Position p JOIN JobPostingStatus s ON s.id = p.statusSid AND s.name = 'Closed'
  LEFT JOIN ManagementFunction m ON m.sid = p.managementFunctionSid GROUP BY m.description ORDER BY m.description;
END //

DELIMITER ;

INSERT INTO UserType (Sid, UserType) VALUES (1, 'Administrator'), (2, 'Recruiter'), (3, 'CompanyUser');
INSERT INTO CountryMaster (CountrySid, name) VALUES (1, 'Canada'), (2, 'China'), (3, 'United States');
INSERT INTO ProvinceMaster (ProvinceSid, CountrySid, name) VALUES
  (1, 1, 'Ontario'), (2, 1, 'Quebec'), (3, 2, 'Beijing'), (4, 2, 'Guangdong'), (5, 2, 'Shanghai'),
  (6, 3, 'California'), (7, 3, 'New York');

-- Posting option prices (USD) and the site logo pop-up switch.
INSERT INTO Configuration (configName, configValue) VALUES
  ('flashLogoPrice', '20'), ('starAvatorPrice', '10'), ('boldStypePrice', '5'), ('colorPrice', '5'), ('basePrice', '100'),
  ('showLogo', 'false');
