-- The maintenance pages: clinical items and their names and price links, class dictionaries,
-- department/ward links, fee types, price/recipe class links, modules, outer codes, drugs for the
-- autocomplete data, and the report-print source with its rebuild procedure.

CREATE TABLE G_B_Clinic_Class (
  ClassCode VARCHAR(20) NOT NULL, ClassName VARCHAR(50) NOT NULL,
  phoneticCode VARCHAR(20) NOT NULL DEFAULT '', wangCode VARCHAR(20) NOT NULL DEFAULT '',
  HospitalID VARCHAR(20) NOT NULL, isDelete CHAR(1) NOT NULL DEFAULT '0',
  PRIMARY KEY (HospitalID, ClassCode)
);
CREATE TABLE G_B_Price_Class LIKE G_B_Clinic_Class;
CREATE TABLE G_B_recipe_Class LIKE G_B_Clinic_Class;

CREATE TABLE Clinic_Item (
  ClinicClass VARCHAR(20) NOT NULL, ClinicCode VARCHAR(20) NOT NULL, ClinicName VARCHAR(100) NOT NULL DEFAULT '',
  Specification VARCHAR(50) NOT NULL DEFAULT '', Unit VARCHAR(20) NOT NULL DEFAULT '', HospitalID VARCHAR(20) NOT NULL,
  PRIMARY KEY (HospitalID, ClinicClass, ClinicCode, Specification, Unit)
);

-- The names of an item; name 1 is the item's own.
CREATE TABLE Clinic_Item_Name (
  ClinicClass VARCHAR(20) NOT NULL, ClinicCode VARCHAR(20) NOT NULL, Specification VARCHAR(50) NOT NULL DEFAULT '',
  Unit VARCHAR(20) NOT NULL DEFAULT '', HospitalID VARCHAR(20) NOT NULL, ClinicNo VARCHAR(10) NOT NULL,
  ClinicName VARCHAR(100) NOT NULL DEFAULT '', PhoneticCode VARCHAR(20) NULL, WangCode VARCHAR(20) NULL,
  PRIMARY KEY (HospitalID, ClinicClass, ClinicCode, Specification, Unit, ClinicNo)
);

CREATE TABLE price_list (
  Class VARCHAR(20) NOT NULL, Code VARCHAR(20) NOT NULL, Name VARCHAR(100) NOT NULL, HospitalID VARCHAR(20) NOT NULL,
  PRIMARY KEY (HospitalID, Class, Code)
);

CREATE TABLE Price_VS_Clinic (
  PriceClass VARCHAR(20) NOT NULL, PriceCode VARCHAR(20) NOT NULL, PriceSpec VARCHAR(50) NOT NULL DEFAULT '',
  PriceUnit VARCHAR(20) NOT NULL DEFAULT '', PriceNo INT NOT NULL DEFAULT 1, PriceAmount DECIMAL(10,2) NOT NULL DEFAULT 1,
  ClinicClass VARCHAR(20) NOT NULL, ClinicCode VARCHAR(20) NOT NULL, Specification VARCHAR(50) NOT NULL DEFAULT '',
  Unit VARCHAR(20) NOT NULL DEFAULT '', HospitalID VARCHAR(20) NOT NULL
);

CREATE TABLE G_B_Dept_VS_Ward (
  WardCode VARCHAR(20) NOT NULL, DeptCode VARCHAR(20) NOT NULL, SerialNo INT NOT NULL, HospitalID VARCHAR(20) NOT NULL,
  PRIMARY KEY (HospitalID, WardCode, DeptCode)
);

CREATE TABLE G_B_Fee_Type (
  FeeType VARCHAR(20) NOT NULL, No INT NOT NULL, PriceNumerator VARCHAR(10) NULL, PriceDenominator VARCHAR(10) NULL,
  PriorityFlag VARCHAR(1) NULL, VIPFlag VARCHAR(1) NULL, PriceFlag VARCHAR(1) NULL, InvoicePrintFlag VARCHAR(1) NULL,
  PrepayLimit VARCHAR(20) NULL, PrepayRatio VARCHAR(20) NULL, ItemLimit VARCHAR(20) NULL, OutpDayLimit VARCHAR(20) NULL,
  ChronicDayLimit VARCHAR(20) NULL, EmergencyDayLimit VARCHAR(20) NULL, RecipeCostLimit VARCHAR(20) NULL,
  MaxMedicationAdvance VARCHAR(20) NULL, InputSettleDeadline VARCHAR(20) NULL, ArrearageFlag VARCHAR(1) NULL,
  PhoneticCode VARCHAR(20) NULL, WangCode VARCHAR(20) NULL, AreaPatTypeNo VARCHAR(20) NULL, HospitalID VARCHAR(20) NOT NULL,
  PRIMARY KEY (HospitalID, FeeType)
);

CREATE TABLE G_B_Price_vs_recipe_Class (
  RecipeCode VARCHAR(20) NOT NULL, PriceCode VARCHAR(20) NOT NULL, HospitalID VARCHAR(20) NOT NULL,
  PRIMARY KEY (HospitalID, RecipeCode, PriceCode)
);

CREATE TABLE G_S_Module (
  ModuleId VARCHAR(20) PRIMARY KEY, ModuleName VARCHAR(50) NOT NULL DEFAULT '', ModulePath VARCHAR(100) NOT NULL DEFAULT '',
  ModuleFileName VARCHAR(100) NOT NULL DEFAULT '', ModuleParameter VARCHAR(100) NOT NULL DEFAULT '',
  ModuleIconFileName VARCHAR(100) NOT NULL DEFAULT '', ModuleHelpMsg VARCHAR(200) NOT NULL DEFAULT '',
  SubSysId VARCHAR(20) NOT NULL DEFAULT '', UseableFlag CHAR(1) NOT NULL DEFAULT '1'
);

