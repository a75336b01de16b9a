-- Candidates: their résumés, the jobs they applied to (with the rewards earned there) and their
-- membership credentials.

CREATE TABLE IF NOT EXISTS Candidate (
  candidateSid INT AUTO_INCREMENT PRIMARY KEY,
  firstName VARCHAR(50) NOT NULL DEFAULT '',
  lastName VARCHAR(50) NOT NULL DEFAULT '',
  emailAddress VARCHAR(100) NOT NULL DEFAULT '',
  password VARCHAR(100) NOT NULL DEFAULT '',
  homeAddrLine1 VARCHAR(100) NOT NULL DEFAULT '',
  homeAddrLine2 VARCHAR(100) NOT NULL DEFAULT '',
  city VARCHAR(50) NOT NULL DEFAULT '',
  homeProvinceName VARCHAR(50) NOT NULL DEFAULT '',
  homeCountryName VARCHAR(50) NOT NULL DEFAULT '',
  zipCode VARCHAR(20) NOT NULL DEFAULT '',
  phone1CountryCode VARCHAR(10) NOT NULL DEFAULT '', phone1AreaCode VARCHAR(10) NOT NULL DEFAULT '',
  phone1Phone VARCHAR(20) NOT NULL DEFAULT '', phone1Ext VARCHAR(10) NOT NULL DEFAULT '',
  phone2CountryCode VARCHAR(10) NOT NULL DEFAULT '', phone2AreaCode VARCHAR(10) NOT NULL DEFAULT '',
  phone2Phone VARCHAR(20) NOT NULL DEFAULT '', phone2Ext VARCHAR(10) NOT NULL DEFAULT '',
  phone3CountryCode VARCHAR(10) NOT NULL DEFAULT '', phone3AreaCode VARCHAR(10) NOT NULL DEFAULT '',
  phone3Phone VARCHAR(20) NOT NULL DEFAULT '', phone3Ext VARCHAR(10) NOT NULL DEFAULT '',
  phone4CountryCode VARCHAR(10) NOT NULL DEFAULT '', phone4AreaCode VARCHAR(10) NOT NULL DEFAULT '',
  phone4Phone VARCHAR(20) NOT NULL DEFAULT '', phone4Ext VARCHAR(10) NOT NULL DEFAULT '',
  birthDay INT NOT NULL DEFAULT -1,
  birthMonth INT NOT NULL DEFAULT -1,
  birthYear INT NOT NULL DEFAULT -1,
  birthCountry VARCHAR(50) NOT NULL DEFAULT '',
  birthProvince VARCHAR(50) NOT NULL DEFAULT '',
  citizenship VARCHAR(50) NOT NULL DEFAULT '',
  ethnicitySid INT NOT NULL DEFAULT 0,
  ethnicityDescription VARCHAR(50) NOT NULL DEFAULT '',
  status INT NOT NULL DEFAULT 0,
  createdDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  isDeleted BOOLEAN NOT NULL DEFAULT 0,
  isPurchased BOOLEAN NOT NULL DEFAULT 0,
  remarks VARCHAR(500) NOT NULL DEFAULT '',
  rtpSid INT NULL
);

CREATE TABLE IF NOT EXISTS Position (positionSid INT AUTO_INCREMENT PRIMARY KEY);
ALTER TABLE Position ADD COLUMN IF NOT EXISTS positionName VARCHAR(100) NOT NULL DEFAULT '';

