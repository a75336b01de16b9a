-- Sign-in and site configuration: company users (admins among them) and configuration rows.

CREATE TABLE CompanyUsers (
  companyUserSid INT AUTO_INCREMENT PRIMARY KEY,
  companySid INT NULL,
  emailAddress VARCHAR(100) NOT NULL,
  firstName VARCHAR(50) NOT NULL DEFAULT '',
  middleName VARCHAR(50) NULL,
  lastName VARCHAR(50) NOT NULL DEFAULT '',
  password VARCHAR(100) NOT NULL,
  pswEncr VARBINARY(256) NULL,
  pswValidTo DATETIME NULL,
  userType INT NOT NULL DEFAULT 3,
  isAdmin BOOLEAN NOT NULL DEFAULT 0,
  seniorAdmin BOOLEAN NOT NULL DEFAULT 0,
  adminUserType INT NOT NULL DEFAULT 0,
  isDeleted BOOLEAN NOT NULL DEFAULT 0,
  UNIQUE KEY IX_CompanyUsers (emailAddress)
);

CREATE TABLE Configuration (
  configName VARCHAR(50) PRIMARY KEY,
  configValue VARCHAR(500) NOT NULL DEFAULT ''
);

DELIMITER //

-- The user with this e-mail address and stored password form; each attempt is written to LoginAudit.
CREATE PROCEDURE spS_RetrieveCompanySid(IN emailAddress VARCHAR(100), IN password VARCHAR(100))
BEGIN
  INSERT INTO LoginAudit (LoggedInSid, EmailAddress, UserType, loginSuccess, isAdmin)
  SELECT IFNULL(MAX(cu.companyUserSid), 0), emailAddress, IFNULL(MAX(cu.userType), 0), COUNT(cu.companyUserSid) > 0, IFNULL(MAX(cu.isAdmin), 0)
  FROM CompanyUsers cu
  WHERE cu.emailAddress = emailAddress AND cu.password = password AND cu.isDeleted = 0;
  SELECT cu.companyUserSid, cu.emailAddress, cu.firstName, cu.lastName, cu.isAdmin, cu.seniorAdmin, cu.adminUserType
  FROM CompanyUsers cu
  WHERE cu.emailAddress = emailAddress AND cu.password = password AND cu.isDeleted = 0;
END //

CREATE PROCEDURE spS_Configuration()
BEGIN
  SELECT configName, configValue FROM Configuration;
END //

CREATE PROCEDURE spU_Configuration(IN configName VARCHAR(50), IN configValue VARCHAR(500))
BEGIN
  INSERT INTO Configuration (configName, configValue) VALUES (configName, configValue)
  ON DUPLICATE KEY UPDATE configValue = VALUES(configValue);
END //

DELIMITER ;

-- The first senior admin (password "admin"; the stored form is CompanyDBUtil.GetEncryptPassword's).
INSERT INTO CompanyUsers (emailAddress, firstName, lastName, password, userType, isAdmin, seniorAdmin, adminUserType)
VALUES ('admin@example.com', 'Site', 'Admin', SHA2('admin', 256), 1, 1, 1, 1);

-- Errors are mailed through this server (the mail lands in the pickup folder).
INSERT INTO Configuration (configName, configValue) VALUES
  ('smtpServerName', 'localhost'), ('smtpUser', ''), ('smtpPassword', '');
