-- Reward partners, their point currencies and the currencies' rate changes.

CREATE TABLE IF NOT EXISTS RewardPartner (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  providerName VARCHAR(100) NOT NULL,
  contactPersonName VARCHAR(100) NOT NULL DEFAULT '',
  contactPersonEmail VARCHAR(100) NOT NULL DEFAULT '',
  contactPersonPhone VARCHAR(50) NOT NULL DEFAULT '',
  faxNo VARCHAR(50) NOT NULL DEFAULT '',
  mailingAddress1 VARCHAR(200) NOT NULL DEFAULT '',
  mailingAddress2 VARCHAR(200) NOT NULL DEFAULT '',
  primaryColor VARCHAR(20) NOT NULL DEFAULT '',
  secondaryColor VARCHAR(20) NOT NULL DEFAULT '',
  disclaimer VARCHAR(2000) NOT NULL DEFAULT '',
  currencyOfPoint INT NOT NULL DEFAULT 0,
  ratio DECIMAL(18,4) NOT NULL DEFAULT 0,
  pointSymbol VARCHAR(20) NOT NULL DEFAULT '',
  providerStatus VARCHAR(5) NOT NULL DEFAULT '',
  programDescription VARCHAR(2000) NOT NULL DEFAULT '',
  urlOfProvider VARCHAR(200) NOT NULL DEFAULT '',
  isDeleted BOOLEAN NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS RTPCurrency (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  currencyName VARCHAR(50) NOT NULL,
  symbol VARCHAR(10) NOT NULL DEFAULT '',
  rate DECIMAL(18,4) NOT NULL,
  createdDate DATETIME NOT NULL,
  createdBy INT NOT NULL
);

CREATE TABLE IF NOT EXISTS RTPCurrencyAudit (
  sid INT AUTO_INCREMENT PRIMARY KEY,
  currencySid INT NOT NULL,
  rate DECIMAL(18,4) NOT NULL,
  modifiedDate DATETIME NOT NULL,
  modifiedBy INT NOT NULL
);

DELIMITER //

CREATE OR REPLACE PROCEDURE spS_BrowseRewardPartner()
BEGIN
  SELECT sid AS Sid, providerName, isDeleted FROM RewardPartner ORDER BY providerName;
END //

CREATE OR REPLACE PROCEDURE spS_RewardPartner(IN sid INT)
BEGIN
  SELECT * FROM RewardPartner r WHERE r.sid = sid;
END //

CREATE OR REPLACE PROCEDURE spI_RewardPartner(OUT sid INT, IN providerName VARCHAR(100), IN contactPersonName VARCHAR(100),
  IN contactPersonEmail VARCHAR(100), IN contactPersonPhone VARCHAR(50), IN faxNo VARCHAR(50), IN mailingAddress1 VARCHAR(200),
  IN mailingAddress2 VARCHAR(200), IN primaryColor VARCHAR(20), IN secondaryColor VARCHAR(20), IN disclaimer VARCHAR(2000),
  IN currencyOfPoint INT, IN ratio DECIMAL(18,4), IN pointSymbol VARCHAR(20), IN providerStatus VARCHAR(5),
  IN programDescription VARCHAR(2000), IN urlOfProvider VARCHAR(200))
BEGIN
  INSERT INTO RewardPartner (providerName, contactPersonName, contactPersonEmail, contactPersonPhone, faxNo, mailingAddress1,
    mailingAddress2, primaryColor, secondaryColor, disclaimer, currencyOfPoint, ratio, pointSymbol, providerStatus,
    programDescription, urlOfProvider)
  VALUES (providerName, contactPersonName, contactPersonEmail, contactPersonPhone, faxNo, mailingAddress1,
    mailingAddress2, primaryColor, secondaryColor, disclaimer, currencyOfPoint, ratio, pointSymbol, providerStatus,
    programDescription, urlOfProvider);
  SET sid = LAST_INSERT_ID();
END //

CREATE OR REPLACE PROCEDURE spU_RewardPartner(IN sid INT, IN providerName VARCHAR(100), IN contactPersonName VARCHAR(100),
  IN contactPersonEmail VARCHAR(100), IN contactPersonPhone VARCHAR(50), IN faxNo VARCHAR(50), IN mailingAddress1 VARCHAR(200),
  IN mailingAddress2 VARCHAR(200), IN primaryColor VARCHAR(20), IN secondaryColor VARCHAR(20), IN disclaimer VARCHAR(2000),
  IN currencyOfPoint INT, IN ratio DECIMAL(18,4), IN pointSymbol VARCHAR(20), IN providerStatus VARCHAR(5),
  IN programDescription VARCHAR(2000), IN urlOfProvider VARCHAR(200))
BEGIN
  UPDATE RewardPartner r SET r.providerName = providerName, r.contactPersonName = contactPersonName,
    r.contactPersonEmail = contactPersonEmail, r.contactPersonPhone = contactPersonPhone, r.faxNo = faxNo,
    r.mailingAddress1 = mailingAddress1, r.mailingAddress2 = mailingAddress2, r.primaryColor = primaryColor,
    r.secondaryColor = secondaryColor, r.disclaimer = disclaimer, r.currencyOfPoint = currencyOfPoint, r.ratio = ratio,
    r.pointSymbol = pointSymbol, r.providerStatus = providerStatus, r.programDescription = programDescription,
    r.urlOfProvider = urlOfProvider
  WHERE r.sid = sid;
END //

CREATE OR REPLACE PROCEDURE spU_RewardPartner_isDeleted(IN sid INT, IN isDeleted BOOLEAN)
BEGIN
  UPDATE RewardPartner r SET r.isDeleted = isDeleted WHERE r.sid = sid;
END //

CREATE OR REPLACE PROCEDURE spI_RTPCurrency(OUT sid INT, IN currencyName VARCHAR(50), IN rate DECIMAL(18,4), IN symbol VARCHAR(10),
  IN createdDate DATETIME, IN createdBy INT)
BEGIN
  INSERT INTO RTPCurrency (currencyName, symbol, rate, createdDate, createdBy)
  VALUES (currencyName, symbol, rate, createdDate, createdBy);
  SET sid = LAST_INSERT_ID();
END //

-- Every currency when sid is 0.
CREATE OR REPLACE PROCEDURE spS_RTPCurrency(IN sid INT)
BEGIN
  SELECT c.sid, c.currencyName, c.symbol, c.rate FROM RTPCurrency c WHERE sid = 0 OR c.sid = sid ORDER BY c.sid;
END //

CREATE OR REPLACE PROCEDURE spU_RTPCurrency_Rate(IN sid INT, IN rate DECIMAL(18,4), IN modifiedDate DATETIME, IN modifiedBy INT)
BEGIN
  UPDATE RTPCurrency c SET c.rate = rate WHERE c.sid = sid;
  INSERT INTO RTPCurrencyAudit (currencySid, rate, modifiedDate, modifiedBy) VALUES (sid, rate, modifiedDate, modifiedBy);
END //

CREATE OR REPLACE PROCEDURE spS_RTPCurrencyAudit()
BEGIN
  SELECT a.sid, c.currencyName, a.rate, a.modifiedDate
  FROM RTPCurrencyAudit a JOIN RTPCurrency c ON c.sid = a.currencySid
  ORDER BY a.modifiedDate DESC, a.sid DESC;
END //

DELIMITER ;

-- The base currency, so a partner can be registered before any other currency is added.
INSERT INTO RTPCurrency (currencyName, symbol, rate, createdDate, createdBy) VALUES ('US dollar', '$', 1, NOW(), 1);
