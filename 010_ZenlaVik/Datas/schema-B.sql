-- Tables of the ZenlaVik.Tables classes E-Z (merged into ZenlaVik.sql).
DROP TABLE IF EXISTS tblEmployees;
CREATE TABLE tblEmployees (
  `ID` VARCHAR(15) NOT NULL,
  `Shortcut` VARCHAR(15) NULL,
  `Forename` VARCHAR(100) NULL,
  `Surname` VARCHAR(100) NULL,
  `City` VARCHAR(100) NULL,
  `Location` VARCHAR(100) NULL,
  `Email` VARCHAR(100) NULL,
  `PhoneBusiness` VARCHAR(100) NULL,
  `CellPhoneBusiness` VARCHAR(100) NULL,
  `CostingPerHour` DOUBLE DEFAULT 0,
  `Password` VARCHAR(100) NULL,
  `ArticleSearchString` VARCHAR(50) NULL,
  `AutoScaleMode` INT DEFAULT 0,
  `OpticalStyle` VARCHAR(100) NULL,
  `ShowToday` TINYINT(1) DEFAULT 0,
  `ShowPrivacyRequest` TINYINT(1) DEFAULT 0,
  `IdOutlook` VARCHAR(50) NULL,
  `InActive` TINYINT(1) DEFAULT 0,
  `AccountingNumber` VARCHAR(50) NULL,
  `BankName` VARCHAR(50) NULL,
  `BankNumber` VARCHAR(10) NULL,
  `SocialInsuranceNumber` VARCHAR(20) NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(15) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblEmployees_Permissions;
CREATE TABLE tblEmployees_Permissions (
  `IdEmployee` VARCHAR(15) NOT NULL,
  `Category` VARCHAR(100) NOT NULL,
  `ID` VARCHAR(15) NOT NULL,
  `Check` INT DEFAULT 0,
  PRIMARY KEY (IdEmployee, Category, ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblEmployees_Setup;
CREATE TABLE tblEmployees_Setup (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdEmployee` VARCHAR(15) NULL,
  `Setting` VARCHAR(100) NULL,
  `Value` DOUBLE DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblEmployees_WorkingTimes;
CREATE TABLE tblEmployees_WorkingTimes (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `ReferToIdCompany` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `IdAdress` VARCHAR(15) NULL,
  `Workday` DATETIME NULL,
  `BeginningTime` DATETIME NULL,
  `EndingTime` DATETIME NULL,
  `Remark` TEXT NULL,
  `IsApproved` TINYINT(1) DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblError_Codes;
CREATE TABLE tblError_Codes (
  `ID` VARCHAR(15) NOT NULL,
  `Grouping` VARCHAR(15) NOT NULL,
  `ErrorType` VARCHAR(1) NOT NULL,
  `Description` VARCHAR(100) NULL,
  `Details` VARCHAR(50) NULL,
  PRIMARY KEY (ID, Grouping, ErrorType)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblError_Groups;
CREATE TABLE tblError_Groups (
  `ID` VARCHAR(15) NOT NULL,
  `Description` VARCHAR(100) NULL,
  `IdObjectMainGroup` VARCHAR(15) NULL,
  `IdObjectSubGroup` VARCHAR(15) NULL,
  `Details` VARCHAR(50) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblFileAttachments;
CREATE TABLE tblFileAttachments (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `FileName` VARCHAR(255) NULL,
  `FilePath` VARCHAR(255) NULL,
  `AlternateFilePath` VARCHAR(255) NULL,
  `Details` LONGTEXT NULL,
  `SourceTable` VARCHAR(100) NULL,
  `SourceField` VARCHAR(100) NULL,
  `SourceId` VARCHAR(250) NULL,
  `GroupName` VARCHAR(100) NULL,
  `LockID` VARCHAR(50) NULL,
  `LockedUser` VARCHAR(6) NULL,
  `IdState` INT DEFAULT 0,
  `UserCreated` VARCHAR(6) NULL,
  `UserId` VARCHAR(100) NULL,
  `DateCreated` DATETIME NULL,
  `FreeField1` VARCHAR(100) NULL,
  `FreeField2` VARCHAR(100) NULL,
  `FreeField3` VARCHAR(100) NULL,
  `FreeField4` VARCHAR(100) NULL,
  `FreeField5` VARCHAR(100) NULL,
  `Version` VARCHAR(15) NULL,
  `AdditionalInfo` TEXT NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblIDS_Shops;
CREATE TABLE tblIDS_Shops (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdShop` VARCHAR(15) NULL,
  `Description` VARCHAR(50) NULL,
  `IdAdress` VARCHAR(15) NULL,
  `IDSShopUrl` VARCHAR(250) NULL,
  `WebShopUrl` VARCHAR(250) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblIDS_Users;
CREATE TABLE tblIDS_Users (
  `IdShop` VARCHAR(15) NOT NULL,
  `UserName` VARCHAR(50) NULL,
  `Password` VARCHAR(50) NULL,
  `CustomerId` VARCHAR(50) NULL,
  PRIMARY KEY (IdShop)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblInstruments;
CREATE TABLE tblInstruments (
  `ID` VARCHAR(15) NOT NULL,
  `DescriptionLine1` VARCHAR(50) NULL,
  `DescriptionLine2` VARCHAR(250) NULL,
  `IdInstrumentType` VARCHAR(20) NULL,
  `DateOfBuying` DATETIME NULL,
  `GuaranteeUntil` DATETIME NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(6) NULL,
  `IdCompany` INT DEFAULT 0,
  `Producer` VARCHAR(50) NULL,
  `SerialNumber` VARCHAR(30) NULL,
  `Supplier` VARCHAR(50) NULL,
  `Type` VARCHAR(20) NULL,
  `DescriptionDetails` TEXT NULL,
  `FreeTextField1` VARCHAR(50) NULL,
  `FreeTextField2` VARCHAR(50) NULL,
  `FreeTextField3` VARCHAR(50) NULL,
  `FreeTextField4` VARCHAR(50) NULL,
  `FreeTextField5` VARCHAR(50) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblInstruments_Movements;
CREATE TABLE tblInstruments_Movements (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `IdDoc` INT DEFAULT 0,
  `IdDocType` INT DEFAULT 0,
  `IdInstrument` VARCHAR(15) NULL,
  `IdAdress` VARCHAR(15) NULL,
  `IdEmployee` VARCHAR(15) NULL,
  `IsObject` TINYINT(1) DEFAULT 0,
  `DateOfBookingStart` DATETIME NULL,
  `DateOfBookingEnd` DATETIME NULL,
  `Remark` TEXT NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(6) NULL,
  `ReferToIdCompany` INT DEFAULT 0,
  `ReferToIdDoc` INT DEFAULT 0,
  `ReferToIdDocType` INT DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblLogBook_Driver;
CREATE TABLE tblLogBook_Driver (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdEmployee` VARCHAR(15) NULL,
  `IdCar` VARCHAR(15) NULL,
  `DateOfBooking` DATETIME NULL,
  `StartValue` DOUBLE DEFAULT 0,
  `EndValue` DOUBLE DEFAULT 0,
  `ReferToIdCompany` INT DEFAULT 0,
  `ReferToIdDoc` INT DEFAULT 0,
  `ReferToIdDocType` INT DEFAULT 0,
  `IdCompany` INT DEFAULT 0,
  `IdType` INT DEFAULT 0,
  `Distance` DOUBLE DEFAULT 0,
  `PartPrivate` DOUBLE DEFAULT 0,
  `SumBusiness` DOUBLE DEFAULT 0,
  `Remark` TEXT NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblMetalPricing;
CREATE TABLE tblMetalPricing (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `Materialnumber` INT DEFAULT 0,
  `MetalDate` DATETIME NULL,
  `PricePer1` DOUBLE DEFAULT 0,
  `PricePer100` DOUBLE DEFAULT 0,
  `PricePer1000` DOUBLE DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblObjects;
CREATE TABLE tblObjects (
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `IdAdress` VARCHAR(15) NULL,
  `ObjectNumber` VARCHAR(100) NULL,
  `ObjectName` VARCHAR(100) NULL,
  `CompanyName1` VARCHAR(100) NULL,
  `Zip` VARCHAR(100) NULL,
  `City` VARCHAR(100) NULL,
  `LocationAdress1` VARCHAR(100) NULL,
  `LocationAdress2` VARCHAR(100) NULL,
  `LocationStreet` VARCHAR(100) NULL,
  `LocationZip` VARCHAR(100) NULL,
  `LocationCity` VARCHAR(100) NULL,
  `Remark` TEXT NULL,
  `FreeTextField1` VARCHAR(50) NULL,
  `FreeTextField2` VARCHAR(50) NULL,
  `FreeTextField3` VARCHAR(50) NULL,
  `FreeTextField4` VARCHAR(50) NULL,
  `FreeTextField5` VARCHAR(50) NULL,
  PRIMARY KEY (IdCompany, IdDocType, IdDoc)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblObjects_Details;
CREATE TABLE tblObjects_Details (
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `Line` INT NOT NULL DEFAULT 0,
  `Description` TEXT NULL,
  `Type` VARCHAR(15) NULL,
  `IdObjectType` SMALLINT DEFAULT 0,
  `IdObjectMainGroup` VARCHAR(15) NULL,
  `IdObjectSubGroup` VARCHAR(15) NULL,
  `Producer` VARCHAR(100) NULL,
  `Supplier` VARCHAR(50) NULL,
  `SerialNumber` VARCHAR(100) NULL,
  `DateOfPuttingIntoOperation` DATETIME NULL,
  `GuaranteeUntil` DATETIME NULL,
  `LastMaintenance` DATETIME NULL,
  `NextMaintenance` DATETIME NULL,
  `MonthsOfMaintenance` VARCHAR(100) NULL,
  `MaintenanceRemark` TEXT NULL,
  `MaintenanceSum` DECIMAL(19,4) DEFAULT 0,
  `Remark` TEXT NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(6) NULL,
  `IdProducer` VARCHAR(15) NULL,
  `IdSupplier` VARCHAR(15) NULL,
  PRIMARY KEY (IdCompany, IdDocType, IdDoc, Line)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblObjects_Details_History;
CREATE TABLE tblObjects_Details_History (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `IdDocType` INT DEFAULT 0,
  `IdDoc` INT DEFAULT 0,
  `Line` INT DEFAULT 0,
  `DateOfReport` DATETIME NULL,
  `Begins` DATETIME NULL,
  `Ends` DATETIME NULL,
  `IdDocService` INT DEFAULT 0,
  `Remark` TEXT NULL,
  `IdEmployee` VARCHAR(15) NULL,
  `ErrorCode1` VARCHAR(15) NULL,
  `ErrorCode2` VARCHAR(15) NULL,
  `IsObjectOk` TINYINT(1) DEFAULT 0,
  `QualityRemark` VARCHAR(250) NULL,
  `DrivingTime` DOUBLE DEFAULT 0,
  `KMStart` DOUBLE DEFAULT 0,
  `KMEnd` DOUBLE DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblObjects_Groups;
CREATE TABLE tblObjects_Groups (
  `ID` VARCHAR(15) NOT NULL,
  `Lettering` VARCHAR(40) NULL,
  `Grouping` VARCHAR(15) NULL,
  `IdObjectType` VARCHAR(30) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblPriceLists;
CREATE TABLE tblPriceLists (
  `ID` VARCHAR(15) NOT NULL,
  `Description` TEXT NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblPriceLists_Details;
CREATE TABLE tblPriceLists_Details (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdPriceList` VARCHAR(15) NULL,
  `Line` INT DEFAULT 0,
  `IdArticle` VARCHAR(15) NULL,
  `IdSalesRebatGroup` VARCHAR(15) NULL,
  `KindOfRebat` INT DEFAULT 0,
  `Rebat` DOUBLE DEFAULT 0,
  `Description` TEXT NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblPrivacy_DataTypes;
CREATE TABLE tblPrivacy_DataTypes (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdAutoPrivacy` INT DEFAULT 0,
  `DescriptionLine1` VARCHAR(100) NULL,
  `Remark` TEXT NULL,
  `FileName` VARCHAR(255) NULL,
  `FilePath` VARCHAR(255) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblPrivacy_Documentation;
CREATE TABLE tblPrivacy_Documentation (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdAutoPrivacy` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `WorkingDate` DATETIME NULL,
  `DescriptionLine1` VARCHAR(100) NULL,
  `Remark` TEXT NULL,
  `FileName` VARCHAR(255) NULL,
  `FilePath` VARCHAR(255) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblPrivacy_Permissions;
CREATE TABLE tblPrivacy_Permissions (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `TypeOfContact` INT DEFAULT 0,
  `IdAdress` VARCHAR(15) NULL,
  `IdContact` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `PrivacyId` INT DEFAULT 0,
  `Description` VARCHAR(250) NULL,
  `IsChecked` TINYINT(1) DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblPrivacy_Recipients;
CREATE TABLE tblPrivacy_Recipients (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdAutoPrivacy` INT DEFAULT 0,
  `IdAdress` VARCHAR(15) NULL,
  `DescriptionLine1` VARCHAR(100) NULL,
  `Remark` TEXT NULL,
  `FileName` VARCHAR(255) NULL,
  `FilePath` VARCHAR(255) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblPrivacy_Relations;
CREATE TABLE tblPrivacy_Relations (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `ID` INT DEFAULT 0,
  `IdCompany` INT DEFAULT 0,
  `Version` VARCHAR(25) NULL,
  `DescriptionLine1` VARCHAR(250) NULL,
  `TypeOfContract` INT DEFAULT 0,
  `IdAdress` VARCHAR(15) NULL,
  `IdContact` INT DEFAULT 0,
  `IdContact2` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `IdEmployee2` VARCHAR(15) NULL,
  `ReasonText` TEXT NULL,
  `InvolvedPersonsDescription` TEXT NULL,
  `Notice` TEXT NULL,
  `DeleteNotice` TEXT NULL,
  `TimeForDeleting` DOUBLE DEFAULT 0,
  `HasSensibleDatas` TINYINT(1) DEFAULT 0,
  `IsTransmittedOutsideEU` TINYINT(1) DEFAULT 0,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(6) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblPrivacy_Request;
CREATE TABLE tblPrivacy_Request (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `IdAdress` VARCHAR(15) NULL,
  `IdContact` INT DEFAULT 0,
  `DescriptionLine1` VARCHAR(250) NULL,
  `Remark` TEXT NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblRebatGroups;
CREATE TABLE tblRebatGroups (
  `Type` VARCHAR(15) NOT NULL,
  `Groupname` VARCHAR(15) NOT NULL,
  `Description` TEXT NULL,
  `Amount` DOUBLE DEFAULT 0,
  PRIMARY KEY (Type, Groupname)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblRelations;
CREATE TABLE tblRelations (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `SourceTable` VARCHAR(100) NULL,
  `SourceField` VARCHAR(100) NULL,
  `SourceId` VARCHAR(250) NULL,
  `TargetTable` VARCHAR(100) NULL,
  `TargetField` VARCHAR(100) NULL,
  `TargetId` VARCHAR(100) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblRooms;
CREATE TABLE tblRooms (
  `ID` VARCHAR(15) NOT NULL,
  `DescriptionLine1` VARCHAR(50) NULL,
  `DescriptionLine2` VARCHAR(250) NULL,
  `IdRoomType` VARCHAR(20) NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(6) NULL,
  `IdCompany` INT DEFAULT 0,
  `IdAdress` VARCHAR(15) NULL,
  `DescriptionDetails` TEXT NULL,
  `SquareMeters` DOUBLE DEFAULT 0,
  `WallSquareMeters` DOUBLE DEFAULT 0,
  `SetupTimeInMinutes` DOUBLE DEFAULT 0,
  `FreeTextField1` VARCHAR(50) NULL,
  `FreeTextField2` VARCHAR(50) NULL,
  `FreeTextField3` VARCHAR(50) NULL,
  `FreeTextField4` VARCHAR(50) NULL,
  `FreeTextField5` VARCHAR(50) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblRooms_Booking;
CREATE TABLE tblRooms_Booking (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `IdRoom` VARCHAR(15) NULL,
  `IdAdress` VARCHAR(15) NULL,
  `IdEmployee` VARCHAR(15) NULL,
  `DateOfBookingStart` DATETIME NULL,
  `DateOfBookingEnd` DATETIME NULL,
  `Remark` TEXT NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(6) NULL,
  `ReferToIdCompany` INT DEFAULT 0,
  `ReferToIdDoc` INT DEFAULT 0,
  `ReferToIdDocType` INT DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblSpecification_Books;
CREATE TABLE tblSpecification_Books (
  `ID` VARCHAR(15) NOT NULL,
  `DescriptionLine1` VARCHAR(50) NULL,
  `DescriptionLine2` VARCHAR(50) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblSpecification_Groups;
CREATE TABLE tblSpecification_Groups (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdBook` VARCHAR(15) NULL,
  `GroupNumber` VARCHAR(30) NULL,
  `PosNr` VARCHAR(20) NULL,
  `DescriptionLine1` VARCHAR(150) NULL,
  `DescriptionLine2` VARCHAR(150) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblSpecification_Positions;
CREATE TABLE tblSpecification_Positions (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdBook` VARCHAR(15) NULL,
  `GroupNumber` VARCHAR(30) NULL,
  `SubGroupNumber` VARCHAR(30) NULL,
  `PositionNumber` VARCHAR(30) NULL,
  `PosNr` VARCHAR(20) NULL,
  `DescriptionLine1` VARCHAR(250) NULL,
  `DescriptionLine2` VARCHAR(255) NULL,
  `Description` TEXT NULL,
  `Comment` TEXT NULL,
  `Measure` VARCHAR(5) NULL,
  `Quantity` DOUBLE DEFAULT 0,
  `Minutes` DOUBLE DEFAULT 0,
  `MaterialPrice` DECIMAL (19,4) DEFAULT 0,
  `MaterialPricePurchase` DECIMAL (19,4) DEFAULT 0,
  `SalaryPrice` DECIMAL (19,4) DEFAULT 0,
  `SalaryPricePurchase` DECIMAL (19,4) DEFAULT 0,
  `PiecePricePurchase` DECIMAL (19,4) DEFAULT 0,
  `PiecePriceSales` DECIMAL (19,4) DEFAULT 0,
  `CalculatedSurcharge` DOUBLE DEFAULT 0,
  `SurchargeMaterial` DECIMAL (19,4) DEFAULT 0,
  `SurchargeSalary` DECIMAL (19,4) DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblSpecification_PositionsDetails;
CREATE TABLE tblSpecification_PositionsDetails (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdPosition` INT DEFAULT 0,
  `Line` INT DEFAULT 0,
  `Description` TEXT NULL,
  `SalaryCalculated` DOUBLE DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblSpecification_SubGroups;
CREATE TABLE tblSpecification_SubGroups (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdBook` VARCHAR(15) NULL,
  `GroupNumber` VARCHAR(30) NULL,
  `SubGroupNumber` VARCHAR(30) NULL,
  `PosNr` VARCHAR(20) NULL,
  `DescriptionLine1` VARCHAR(150) NULL,
  `DescriptionLine2` VARCHAR(150) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblVAT_Settings;
CREATE TABLE tblVAT_Settings (
  `ID` VARCHAR(15) NOT NULL,
  `ShortText` VARCHAR(50) NULL,
  `Description` TEXT NULL,
  `VAT` DOUBLE DEFAULT 0,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblVouchers;
CREATE TABLE tblVouchers (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `IdDocType` INT DEFAULT 0,
  `IdDoc` INT DEFAULT 0,
  `IdAdress` VARCHAR(15) NULL,
  `IdCashBook` INT DEFAULT 0,
  `DateOfVoucher` DATETIME NULL,
  `DateOfPayment` DATETIME NULL,
  `GrossAmount` DOUBLE DEFAULT 0,
  `NetAmount` DOUBLE DEFAULT 0,
  `VAT1` DOUBLE DEFAULT 0,
  `VAT2` DOUBLE DEFAULT 0,
  `IdAccountVAT1` VARCHAR(15) NULL,
  `IdAccountVAT2` VARCHAR(15) NULL,
  `AmountOfPayment` DOUBLE DEFAULT 0,
  `DeductionDiscount` DECIMAL(10,2) DEFAULT 0,
  `DeductionGeneral` DECIMAL(10,2) DEFAULT 0,
  `DeductionRetention` DECIMAL(10,2) DEFAULT 0,
  `LedgerSheet` VARCHAR(100) NULL,
  `PaymentRemark` VARCHAR(250) NULL,
  `PaymentDays` INT DEFAULT 0,
  `PaymentDiscount` DOUBLE DEFAULT 0,
  `PaymentDiscountDays` INT DEFAULT 0,
  `TypeOfBooking` INT DEFAULT 0,
  `Remark` TEXT NULL,
  `ExportedToAccounting` TINYINT(1) DEFAULT 0,
  `IdClerk` VARCHAR(15) NULL,
  `ReferToIdCompany` INT DEFAULT 0,
  `VAT3` DOUBLE DEFAULT 0,
  `DocDate` DATETIME NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblVouchersCB_Protocoll;
CREATE TABLE tblVouchersCB_Protocoll (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `IdCashBox` INT DEFAULT 0,
  `IdDocType` INT DEFAULT 0,
  `IdDoc` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `IdPayment` INT DEFAULT 0,
  `Remark` TEXT NULL,
  `JWSResult` TEXT NULL,
  `CurrentCounter` DOUBLE DEFAULT 0,
  `PaymentSum` DOUBLE DEFAULT 0,
  `DateOfBooking` DATETIME NULL,
  `Description` VARCHAR(255) NULL,
  `DocDate` DATETIME NULL,
  `GrossAmount` DOUBLE DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
DROP TABLE IF EXISTS tblVouchersCashBook;
CREATE TABLE tblVouchersCashBook (
  IdAuto INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `DateOfCashBook` DATETIME NULL,
  `ValueSystem` DOUBLE DEFAULT 0,
  `ValueManual` DOUBLE DEFAULT 0,
  `Remark` TEXT NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