-- A candidate's application to a job and the reward earned there, reconciled once issued.
CREATE TABLE IF NOT EXISTS OpenJobStatus (
  openJobStatusSid INT AUTO_INCREMENT PRIMARY KEY,
  candidateSid INT NOT NULL,
  positionSid INT NOT NULL,
  appliedDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  reward DECIMAL(12,2) NOT NULL DEFAULT 0,
  isReconciled BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE CandidateQualification (
  candidateSid INT NOT NULL,
  gradYear INT NOT NULL DEFAULT 0,
  schoolProgName VARCHAR(100) NOT NULL DEFAULT '',
  countryName VARCHAR(50) NOT NULL DEFAULT '',
  degreeName VARCHAR(100) NOT NULL DEFAULT '',
  major VARCHAR(100) NOT NULL DEFAULT '',
  profCertName VARCHAR(100) NOT NULL DEFAULT '',
  description VARCHAR(500) NOT NULL DEFAULT ''
);

CREATE TABLE CandidateCompensation (
  candidateSid INT PRIMARY KEY,
  annualBaseSalary DECIMAL(12,2) NOT NULL DEFAULT 0,
  overMonths INT NOT NULL DEFAULT 12,
  currencySid INT NOT NULL DEFAULT 0,
  currencyName VARCHAR(50) NOT NULL DEFAULT '',
  expectSalary DOUBLE NOT NULL DEFAULT 0,
  fixedBonus DECIMAL(12,2) NOT NULL DEFAULT 0,
  variableBonus DECIMAL(5,2) NOT NULL DEFAULT 0,
  variableBasisname VARCHAR(100) NOT NULL DEFAULT '',
  housing DECIMAL(12,2) NOT NULL DEFAULT 0,
  housingAllowance DECIMAL(12,2) NOT NULL DEFAULT 0,
  fixedCashAllowance DECIMAL(12,2) NOT NULL DEFAULT 0,
  variableCashAllowance DECIMAL(12,2) NOT NULL DEFAULT 0,
  isMedicalInsurance BOOLEAN NOT NULL DEFAULT 0,
  isLifeInsurance BOOLEAN NOT NULL DEFAULT 0,
  isDisabilityInsurance BOOLEAN NOT NULL DEFAULT 0,
  isDentalInsurance BOOLEAN NOT NULL DEFAULT 0,
  optionsSid INT NOT NULL DEFAULT 0,
  stockPlanName VARCHAR(100) NOT NULL DEFAULT '',
  otherBenefits VARCHAR(500) NOT NULL DEFAULT ''
);

CREATE TABLE CandidateReference (
  candidateSid INT NOT NULL,
  referenceName VARCHAR(100) NOT NULL DEFAULT '',
  position VARCHAR(100) NOT NULL DEFAULT '',
  company VARCHAR(100) NOT NULL DEFAULT '',
  phone VARCHAR(50) NOT NULL DEFAULT '',
  email VARCHAR(100) NOT NULL DEFAULT '',
  relationship VARCHAR(100) NOT NULL DEFAULT ''
);

CREATE TABLE CandidateProExperience (
  proExperienceSid INT AUTO_INCREMENT PRIMARY KEY,
  candidateSid INT NOT NULL,
  fromMonth VARCHAR(2) NOT NULL DEFAULT '', fromYear VARCHAR(4) NOT NULL DEFAULT '',
  toMonth VARCHAR(2) NOT NULL DEFAULT '01', toYear VARCHAR(4) NOT NULL DEFAULT '0001',
  parentCompanyName VARCHAR(100) NOT NULL DEFAULT '',
  parentCompanyCity VARCHAR(50) NOT NULL DEFAULT '',
  parentCompanyProvince VARCHAR(50) NOT NULL DEFAULT '',
  parentCompanyCountry VARCHAR(50) NOT NULL DEFAULT '',
  hiringDeptName VARCHAR(100) NOT NULL DEFAULT '',
  hiringDeptCity VARCHAR(50) NOT NULL DEFAULT '',
  hiringDeptProvince VARCHAR(50) NOT NULL DEFAULT '',
  hiringDeptCounrty VARCHAR(50) NOT NULL DEFAULT '',
  positionName VARCHAR(100) NOT NULL DEFAULT '',
  directSupervisor VARCHAR(100) NOT NULL DEFAULT '',
  firstLineReports VARCHAR(100) NOT NULL DEFAULT '', firstLineReport2 VARCHAR(100) NOT NULL DEFAULT '',
  firstLineReport3 VARCHAR(100) NOT NULL DEFAULT '', firstLineReport4 VARCHAR(100) NOT NULL DEFAULT '',
  firstLineReport5 VARCHAR(100) NOT NULL DEFAULT '', firstLineReport6 VARCHAR(100) NOT NULL DEFAULT '',
  firstLineReport7 VARCHAR(100) NOT NULL DEFAULT '', firstLineReport8 VARCHAR(100) NOT NULL DEFAULT '',
  firstLineReport9 VARCHAR(100) NOT NULL DEFAULT '', firstLineReport10 VARCHAR(100) NOT NULL DEFAULT '',
  totalNumberOfReports VARCHAR(10) NOT NULL DEFAULT ''
);

-- The lines of one professional experience; kind is Responsibility, Achievement or WinningAttribute.
CREATE TABLE CandidateProExperienceItem (
  proExperienceSid INT NOT NULL,
  kind VARCHAR(20) NOT NULL,
  description VARCHAR(500) NOT NULL
);

-- The candidate's one-line lists; kind is Dialect, Personality, OtherWinningAttribute,
-- Achievement, WinningAttribute or HiddenCompany.
CREATE TABLE CandidateItem (
  candidateSid INT NOT NULL,
  kind VARCHAR(30) NOT NULL,
  description VARCHAR(500) NOT NULL
);

-- placeInList 0-2 for the languages; a row with directSupervisorSid set answers the supervisor question.
CREATE TABLE CandidateLanguage (
  candidateSid INT NOT NULL,
  placeInList INT NOT NULL DEFAULT 0,
  language VARCHAR(50) NOT NULL DEFAULT '',
  writeReport VARCHAR(10) NOT NULL DEFAULT '',
  makePresentation VARCHAR(10) NOT NULL DEFAULT '',
  directSupervisorSid INT NOT NULL DEFAULT 0,
  directSupervisor VARCHAR(10) NOT NULL DEFAULT ''
);

CREATE TABLE CandidateResumeUploadStatus (
  candidateSid INT PRIMARY KEY,
  originalResumeName VARCHAR(200) NOT NULL DEFAULT '',
  savedResumeName VARCHAR(200) NOT NULL DEFAULT ''
);

CREATE TABLE OctopusMembershipCredentials (
  candidateSid INT PRIMARY KEY,
  cardNumber VARCHAR(50) NOT NULL DEFAULT '',
  membershipNumber VARCHAR(50) NOT NULL DEFAULT '',
  identityNumber VARCHAR(50) NOT NULL DEFAULT '',
  passportNumber VARCHAR(50) NOT NULL DEFAULT ''
);

-- One row per candidate and job applied to (JobID 0 when none), as the browse grids show them.
CREATE OR REPLACE VIEW CandidateBrowse AS
  SELECT c.candidateSid AS CandidateID, IFNULL(o.positionSid, 0) AS JobID,
    CONCAT(c.firstName, ' ', c.lastName) AS Name, c.emailAddress AS Email, c.isDeleted,
    c.createdDate AS RegistrationDate, o.appliedDate AS AppliedDate, c.status AS Status, c.remarks AS Remarks,
    c.isPurchased
  FROM Candidate c LEFT JOIN OpenJobStatus o ON o.candidateSid = c.candidateSid;

DELIMITER //

CREATE OR REPLACE PROCEDURE pr_GetCandidates()
BEGIN
  SELECT CandidateID, JobID, Name, Email, isDeleted, RegistrationDate, AppliedDate, Status
  FROM CandidateBrowse WHERE isDeleted = 0;
END //

CREATE OR REPLACE PROCEDURE spS_PerCandidates()
BEGIN
  SELECT CandidateID, JobID, Name, Email, isDeleted, RegistrationDate AS createDate, RegistrationDate, AppliedDate, Status, Remarks
  FROM CandidateBrowse WHERE isDeleted = 0;
END //

CREATE OR REPLACE PROCEDURE spS_DeletedCandidates()
BEGIN
  SELECT CandidateID, JobID, Name, Email, isDeleted, RegistrationDate, AppliedDate, Status, Remarks
  FROM CandidateBrowse WHERE isDeleted = 1;
END //

-- The candidates who bought a CV writer's help.
CREATE OR REPLACE PROCEDURE spS_PurchasedCandidates()
BEGIN
  SELECT CandidateID, JobID, Name, Email, isDeleted, RegistrationDate, AppliedDate, Status, Remarks
  FROM CandidateBrowse WHERE isPurchased = 1 AND isDeleted = 0;
END //

CREATE OR REPLACE PROCEDURE spU_CandidateIsDeleted(IN candidateSid INT, IN isDeleted BOOLEAN)
BEGIN
  UPDATE Candidate c SET c.isDeleted = isDeleted WHERE c.candidateSid = candidateSid;
END //

CREATE OR REPLACE PROCEDURE spU_CandidateRemarks(IN candidateSid INT, IN remarks VARCHAR(500))
BEGIN
  UPDATE Candidate c SET c.remarks = remarks WHERE c.candidateSid = candidateSid;
END //

CREATE OR REPLACE PROCEDURE spU_CandidateStatus(IN candidateSid INT, IN status INT)
BEGIN
  UPDATE Candidate c SET c.status = status WHERE c.candidateSid = candidateSid;
END //

CREATE OR REPLACE PROCEDURE spS_Candidate(IN candidateSid INT)
BEGIN
  SELECT c.*, CONCAT(c.firstName, ' ', c.lastName) AS fullName, 'Home' AS phoneType1description,
    'Office' AS phoneType2description, 'Mobile' AS phoneType3description, 'Fax' AS phoneType4description
  FROM Candidate c WHERE c.candidateSid = candidateSid;
END //

CREATE OR REPLACE PROCEDURE spS_CandidateItem(IN candidateSid INT, IN kind VARCHAR(30))
BEGIN
  SELECT i.description FROM CandidateItem i WHERE i.candidateSid = candidateSid AND i.kind = kind;
END //

CREATE OR REPLACE PROCEDURE spS_CandidateQualification(IN candidateSid INT)
BEGIN
  SELECT q.* FROM CandidateQualification q WHERE q.candidateSid = candidateSid ORDER BY q.gradYear;
END //

CREATE OR REPLACE PROCEDURE spS_CandidateCompensation(IN candidateSid INT)
BEGIN
  SELECT p.* FROM CandidateCompensation p WHERE p.candidateSid = candidateSid;
END //

CREATE OR REPLACE PROCEDURE spS_CandidateReference(IN candidateSid INT)
BEGIN
  SELECT r.* FROM CandidateReference r WHERE r.candidateSid = candidateSid;
END //

-- The experiences, latest first.
CREATE OR REPLACE PROCEDURE spS_CandidateProExperience(IN candidateSid INT)
BEGIN
  SELECT e.* FROM CandidateProExperience e WHERE e.candidateSid = candidateSid ORDER BY e.fromYear DESC, e.fromMonth DESC;
END //

CREATE OR REPLACE PROCEDURE spS_CandidateProExperienceItem(IN proExperienceSid INT, IN kind VARCHAR(20))
BEGIN
  SELECT i.description FROM CandidateProExperienceItem i WHERE i.proExperienceSid = proExperienceSid AND i.kind = kind;
END //

CREATE OR REPLACE PROCEDURE spS_CandidateLanguage(IN candidateSid INT)
BEGIN
  SELECT l.* FROM CandidateLanguage l WHERE l.candidateSid = candidateSid ORDER BY l.directSupervisorSid, l.placeInList;
END //

CREATE OR REPLACE PROCEDURE spS_CandidateResumeUploadStatus(IN candidateSid INT)
BEGIN
  SELECT u.* FROM CandidateResumeUploadStatus u WHERE u.candidateSid = candidateSid;
END //

CREATE OR REPLACE PROCEDURE spS_OctopusMembershipCredentials(IN candidateSid INT)
BEGIN
  SELECT m.* FROM OctopusMembershipCredentials m WHERE m.candidateSid = candidateSid;
END //

CREATE OR REPLACE PROCEDURE pr_GetCandidateAppliedJobHistory(IN CandidateSid INT, IN rtpName VARCHAR(100))
BEGIN
  SELECT o.appliedDate AS AppliedDate, o.positionSid AS PositionSid, p.positionName AS PositionName
  FROM OpenJobStatus o JOIN Position p ON p.positionSid = o.positionSid
  WHERE o.candidateSid = CandidateSid ORDER BY o.appliedDate DESC;
END //

-- The reward partners of a candidate (RewardPartner is in 07-rewardpartners.sql).
CREATE OR REPLACE PROCEDURE spS_CandidateRTP(IN candidateSid INT)
BEGIN
  SELECT r.* FROM RewardPartner r JOIN Candidate c ON c.rtpSid = r.sid WHERE c.candidateSid = candidateSid;
END //

-- Each candidate's rewards not yet reconciled (all candidates when candidateSid is 0).
CREATE OR REPLACE PROCEDURE spS_CandidateReward(IN candidateSid INT)
BEGIN
  SELECT c.candidateSid AS Sid, CONCAT(c.firstName, ' ', c.lastName) AS Name, c.emailAddress AS Email, SUM(o.reward) AS Balance
  FROM Candidate c JOIN OpenJobStatus o ON o.candidateSid = c.candidateSid
  WHERE o.isReconciled = 0 AND o.reward > 0 AND (candidateSid = 0 OR c.candidateSid = candidateSid)
  GROUP BY c.candidateSid, c.firstName, c.lastName, c.emailAddress ORDER BY c.candidateSid;
END //

CREATE OR REPLACE PROCEDURE spS_RewardBalanceDetail(IN candidateSid INT)
BEGIN
  SELECT o.positionSid, p.positionName, o.reward
  FROM OpenJobStatus o JOIN Position p ON p.positionSid = o.positionSid
  WHERE o.candidateSid = candidateSid AND o.isReconciled = 0 AND o.reward > 0;
END //

CREATE OR REPLACE PROCEDURE spU_OpenJobStatus_Reconcile(IN candidateSid INT, IN isReconciled BOOLEAN)
BEGIN
  UPDATE OpenJobStatus o SET o.isReconciled = isReconciled WHERE o.candidateSid = candidateSid AND o.reward > 0;
END //

DELIMITER ;
