-- Hospital sign-in and shared metadata: hospitals, accounts, subsystems, roles and rights, the
-- maintainable tables (G_S_Table, G_S_Table_Field, View_ConfrimDelete) and the department dictionary.

CREATE TABLE G_B_Hospital (
  HospitalID VARCHAR(20) PRIMARY KEY,
  HospitalName VARCHAR(100) NOT NULL
);

CREATE TABLE G_B_Account (
  AccountID VARCHAR(30) PRIMARY KEY,
  AccountName VARCHAR(50) NOT NULL DEFAULT '',
  Password VARCHAR(50) NOT NULL,
  HospitalID VARCHAR(20) NOT NULL,
  isDelete CHAR(1) NOT NULL DEFAULT '0'
);

CREATE TABLE G_S_SubSys (
  SubSysID VARCHAR(20) PRIMARY KEY,
  SubSysName VARCHAR(50) NOT NULL
);

-- The rights a subsystem offers.
CREATE TABLE G_S_SubSys_Right (
  SubSysID VARCHAR(20) NOT NULL,
  Rights VARCHAR(50) NOT NULL,
  UseableFlag CHAR(1) NOT NULL DEFAULT '1',
  PRIMARY KEY (SubSysID, Rights)
);

-- A role holds a comma list of its subsystem's rights.
CREATE TABLE G_B_Role (
  SubsysID VARCHAR(20) NOT NULL,
  RoleName VARCHAR(50) NOT NULL,
  RoleRight VARCHAR(1000) NOT NULL DEFAULT '',
  PRIMARY KEY (SubsysID, RoleName)
);

CREATE TABLE G_B_Account_Role (
  AccountID VARCHAR(30) NOT NULL,
  SubsysID VARCHAR(20) NOT NULL,
  RoleName VARCHAR(50) NOT NULL,
  PRIMARY KEY (AccountID, SubsysID)
);

-- Dictionary tables maintained through the generic pages (MaintFlag 1 shows them in the tree).
CREATE TABLE G_S_Table (
  TableName VARCHAR(50) PRIMARY KEY,
  CName VARCHAR(50) NOT NULL,
  No INT NOT NULL DEFAULT 0,
  MaintFlag CHAR(1) NOT NULL DEFAULT '1'
);

-- Tables with pages of their own whose soft-deleted rows are confirmed through View_ConfrimDelete.
CREATE TABLE G_S_Table_View (
  TableName VARCHAR(50) PRIMARY KEY,
  CName VARCHAR(50) NOT NULL,
  No INT NOT NULL DEFAULT 0,
  isHospitalID CHAR(1) NOT NULL DEFAULT '1'
);

-- The columns of both kinds of table; isList marks the columns a list shows.
CREATE TABLE G_S_Table_Field (
  TableName VARCHAR(50) NOT NULL,
  FieldName VARCHAR(50) NOT NULL,
  FieldCName VARCHAR(50) NOT NULL,
  PrimaryKeyFlag CHAR(1) NOT NULL DEFAULT '0',
  isList CHAR(1) NOT NULL DEFAULT '1',
  PRIMARY KEY (TableName, FieldName)
);

CREATE VIEW View_ConfrimDelete AS
  SELECT v.TableName, v.CName, v.isHospitalID, v.No, f.FieldName, f.FieldCName, f.PrimaryKeyFlag
  FROM G_S_Table_View v JOIN G_S_Table_Field f ON f.TableName = v.TableName;

-- Departments and wards (ClinicFlag 1 clinical department, 3 ward).
CREATE TABLE G_B_Dept (
  DeptID VARCHAR(20) NOT NULL,
  DeptName VARCHAR(50) NOT NULL,
  DeptNo INT NOT NULL DEFAULT 0,
  ClinicFlag CHAR(1) NOT NULL DEFAULT '1',
  phoneticCode VARCHAR(20) NOT NULL DEFAULT '',
  wangCode VARCHAR(20) NOT NULL DEFAULT '',
  HospitalID VARCHAR(20) NOT NULL,
  isDelete CHAR(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (HospitalID, DeptID)
);

INSERT INTO G_B_Hospital VALUES ('01', '示例医院');
INSERT INTO G_B_Account (AccountID, AccountName, Password, HospitalID) VALUES ('admin', '系统管理员', 'admin', '01');
INSERT INTO G_S_SubSys VALUES ('MAINT', '系统维护');
INSERT INTO G_S_SubSys_Right VALUES ('MAINT', '数据维护', '1'), ('MAINT', '数据删除', '1');
INSERT INTO G_B_Role VALUES ('MAINT', '系统管理员', '数据维护,数据删除');
INSERT INTO G_B_Account_Role VALUES ('admin', 'MAINT', '系统管理员');

INSERT INTO G_S_Table VALUES ('G_B_Dept', '科室', 1, '1');
INSERT INTO G_S_Table_View VALUES ('G_B_Account', '账号', 1, '1');
INSERT INTO G_S_Table_Field VALUES
  ('G_B_Dept', 'DeptID', '科室代码', '1', '1'), ('G_B_Dept', 'DeptName', '科室名称', '0', '1'),
  ('G_B_Dept', 'DeptNo', '序号', '0', '1'), ('G_B_Dept', 'ClinicFlag', '科室类别', '0', '1'),
  ('G_B_Account', 'AccountID', '账号', '1', '1'), ('G_B_Account', 'AccountName', '姓名', '0', '1');