-- OcStatisFlag: 0 不进行统计, 1 日报统计, 3 按日统计.
CREATE TABLE G_B_OuterCode (
  OcTable VARCHAR(50) NOT NULL, OcField VARCHAR(50) NOT NULL, OcFieldTitle VARCHAR(50) NOT NULL DEFAULT '',
  OcFieldDisplay VARCHAR(50) NOT NULL DEFAULT '', OcFieldValue VARCHAR(50) NOT NULL DEFAULT '',
  OcValueCondition VARCHAR(200) NOT NULL DEFAULT '', OcStatisFlag CHAR(1) NOT NULL DEFAULT '0', HospitalID VARCHAR(20) NOT NULL,
  PRIMARY KEY (HospitalID, OcTable, OcField)
);

CREATE TABLE Drug_Dict (
  DrugCode VARCHAR(20) PRIMARY KEY, DrugName VARCHAR(100) NOT NULL, PhoneticCode VARCHAR(20) NOT NULL DEFAULT ''
);

-- Report-print source: one XML row per report and hospital, rebuilt by Proc_ReBuildReportPrintXML.
CREATE TABLE G_S_Report (ReportID VARCHAR(20) PRIMARY KEY, ReportName VARCHAR(50) NOT NULL);
CREATE TABLE G_B_Report_Print (
  HospitalID VARCHAR(20) NOT NULL, ReportID VARCHAR(20) NOT NULL, PrintXML TEXT NOT NULL, BuildTime DATETIME NOT NULL,
  PRIMARY KEY (HospitalID, ReportID)
);

DELIMITER //
CREATE PROCEDURE Proc_ReBuildReportPrintXML(IN HospitalID VARCHAR(20))
BEGIN
  DELETE p FROM G_B_Report_Print p WHERE p.HospitalID = HospitalID;
  INSERT INTO G_B_Report_Print (HospitalID, ReportID, PrintXML, BuildTime)
    SELECT HospitalID, r.ReportID, CONCAT('<report id="', r.ReportID, '" name="', r.ReportName, '" />'), NOW() FROM G_S_Report r;
END //
DELIMITER ;

INSERT INTO G_B_Dept (DeptID, DeptName, DeptNo, ClinicFlag, phoneticCode, HospitalID) VALUES
  ('W1', '一病区', 1, '3', 'YBQ', '01'), ('W2', '二病区', 2, '3', 'EBQ', '01'),
  ('D01', '内科', 3, '1', 'NK', '01'), ('D02', '外科', 4, '1', 'WK', '01');
INSERT INTO G_B_Clinic_Class (ClassCode, ClassName, phoneticCode, HospitalID) VALUES ('01', '检查', 'JC', '01'), ('02', '治疗', 'ZL', '01');
INSERT INTO G_B_Price_Class (ClassCode, ClassName, phoneticCode, HospitalID) VALUES ('A', '西药费', 'XYF', '01'), ('B', '检查费', 'JCF', '01');
INSERT INTO G_B_recipe_Class (ClassCode, ClassName, phoneticCode, HospitalID) VALUES ('1', '西药', 'XY', '01'), ('2', '中成药', 'ZCY', '01');
INSERT INTO price_list VALUES ('B', 'B001', '血常规', '01');
INSERT INTO Clinic_Item VALUES ('01', 'C001', '血常规', '', '次', '01');
INSERT INTO Clinic_Item_Name VALUES ('01', 'C001', '', '次', '01', '1', '血常规', 'XCG', '');
INSERT INTO Price_VS_Clinic (PriceClass, PriceCode, ClinicClass, ClinicCode, Unit, HospitalID) VALUES ('B', 'B001', '01', 'C001', '次', '01');
INSERT INTO G_B_Fee_Type (FeeType, No, PriceNumerator, PriceDenominator, VIPFlag, ArrearageFlag, PhoneticCode, HospitalID)
  VALUES ('自费', 1, '1', '1', '0', '0', 'ZF', '01');
INSERT INTO G_S_Module (ModuleId, ModuleName, ModulePath, ModuleFileName, SubSysId) VALUES
  ('M01', '费别维护', 'Admin/', 'FeeManage.aspx', 'MAINT'), ('M02', '科室病区对照', 'Admin/', 'Dept_VS_Ward.aspx', 'MAINT');
INSERT INTO G_B_OuterCode VALUES ('G_B_Dept', 'DeptID', '科室', 'DeptName', 'DeptID', '', '1', '01');
INSERT INTO Drug_Dict VALUES ('Y001', '阿莫西林', 'AMXL'), ('Y002', '布洛芬', 'BLF');
INSERT INTO G_S_Report VALUES ('R01', '门诊发票'), ('R02', '住院发票');

INSERT INTO G_S_Table VALUES ('G_B_Clinic_Class', '临床项目分类', 2, '1'), ('G_B_Price_Class', '价表项目分类', 3, '1'),
  ('G_B_recipe_Class', '处方项目分类', 4, '1');
INSERT INTO G_S_Table_Field (TableName, FieldName, FieldCName, PrimaryKeyFlag)
  SELECT t.TableName, f.FieldName, f.FieldCName, f.PrimaryKeyFlag
  FROM (SELECT 'G_B_Clinic_Class' AS TableName UNION ALL SELECT 'G_B_Price_Class' UNION ALL SELECT 'G_B_recipe_Class') t,
       (SELECT 'ClassCode' AS FieldName, '分类代码' AS FieldCName, '1' AS PrimaryKeyFlag UNION ALL SELECT 'ClassName', '分类名称', '0'
        UNION ALL SELECT 'phoneticCode', '拼音码', '0') f;
