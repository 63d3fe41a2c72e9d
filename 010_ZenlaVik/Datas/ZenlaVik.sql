-- ZenlaVik database schema for MariaDB: the tables and columns the code reads and writes.
-- Loading it again drops and recreates the tables.
SET NAMES utf8mb4;
SET FOREIGN_KEY_CHECKS=0;

DROP TABLE IF EXISTS `tblFileAttachments`;
CREATE TABLE `tblFileAttachments` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `FileName` VARCHAR(255) NULL,
  `FilePath` VARCHAR(255) NULL,
  `AlternateFilePath` VARCHAR(255) NULL,
  `Details` LONGTEXT NULL,
  `SourceTable` VARCHAR(50) NULL,
  `SourceField` VARCHAR(100) NULL,
  `SourceId` VARCHAR(100) NULL,
  `GroupName` VARCHAR(50) NULL,
  `LockID` VARCHAR(50) NULL,
  `UserId` VARCHAR(20) NULL,
  `LockedUser` VARCHAR(6) NULL,
  `IdState` INT DEFAULT 0,
  `UserCreated` VARCHAR(6) NULL,
  `DateCreated` DATETIME NULL,
  `FreeField1` VARCHAR(100) NULL,
  `FreeField2` VARCHAR(100) NULL,
  `FreeField3` VARCHAR(100) NULL,
  `FreeField4` VARCHAR(100) NULL,
  `FreeField5` VARCHAR(100) NULL,
  `Version` VARCHAR(15) NULL,
  `AdditionalInfo` TEXT NULL,
  `Read` VARCHAR(255) NULL,
  `Delete` VARCHAR(255) NULL,
  PRIMARY KEY (IdAuto),
  FULLTEXT KEY `ftDetails` (`Details`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblAccounts`;
CREATE TABLE `tblAccounts` (
  `ID` VARCHAR(20) NOT NULL,
  `Lettering` VARCHAR(255) NULL,
  `IsCashAccount` TINYINT(1) NOT NULL DEFAULT 0,
  `VAT` DOUBLE NOT NULL DEFAULT 0,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `VATCode` VARCHAR(10) NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblAdress`;
CREATE TABLE `tblAdress` (
  `ID` VARCHAR(20) NOT NULL,
  `Matchcode` VARCHAR(255) NULL,
  `Salutation` VARCHAR(255) NULL,
  `Title` VARCHAR(255) NULL,
  `CompanyName1` VARCHAR(255) NULL,
  `CompanyName2` VARCHAR(255) NULL,
  `Street` VARCHAR(255) NULL,
  `Zip` VARCHAR(50) NULL,
  `City` VARCHAR(255) NULL,
  `Postbox` VARCHAR(255) NULL,
  `PostboxZip` VARCHAR(50) NULL,
  `Country` VARCHAR(255) NULL,
  `IdCountry` VARCHAR(50) NULL,
  `Phone` VARCHAR(255) NULL,
  `Phone2` VARCHAR(255) NULL,
  `CellPhone` VARCHAR(255) NULL,
  `Fax` VARCHAR(255) NULL,
  `Email` VARCHAR(255) NULL,
  `Homepage` VARCHAR(255) NULL,
  `IBAN` VARCHAR(255) NULL,
  `IdAccount` VARCHAR(50) NULL,
  `IdAccounting` VARCHAR(50) NULL,
  `IdOutlook` VARCHAR(50) NULL,
  `IdPriceList` VARCHAR(50) NULL,
  `IdRepresentative` VARCHAR(50) NULL,
  `IdTermsOfDelivery` INT NOT NULL DEFAULT 0,
  `IdTermsOfPayment` INT NOT NULL DEFAULT 0,
  `IdTermsOfPaymentInvoice` INT NOT NULL DEFAULT 0,
  `TermsOfDelivery` TEXT NULL,
  `TermsOfPayment` TEXT NULL,
  `IdVAT` INT NOT NULL DEFAULT 0,
  `IsClient` TINYINT(1) NOT NULL DEFAULT 0,
  `IsSupplier` TINYINT(1) NOT NULL DEFAULT 0,
  `IsObstructed` TINYINT(1) NOT NULL DEFAULT 0,
  `AdressRebat` DOUBLE NOT NULL DEFAULT 0,
  `PaymentDays` INT NOT NULL DEFAULT 0,
  `PaymentDiscount` DOUBLE NOT NULL DEFAULT 0,
  `PaymentDiscountDays` INT NOT NULL DEFAULT 0,
  `DatanormPraefix` VARCHAR(255) NULL,
  `FreeTextField1` VARCHAR(255) NULL,
  `FreeTextField2` VARCHAR(255) NULL,
  `FreeTextField3` VARCHAR(255) NULL,
  `FreeTextField4` VARCHAR(255) NULL,
  `FreeTextField5` VARCHAR(255) NULL,
  `AssignedDirectory` TEXT NULL,
  `Latitude` DOUBLE NOT NULL DEFAULT 0,
  `Longitude` DOUBLE NOT NULL DEFAULT 0,
  `Notice` TEXT NULL,
  `NoticeInternal` TEXT NULL,
  `DisplayMessage` TEXT NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `DateCreated` DATETIME NULL,
  `UserCreated` VARCHAR(6) NULL,
  `IsEncrypted` TINYINT(1) NOT NULL DEFAULT 0,
  `SWIFT` VARCHAR(50) NULL,
  `BIC` VARCHAR(50) NULL,
  `AccountingNumber` VARCHAR(50) NULL,
  `BankNumber` VARCHAR(10) NULL,
  `BankName` VARCHAR(50) NULL,
  `Appelation` VARCHAR(50) NULL,
  `UseAlternateSalesPrice` INT NOT NULL DEFAULT 0,
  `UseDebit` TINYINT(1) NOT NULL DEFAULT 0,
  `EDIContactID` VARCHAR(20) NULL,
  `TaxID` VARCHAR(255) NULL,
  `YourIdForUs` VARCHAR(255) NULL,
  `IdLanguage` INT NOT NULL DEFAULT 0,
  `Distance` DOUBLE NOT NULL DEFAULT 0,
  `IdAdressForInvoices` VARCHAR(20) NULL,
  `MinimumOrderAmount` DOUBLE NOT NULL DEFAULT 0,
  `ExportedToAccounting` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblAdress_Contacts`;
CREATE TABLE `tblAdress_Contacts` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdAdress` VARCHAR(50) NULL,
  `IdContact` VARCHAR(50) NULL,
  `IdEmployee` VARCHAR(50) NULL,
  `IdDepartment` INT NOT NULL DEFAULT 0,
  `Salutation` VARCHAR(255) NULL,
  `Title` VARCHAR(255) NULL,
  `Forename` VARCHAR(255) NULL,
  `Surname` VARCHAR(255) NULL,
  `Role` VARCHAR(255) NULL,
  `AttentionTo` VARCHAR(255) NULL,
  `CompanyName1` VARCHAR(255) NULL,
  `CompanyName2` VARCHAR(255) NULL,
  `Street` VARCHAR(255) NULL,
  `Zip` VARCHAR(50) NULL,
  `City` VARCHAR(255) NULL,
  `IdCountry` VARCHAR(50) NULL,
  `PhoneBusiness` VARCHAR(255) NULL,
  `PhonePrivat` VARCHAR(255) NULL,
  `CellPhoneBusiness` VARCHAR(255) NULL,
  `CellPhonePrivat` VARCHAR(255) NULL,
  `FaxBusiness` VARCHAR(255) NULL,
  `EmailBusiness` VARCHAR(255) NULL,
  `EmailPrivat` VARCHAR(255) NULL,
  `Birthday` DATETIME NULL,
  `IdOutlook` VARCHAR(50) NULL,
  `UseCompanyAdress` TINYINT(1) NOT NULL DEFAULT 0,
  `Export` TINYINT(1) NOT NULL DEFAULT 0,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `IsEncrypted` TINYINT(1) NOT NULL DEFAULT 0,
  `ZipPrivat` VARCHAR(50) NULL,
  `CityPrivat` VARCHAR(255) NULL,
  `FaxPrivat` VARCHAR(255) NULL,
  `StreetPrivat` VARCHAR(255) NULL,
  `IdCountryPrivat` VARCHAR(50) NULL,
  `Notice` TEXT NULL,
  `IdSalutation` INT NOT NULL DEFAULT 0,
  `IdAttentionTo` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblAdress_History`;
CREATE TABLE `tblAdress_History` (
  `ID` VARCHAR(100) NOT NULL,
  `IdAdress` VARCHAR(50) NULL,
  `IdEmployee` VARCHAR(50) NULL,
  `IdEmployee1` VARCHAR(50) NULL,
  `IdEmployee2` VARCHAR(50) NULL,
  `IdHistoryType` INT NOT NULL DEFAULT 0,
  `IdInstrument` INT NOT NULL DEFAULT 0,
  `IdRoom` INT NOT NULL DEFAULT 0,
  `DateOfReport` DATETIME NULL,
  `DateOfReportEnd` DATETIME NULL,
  `Begins` DATETIME NULL,
  `Ends` DATETIME NULL,
  `Subject` VARCHAR(255) NULL,
  `Report` TEXT NULL,
  `ReportPlain` TEXT NULL,
  `IsPlanned` TINYINT(1) NOT NULL DEFAULT 0,
  `IsProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `IsApproved` TINYINT(1) NOT NULL DEFAULT 0,
  `IsCompletelyProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `HasAddedEmployees` TINYINT(1) NOT NULL DEFAULT 0,
  `HasFileAttachment` TINYINT(1) NOT NULL DEFAULT 0,
  `ReferToIdCompany` VARCHAR(255) NULL,
  `ReferToIdDocType` VARCHAR(255) NULL,
  `ReferToIdDoc` VARCHAR(255) NULL,
  `Export` TINYINT(1) NOT NULL DEFAULT 0,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `IdAppointment` VARCHAR(50) NULL,
  `IdAdressContact` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblApplication`;
CREATE TABLE `tblApplication` (
  `ID` VARCHAR(50) NOT NULL,
  `Val` VARCHAR(255) NULL,
  `Read` VARCHAR(255) NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblAppointments`;
CREATE TABLE `tblAppointments` (
  `ID` VARCHAR(100) NOT NULL,
  `IdAdress` VARCHAR(50) NULL,
  `IdEmployee` VARCHAR(50) NULL,
  `IdEmployee1` VARCHAR(50) NULL,
  `IdEmployee2` VARCHAR(50) NULL,
  `IdInstrument` INT NOT NULL DEFAULT 0,
  `IdRoom` INT NOT NULL DEFAULT 0,
  `AppointmentType` VARCHAR(255) NULL,
  `Subject` VARCHAR(255) NULL,
  `Location` VARCHAR(255) NULL,
  `Body` TEXT NULL,
  `Remark` VARCHAR(255) NULL,
  `Categories` VARCHAR(255) NULL,
  `Begins` DATETIME NULL,
  `Ends` DATETIME NULL,
  `Remind` DATETIME NULL,
  `ReminderSet` TINYINT(1) NOT NULL DEFAULT 0,
  `ReminderMinutesBeforeStart` INT NOT NULL DEFAULT 0,
  `IdOutlook` VARCHAR(50) NULL,
  `IsPlanned` TINYINT(1) NOT NULL DEFAULT 0,
  `IsProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `IsApproved` TINYINT(1) NOT NULL DEFAULT 0,
  `IsCompletelyProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `HasAddedEmployees` TINYINT(1) NOT NULL DEFAULT 0,
  `HasFileAttachment` TINYINT(1) NOT NULL DEFAULT 0,
  `ReferToIdCompany` VARCHAR(255) NULL,
  `ReferToIdDocType` VARCHAR(255) NULL,
  `ReferToIdDoc` VARCHAR(255) NULL,
  `Export` TINYINT(1) NOT NULL DEFAULT 0,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `IdAdressHistory` VARCHAR(255) NULL,
  `Read` VARCHAR(255) NULL,
  `Edit` VARCHAR(255) NULL,
  `Update` VARCHAR(255) NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles`;
CREATE TABLE `tblArticles` (
  `ID` VARCHAR(20) NOT NULL,
  `Matchcode` VARCHAR(255) NULL,
  `DescriptionLine1` VARCHAR(255) NULL,
  `DescriptionLine2` VARCHAR(255) NULL,
  `DescriptionDetails` TEXT NULL,
  `ArticleType` INT NOT NULL DEFAULT 0,
  `Grouping` VARCHAR(50) NULL,
  `GroupingSub` VARCHAR(50) NULL,
  `EAN` VARCHAR(255) NULL,
  `KN8` VARCHAR(255) NULL,
  `IdVAT` INT NOT NULL DEFAULT 0,
  `IdSalesAccount` VARCHAR(50) NULL,
  `IdPurchaseAccount` VARCHAR(50) NULL,
  `IdSalesSurcharge` INT NOT NULL DEFAULT 0,
  `IdPurchaseSurcharge` INT NOT NULL DEFAULT 0,
  `IdStockRoom` VARCHAR(50) NULL,
  `IdSupplier1` VARCHAR(50) NULL,
  `IdMaterial` INT NOT NULL DEFAULT 0,
  `IdCountryOfOrigin` VARCHAR(50) NULL,
  `IdAdress` VARCHAR(50) NULL,
  `SalesMeasure` VARCHAR(255) NULL,
  `PurchaseMeasure` VARCHAR(255) NULL,
  `ListPrice` DOUBLE NOT NULL DEFAULT 0,
  `PurchasePrice` DOUBLE NOT NULL DEFAULT 0,
  `PurchasePriceUnit` DOUBLE NOT NULL DEFAULT 1,
  `PurchasePackingUnit` DOUBLE NOT NULL DEFAULT 0,
  `PurchaseRebat` DOUBLE NOT NULL DEFAULT 0,
  `PurchaseRebatGroup` VARCHAR(15) NULL,
  `SalesPriceFixed` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceCalculated` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceUnit` DOUBLE NOT NULL DEFAULT 1,
  `SalesPackingUnit` DOUBLE NOT NULL DEFAULT 0,
  `SurchargeIncludingAssemblies` DOUBLE NOT NULL DEFAULT 0,
  `MerchandiseArticle` TINYINT(1) NOT NULL DEFAULT 0,
  `MerchandiseArticles` VARCHAR(255) NULL,
  `MaterialWeightKg` DOUBLE NOT NULL DEFAULT 0,
  `MinimumStock` DOUBLE NOT NULL DEFAULT 0,
  `MinutesForInstallation` DOUBLE NOT NULL DEFAULT 0,
  `HeightMM` DOUBLE NOT NULL DEFAULT 0,
  `LengthMM` DOUBLE NOT NULL DEFAULT 0,
  `WidthMM` DOUBLE NOT NULL DEFAULT 0,
  `SurfaceQm` DOUBLE NOT NULL DEFAULT 0,
  `HasAssembly` TINYINT(1) NOT NULL DEFAULT 0,
  `HasBulkPrices` TINYINT(1) NOT NULL DEFAULT 0,
  `IsLoanArticle` TINYINT(1) NOT NULL DEFAULT 0,
  `IsObstructed` TINYINT(1) NOT NULL DEFAULT 0,
  `IsSerialnumberable` TINYINT(1) NOT NULL DEFAULT 0,
  `MustHaveStock` TINYINT(1) NOT NULL DEFAULT 0,
  `NotForIntrastat` TINYINT(1) NOT NULL DEFAULT 0,
  `FreeTextField1` VARCHAR(255) NULL,
  `FreeTextField2` VARCHAR(255) NULL,
  `FreeTextField3` VARCHAR(255) NULL,
  `FreeTextField4` VARCHAR(255) NULL,
  `FreeTextField5` VARCHAR(255) NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `AdditionalExpense1` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense1Text` VARCHAR(255) NULL,
  `AdditionalExpense2` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense2Text` VARCHAR(255) NULL,
  `AdditionalExpense3` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense3Text` VARCHAR(255) NULL,
  `AdditionalExpense4Pc` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense4Text` VARCHAR(255) NULL,
  `AdditionalMaterial` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalMaterialPc` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalRebat` DOUBLE NOT NULL DEFAULT 0,
  `AdministrationPc` DOUBLE NOT NULL DEFAULT 0,
  `CommissionPc` DOUBLE NOT NULL DEFAULT 0,
  `Department1CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department1Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department1Text` VARCHAR(255) NULL,
  `Department2CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department2Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department2Text` VARCHAR(255) NULL,
  `Department3CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department3Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department3Text` VARCHAR(255) NULL,
  `Department4CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department4Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department4Text` VARCHAR(255) NULL,
  `DiscountPc` DOUBLE NOT NULL DEFAULT 0,
  `DistributionPc` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense1CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense1Hours` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense1Text` VARCHAR(255) NULL,
  `ExtraExpense2CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense2Hours` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense2Text` VARCHAR(255) NULL,
  `ExtraExpense3CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense3Hours` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense3Text` VARCHAR(255) NULL,
  `ExtraExpense4` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense4Text` VARCHAR(255) NULL,
  `ManufacturingCosting` DOUBLE NOT NULL DEFAULT 0,
  `ManufacturingExpensePc` DOUBLE NOT NULL DEFAULT 0,
  `OverheadExpensePc` DOUBLE NOT NULL DEFAULT 0,
  `ProfitPc` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalPurchaseCosts` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalSalesCosts` DOUBLE NOT NULL DEFAULT 0,
  `PurchaseFreight` DOUBLE NOT NULL DEFAULT 0,
  `SalesFreight` DOUBLE NOT NULL DEFAULT 0,
  `MinimumOrderAmount` DOUBLE NOT NULL DEFAULT 0,
  `IdKindOfBusiness` INT NOT NULL DEFAULT 0,
  `IdStatisticImport` INT NOT NULL DEFAULT 0,
  `IdStatisticExport` INT NOT NULL DEFAULT 0,
  `IdKindOfTransport` INT NOT NULL DEFAULT 0,
  `StatisticalValue` DOUBLE NOT NULL DEFAULT 0,
  `PurchaseRebat2` DOUBLE NOT NULL DEFAULT 0,
  `PurchaseRebat3` DOUBLE NOT NULL DEFAULT 0,
  `Volume` DOUBLE NOT NULL DEFAULT 0,
  `IsAlreadyUsed` TINYINT(1) NOT NULL DEFAULT 0,
  `SalesPriceAlternate1` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceAlternate2` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceAlternate3` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceAlternate4` DOUBLE NOT NULL DEFAULT 0,
  `EAN2` VARCHAR(13) NULL,
  `SalesPriceMulti1` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceMulti2` DOUBLE NOT NULL DEFAULT 0,
  `Stock` DOUBLE NOT NULL DEFAULT 0,
  `SalesRebatGroup` VARCHAR(15) NULL,
  `CustomsTariffNumber` VARCHAR(255) NULL,
  `NetWeightKg` DOUBLE NOT NULL DEFAULT 0,
  `GrossWeightKg` DOUBLE NOT NULL DEFAULT 0,
  `IdCategory` INT NOT NULL DEFAULT 0,
  `RemarkPurchase` TEXT NULL,
  `RemarkSale` TEXT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Assemblies`;
CREATE TABLE `tblArticles_Assemblies` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdArticle` VARCHAR(50) NULL,
  `Line` INT NOT NULL DEFAULT 0,
  `PosNr` INT NOT NULL DEFAULT 0,
  `Indent` INT NOT NULL DEFAULT 0,
  `ArticleId` VARCHAR(50) NULL,
  `PosType` VARCHAR(1) NULL,
  `Pieces` DOUBLE NOT NULL DEFAULT 0,
  `Quantity` DOUBLE NOT NULL DEFAULT 0,
  `PiecePrice` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_BulkPrices`;
CREATE TABLE `tblArticles_BulkPrices` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdArticle` VARCHAR(50) NULL,
  `IdAdress` VARCHAR(50) NULL,
  `QuantityFrom` DOUBLE NOT NULL DEFAULT 0,
  `Price` DOUBLE NOT NULL DEFAULT 0,
  `FromDate` DATETIME NULL,
  `ToDate` DATETIME NULL,
  `QuantityTo` DOUBLE NOT NULL DEFAULT 0,
  `UseForPurchase` TINYINT(1) NOT NULL DEFAULT 0,
  `UseForSale` TINYINT(1) NOT NULL DEFAULT 0,
  `Description` VARCHAR(250) NULL,
  `IdShop` VARCHAR(15) NULL,
  `WebShopUrl` VARCHAR(250) NULL,
  `IDSShopUrl` VARCHAR(250) NULL,
  `PathUpload` VARCHAR(150) NULL,
  `PathDownload` VARCHAR(150) NULL,
  `Version` VARCHAR(10) NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Groups`;
CREATE TABLE `tblArticles_Groups` (
  `ID` VARCHAR(100) NOT NULL,
  `Grouping` VARCHAR(50) NULL,
  `GroupingSub` VARCHAR(50) NULL,
  `Description` VARCHAR(255) NULL,
  `Lettering` VARCHAR(255) NULL,
  `IdSalesAccount` VARCHAR(50) NULL,
  `IdPurchaseAccount` VARCHAR(50) NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `IsForCashBox` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Measures`;
CREATE TABLE `tblArticles_Measures` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdArticle` VARCHAR(50) NULL,
  `Measure` VARCHAR(255) NULL,
  `Factor` DOUBLE NOT NULL DEFAULT 0,
  `ID` VARCHAR(15) NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Movements`;
CREATE TABLE `tblArticles_Movements` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdArticle` VARCHAR(50) NULL,
  `IdStockRoom` VARCHAR(50) NULL,
  `DateOfMovement` DATETIME NULL,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdAdress` VARCHAR(50) NULL,
  `IdAccount` VARCHAR(50) NULL,
  `IdClerk` VARCHAR(50) NULL,
  `IsPurchase` TINYINT(1) NOT NULL DEFAULT 0,
  `Quantity` DOUBLE NOT NULL DEFAULT 0,
  `Measure` VARCHAR(255) NULL,
  `PiecePrice` DOUBLE NOT NULL DEFAULT 0,
  `PriceUnit` DOUBLE NOT NULL DEFAULT 0,
  `PlusMinusPercent` DOUBLE NOT NULL DEFAULT 0,
  `PlusMinusPercent2` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalRebat` DOUBLE NOT NULL DEFAULT 0,
  `DescriptionLine1` VARCHAR(255) NULL,
  `DescriptionLine2` VARCHAR(255) NULL,
  `Remark` VARCHAR(255) NULL,
  `Line` INT NOT NULL DEFAULT 0,
  `Surcharge` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Stock`;
CREATE TABLE `tblArticles_Stock` (
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdArticle` VARCHAR(50) NOT NULL,
  `IdStockRoom` VARCHAR(50) NOT NULL DEFAULT '',
  `Stock` DOUBLE NOT NULL DEFAULT 0,
  `MinimumStock` DOUBLE NOT NULL DEFAULT 0,
  `InventoryStock` DOUBLE NOT NULL DEFAULT 0,
  `InventoryRating` DOUBLE NOT NULL DEFAULT 0,
  `InventoryStockLastYear` DOUBLE NOT NULL DEFAULT 0,
  `InventoryRatingLastYear` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`IdCompany`, `IdArticle`, `IdStockRoom`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Types`;
CREATE TABLE `tblArticles_Types` (
  `ID` VARCHAR(100) NOT NULL,
  `Description` VARCHAR(255) NULL,
  `ArticleType` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Weights`;
CREATE TABLE `tblArticles_Weights` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdArticle` VARCHAR(50) NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Datanorm_Z`;
CREATE TABLE `tblArticles_Datanorm_Z` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdArticle` VARCHAR(50) NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblCalculations`;
CREATE TABLE `tblCalculations` (
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `IdAdress` VARCHAR(50) NULL,
  `IdClerk` VARCHAR(50) NULL,
  `DocDate` VARCHAR(255) NULL,
  `DateOfOrder` DATETIME NULL,
  `Subject` VARCHAR(255) NULL,
  `Ordertext` TEXT NULL,
  `Remark` TEXT NULL,
  `IdDeliveryAdress` VARCHAR(50) NULL,
  `DeliveryAdress1` VARCHAR(80) NULL,
  `DeliveryAdress2` VARCHAR(80) NULL,
  `DeliveryContact` VARCHAR(255) NULL,
  `DeliveryStreet` VARCHAR(255) NULL,
  `IdDeliveryCountry` VARCHAR(50) NULL,
  `DeliveryCity` VARCHAR(255) NULL,
  `DeliveryCountry` VARCHAR(255) NULL,
  `DeliveryZip` VARCHAR(50) NULL,
  `CompletelyProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `IndividualLineNumbers` TINYINT(1) NOT NULL DEFAULT 0,
  `PriceFormula` INT NOT NULL DEFAULT 0,
  `MerchandiseArticlesPc` DOUBLE NOT NULL DEFAULT 0,
  `SumSurcharge` DOUBLE NOT NULL DEFAULT 0,
  `StockUpdated` TINYINT(1) NOT NULL DEFAULT 0,
  `TemplateType` VARCHAR(50) NOT NULL DEFAULT 'calc',
  `WeightList` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense1Text` VARCHAR(255) NULL,
  `AdditionalExpense2Text` VARCHAR(255) NULL,
  `AdditionalExpense3Text` VARCHAR(255) NULL,
  `AdditionalExpense4Pc` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense4Text` VARCHAR(255) NULL,
  `AdditionalMaterial` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalMaterialPc` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalRebat` DOUBLE NOT NULL DEFAULT 0,
  `AdministrationPc` DOUBLE NOT NULL DEFAULT 0,
  `CommissionPc` DOUBLE NOT NULL DEFAULT 0,
  `Department1CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department1Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department1Text` VARCHAR(255) NULL,
  `Department2CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department2Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department2Text` VARCHAR(255) NULL,
  `Department3CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department3Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department3Text` VARCHAR(255) NULL,
  `Department4CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department4Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department4Text` VARCHAR(255) NULL,
  `DiscountPc` DOUBLE NOT NULL DEFAULT 0,
  `DistributionPc` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense1CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense1Hours` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense1Text` VARCHAR(255) NULL,
  `ExtraExpense2CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense2Hours` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense2Text` VARCHAR(255) NULL,
  `ExtraExpense3CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense3Hours` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense3Text` VARCHAR(255) NULL,
  `ExtraExpense4` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense4Text` VARCHAR(255) NULL,
  `ManufacturingExpensePc` DOUBLE NOT NULL DEFAULT 0,
  `OverheadExpensePc` DOUBLE NOT NULL DEFAULT 0,
  `ProfitPc` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense1` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense2` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense3` DOUBLE NOT NULL DEFAULT 0,
  `ManufacturingCosting` DOUBLE NOT NULL DEFAULT 0,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  PRIMARY KEY (`IdCompany`, `IdDocType`, `IdDoc`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblCars`;
CREATE TABLE `tblCars` (
  `ID` VARCHAR(100) NOT NULL,
  `CarName1` VARCHAR(255) NULL,
  `CarName2` VARCHAR(255) NULL,
  `LicenceNumber` VARCHAR(255) NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `Remark` LONGTEXT NULL,
  `PayLoad` DOUBLE NOT NULL DEFAULT 0,
  `GrossVehicleWeight` DOUBLE NOT NULL DEFAULT 0,
  `PersonsAllowed` INT NOT NULL DEFAULT 0,
  `ReinstatementValue` DOUBLE NOT NULL DEFAULT 0,
  `InsuranceCosts` DOUBLE NOT NULL DEFAULT 0,
  `PreTaxDeduction` TINYINT(1) NOT NULL DEFAULT 0,
  `CarType` INT NOT NULL DEFAULT 0,
  `Model` VARCHAR(50) NULL,
  `Weight` DOUBLE NOT NULL DEFAULT 0,
  `HP` DOUBLE NOT NULL DEFAULT 0,
  `DateOfPurchase` DATETIME NULL,
  `PurchasePrice` DOUBLE NOT NULL DEFAULT 0,
  `YearOfManufactury` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblCashBox`;
CREATE TABLE `tblCashBox` (
  `IDCashBox` VARCHAR(100) NOT NULL,
  `IdCompany` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NULL,
  `IPAdress` VARCHAR(50) NULL,
  `IsActive` TINYINT(1) NOT NULL DEFAULT 0,
  `CardReader` VARCHAR(255) NULL,
  `CardPin` VARCHAR(255) NULL,
  `CardSerialNumber` VARCHAR(255) NULL,
  `CardCertificate` TEXT NULL,
  `CardCertificateChain` TEXT NULL,
  `CertificateSerialNumber` VARCHAR(255) NULL,
  `AESKey` TEXT NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `PasswordKey` VARCHAR(50) NULL,
  `CardSerial` VARCHAR(255) NULL,
  PRIMARY KEY (`IDCashBox`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblCities`;
CREATE TABLE `tblCities` (
  `ID` VARCHAR(100) NOT NULL,
  `Shortcut` VARCHAR(50) NULL,
  `Zip` VARCHAR(50) NULL,
  `City` VARCHAR(255) NULL,
  `Latitude` DOUBLE NOT NULL DEFAULT 0,
  `Longitude` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblCompanies`;
CREATE TABLE `tblCompanies` (
  `ID` VARCHAR(100) NOT NULL,
  `IdAdress` VARCHAR(50) NULL,
  `CompanyName1` VARCHAR(255) NULL,
  `CompanyName2` VARCHAR(255) NULL,
  `Street` VARCHAR(255) NULL,
  `Zip` VARCHAR(50) NULL,
  `City` VARCHAR(255) NULL,
  `IdCountry` VARCHAR(50) NULL,
  `Lettering` VARCHAR(255) NULL,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `Nr` VARCHAR(255) NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblComplaint`;
CREATE TABLE `tblComplaint` (
  `IdComplaint` INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdAdress` VARCHAR(50) NULL,
  `IdArticle` VARCHAR(50) NULL,
  `IdComplaintType` INT NOT NULL DEFAULT 0,
  `IdComplaintState` INT NOT NULL DEFAULT 0,
  `IdComplaintResult` INT NOT NULL DEFAULT 0,
  `ReferToIdCompany` VARCHAR(255) NULL,
  `ReferToIdDocType` VARCHAR(255) NULL,
  `ReferToIdDoc` VARCHAR(255) NULL,
  `CostsTotal` DOUBLE NOT NULL DEFAULT 0,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `CauseOfFailure` LONGTEXT NULL,
  `ErrorDescription` LONGTEXT NULL,
  `TeamSuccess` LONGTEXT NULL,
  `CostsInternal` DOUBLE NOT NULL DEFAULT 0,
  `CostsExternal` DOUBLE NOT NULL DEFAULT 0,
  `ComplaintNumber` VARCHAR(20) NULL,
  `StartDate` DATETIME NULL,
  `EndDate` DATETIME NULL,
  `InspectionNumber` VARCHAR(30) NULL,
  `InspectionDate` DATETIME NULL,
  `PosNr` VARCHAR(5) NULL,
  `IdActionType` INT NOT NULL DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `Role` VARCHAR(15) NULL,
  PRIMARY KEY (`IdComplaint`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblComplaint_Action`;
CREATE TABLE `tblComplaint_Action` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdComplaint` INT NOT NULL DEFAULT 0,
  `IdActionType` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NULL,
  `DateOfAction` DATETIME NULL,
  `IdEmployee` VARCHAR(50) NULL,
  `PosNr` VARCHAR(5) NULL,
  `StartDate` DATETIME NULL,
  `EndDate` DATETIME NULL,
  `CompletelyProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `ImplementedDate` DATETIME NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblConstants`;
CREATE TABLE `tblConstants` (
  `ID` VARCHAR(255) NOT NULL,
  `Grouping` VARCHAR(50) NULL,
  `Nr` INT NULL,
  `Lettering` VARCHAR(255) NULL,
  `Details` TEXT NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblCountries`;
CREATE TABLE `tblCountries` (
  `ID` VARCHAR(100) NOT NULL,
  `Nr` INT NOT NULL DEFAULT 0,
  `Shortcut` VARCHAR(50) NULL,
  `Description` VARCHAR(255) NULL,
  `IsMemberOfEU` TINYINT(1) NOT NULL DEFAULT 0,
  `VAT1` DOUBLE NOT NULL DEFAULT 0,
  `VAT2` DOUBLE NOT NULL DEFAULT 0,
  `VAT3` DOUBLE NOT NULL DEFAULT 0,
  `VAT4` DOUBLE NOT NULL DEFAULT 0,
  `VAT5` DOUBLE NOT NULL DEFAULT 0,
  `Country` VARCHAR(255) NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
CREATE TRIGGER `tblCountries_ID` BEFORE INSERT ON `tblCountries` FOR EACH ROW SET NEW.`ID` = IFNULL(NEW.`ID`, NEW.`Nr`);

DROP TABLE IF EXISTS `tblDocs_Ids`;
CREATE TABLE `tblDocs_Ids` (
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `NextDocId` INT NOT NULL DEFAULT 0,
  `Increment` INT NOT NULL DEFAULT 0,
  `UseNextDocIdFrom` INT NOT NULL DEFAULT 0,
  `DocPath` TEXT NULL,
  `Template` TEXT NULL,
  `TemplateForMail` TEXT NULL,
  `AdditionalFiles` TEXT NULL,
  `AllowWYSIWYGMode` BIT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`IdCompany`, `IdDocType`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs`;
CREATE TABLE `tblDocs` (
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `DocDate` DATETIME NULL,
  `IdAdress` VARCHAR(50) NULL,
  `IdContact` VARCHAR(50) NULL,
  `IdDeliveryAdress` VARCHAR(50) NULL,
  `IdCountry` VARCHAR(50) NULL,
  `IdDeliveryCountry` VARCHAR(50) NULL,
  `IdClerk` VARCHAR(50) NULL,
  `IdRepresentative` VARCHAR(50) NULL,
  `IdAccount` VARCHAR(50) NULL,
  `IdCashBox` INT NOT NULL DEFAULT 0,
  `IdPriceList` VARCHAR(50) NULL,
  `IdOutlook` VARCHAR(50) NULL,
  `IdSpecificationBook` INT NOT NULL DEFAULT 0,
  `IdDocSpecification` INT NOT NULL DEFAULT 0,
  `IdFreeDocSpecification` INT NOT NULL DEFAULT 0,
  `Salutation` VARCHAR(255) NULL,
  `AttentionTo` VARCHAR(255) NULL,
  `CompanyName1` VARCHAR(255) NULL,
  `CompanyName2` VARCHAR(255) NULL,
  `Street` VARCHAR(255) NULL,
  `Zip` VARCHAR(50) NULL,
  `City` VARCHAR(255) NULL,
  `Country` VARCHAR(255) NULL,
  `DeliveryAdress1` VARCHAR(255) NULL,
  `DeliveryAdress2` VARCHAR(255) NULL,
  `DeliveryStreet` VARCHAR(255) NULL,
  `DeliveryZip` VARCHAR(50) NULL,
  `DeliveryCity` VARCHAR(255) NULL,
  `HasDifferentlyDeliveryAdress` TINYINT(1) NOT NULL DEFAULT 0,
  `Subject` VARCHAR(255) NULL,
  `Ordertext` TEXT NULL,
  `StartText` TEXT NULL,
  `EndText` TEXT NULL,
  `DescriptionLine1` VARCHAR(255) NULL,
  `DescriptionLine2` VARCHAR(255) NULL,
  `DateOfOrder` DATETIME NULL,
  `DateOfDelivery` DATETIME NULL,
  `DeliveryDate` DATETIME NULL,
  `DeliveryTimeInDays` INT NOT NULL DEFAULT 0,
  `DeliveryWeek` INT NOT NULL DEFAULT 0,
  `DeliveryYear` INT NOT NULL DEFAULT 0,
  `TermsOfDelivery` TEXT NULL,
  `TermsOfPayment` TEXT NULL,
  `PaymentDays` INT NOT NULL DEFAULT 0,
  `PaymentDiscount` DOUBLE NOT NULL DEFAULT 0,
  `PaymentDiscountDays` INT NOT NULL DEFAULT 0,
  `PaymentBonus` DOUBLE NOT NULL DEFAULT 0,
  `AmountOfPayment` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalRebat` DOUBLE NOT NULL DEFAULT 0,
  `CurrencyRate` DOUBLE NOT NULL DEFAULT 0,
  `PriceFormula` INT NOT NULL DEFAULT 0,
  `CalcSurchargePercent` DOUBLE NOT NULL DEFAULT 0,
  `CalcNetPlusSurcharge` INT NOT NULL DEFAULT 0,
  `SumNetRemaining` DOUBLE NOT NULL DEFAULT 0,
  `VATCount` INT NOT NULL DEFAULT 0,
  `VATSettings` VARCHAR(255) NULL,
  `IdVATs` VARCHAR(50) NULL,
  `VAT1` VARCHAR(15) NULL,
  `StreetTaxes` DOUBLE NOT NULL DEFAULT 0,
  `Toll` DOUBLE NOT NULL DEFAULT 0,
  `DocSumsDigits` INT NOT NULL DEFAULT 0,
  `DocsShowRebatInPiecePrice` TINYINT(1) NOT NULL DEFAULT 0,
  `DocsUseArticleDetails` TINYINT(1) NOT NULL DEFAULT 0,
  `IndividualLineNumbers` TINYINT(1) NOT NULL DEFAULT 0,
  `PositionAllowPageBreak` TINYINT(1) NOT NULL DEFAULT 0,
  `UseDistinctSums` TINYINT(1) NOT NULL DEFAULT 0,
  `CompletelyProcessed` BIT(1) NOT NULL DEFAULT 0,
  `IsCompletelyDelivered` TINYINT(1) NOT NULL DEFAULT 0,
  `HasInvoice` TINYINT(1) NOT NULL DEFAULT 0,
  `PrintoutOk` BIT(1) NOT NULL DEFAULT 0,
  `SentAsMail` TINYINT(1) NOT NULL DEFAULT 0,
  `XMLExported` TINYINT(1) NOT NULL DEFAULT 0,
  `VoucherGenerated` TINYINT(1) NOT NULL DEFAULT 0,
  `JWSResult` TEXT NULL,
  `FreeStatus1` TINYINT(1) NOT NULL DEFAULT 0,
  `FreeStatus2` TINYINT(1) NOT NULL DEFAULT 0,
  `FreeStatus3` TINYINT(1) NOT NULL DEFAULT 0,
  `SourceIdCompany` VARCHAR(255) NULL,
  `SourceIdDocType` VARCHAR(255) NULL,
  `SourceIdDoc` VARCHAR(255) NULL,
  `NoOfPartInvoices` INT NOT NULL DEFAULT 0,
  `PartInvoiceSumFromPayments` DOUBLE NOT NULL DEFAULT 0,
  `HoursExpected` DOUBLE NOT NULL DEFAULT 0,
  `HoursIndeed` DOUBLE NOT NULL DEFAULT 0,
  `ManufactoryIndeed` DOUBLE NOT NULL DEFAULT 0,
  `QuantityDelivered` DOUBLE NOT NULL DEFAULT 0,
  `QuantityProduction` DOUBLE NOT NULL DEFAULT 0,
  `PurchasePriceArticle` DOUBLE NOT NULL DEFAULT 0,
  `PurchasePriceArticleIndeed` DOUBLE NOT NULL DEFAULT 0,
  `PurchasePriceSalary` DOUBLE NOT NULL DEFAULT 0,
  `PurchaseMiscIndeed` DOUBLE NOT NULL DEFAULT 0,
  `PurchasePriceSalaryIndeed` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceArticle` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceSalary` DOUBLE NOT NULL DEFAULT 0,
  `TemplateName` VARCHAR(255) NULL,
  `TemplateType` INT NOT NULL DEFAULT 0,
  `Filename` TEXT NULL,
  `DocPath` TEXT NULL,
  `PaymentBarcodePath` TEXT NULL,
  `RKSVBarcodePath` TEXT NULL,
  `StockUpdated` TINYINT(1) NOT NULL DEFAULT 0,
  `WeightList` DOUBLE NOT NULL DEFAULT 0,
  `LastUpdated` DATETIME NULL,
  `LastUser` VARCHAR(255) NULL,
  `RecurrenceInfo` VARCHAR(50) NULL,
  `LastRecurrenceDate` DATETIME NULL,
  `CurrentTemplateName` VARCHAR(100) NULL,
  `IdArticleProduction` VARCHAR(15) NULL,
  `FreeTextField1` VARCHAR(50) NULL,
  `FreeTextField2` VARCHAR(50) NULL,
  `FreeTextField3` VARCHAR(50) NULL,
  `FreeTextField4` VARCHAR(50) NULL,
  `FreeTextField5` VARCHAR(50) NULL,
  `Probability` DOUBLE NOT NULL DEFAULT 0,
  `DocsUseGroups` TINYINT(1) NOT NULL DEFAULT 0,
  `Rows` VARCHAR(255) NULL,
  `Read` VARCHAR(255) NULL,
  `AppPath` VARCHAR(255) NULL,
  PRIMARY KEY (`IdCompany`, `IdDocType`, `IdDoc`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_AdditionalAdress`;
CREATE TABLE `tblDocs_AdditionalAdress` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `IdAdress` VARCHAR(50) NULL,
  `IdContact` VARCHAR(50) NULL,
  `Role` VARCHAR(255) NULL,
  `Description` VARCHAR(250) NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Details`;
CREATE TABLE `tblDocs_Details` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `Line` INT NOT NULL DEFAULT 0,
  `PosNr` VARCHAR(50) NULL,
  `PosType` VARCHAR(1) NULL,
  `Indent` INT NOT NULL DEFAULT 0,
  `IdArticle` VARCHAR(50) NULL,
  `IdEmployee` VARCHAR(50) NULL,
  `IdVAT` INT NOT NULL DEFAULT 0,
  `AssemblyVersion` VARCHAR(50) NULL,
  `DescriptionLine1` VARCHAR(255) NULL,
  `DescriptionLine2` VARCHAR(255) NULL,
  `DescriptionDetails` TEXT NULL,
  `Quantity` DOUBLE NOT NULL DEFAULT 0,
  `QuantityDelivered` DOUBLE NOT NULL DEFAULT 0,
  `Measure` VARCHAR(255) NULL,
  `Pieces` DOUBLE NOT NULL DEFAULT 0,
  `Minutes` DOUBLE NOT NULL DEFAULT 0,
  `PiecePrice` DOUBLE NOT NULL DEFAULT 0,
  `PriceUnit` INT NOT NULL DEFAULT 0,
  `PlusMinusPercent` DOUBLE NOT NULL DEFAULT 0,
  `PlusMinusPercent2` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalRebat` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalCosts` DOUBLE NOT NULL DEFAULT 0,
  `Surcharge` DOUBLE NOT NULL DEFAULT 0,
  `SurchargePercent` DOUBLE NOT NULL DEFAULT 0,
  `CalcNetPlusSurcharge` INT NOT NULL DEFAULT 0,
  `PurchasePriceMisc` DOUBLE NOT NULL DEFAULT 0,
  `PurchaseRebatMisc` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceMisc` DOUBLE NOT NULL DEFAULT 0,
  `MaterialWeightKg` DOUBLE NOT NULL DEFAULT 0,
  `SurfaceQm` DOUBLE NOT NULL DEFAULT 0,
  `TotalQuantity` DOUBLE NOT NULL DEFAULT 0,
  `SpecificationGuid` VARCHAR(50) NULL,
  `SourceIdCompany` VARCHAR(255) NULL,
  `SourceIdDocType` VARCHAR(255) NULL,
  `SourceIdDoc` VARCHAR(255) NULL,
  `NotForIntrastat` TINYINT(1) NOT NULL DEFAULT 0,
  `DeviantDeliveryDate` DATETIME NULL,
  `IdAccount` VARCHAR(15) NULL,
  `Workday` DATETIME NULL,
  `IdWageType` INT NOT NULL DEFAULT 0,
  `LengthMM` INT NOT NULL DEFAULT 0,
  `WidthMM` INT NOT NULL DEFAULT 0,
  `HeightMM` INT NOT NULL DEFAULT 0,
  `IdKindOfBusiness` INT NOT NULL DEFAULT 0,
  `IdStatisticImport` INT NOT NULL DEFAULT 0,
  `IdStatisticExport` INT NOT NULL DEFAULT 0,
  `IdKindOfTransport` INT NOT NULL DEFAULT 0,
  `FreeTextField1` VARCHAR(50) NULL,
  `FreeTextField2` VARCHAR(50) NULL,
  `FreeTextField3` VARCHAR(50) NULL,
  `FreeTextField4` VARCHAR(50) NULL,
  `FreeTextField5` VARCHAR(50) NULL,
  `IdSpecificationBook` VARCHAR(50) NULL,
  `SalaryPerHour` VARCHAR(255) NULL,
  `IdMaterial` INT NOT NULL DEFAULT 0,
  `IdStockRoom` VARCHAR(50) NULL,
  `IdSurcharge` INT NOT NULL DEFAULT 0,
  `SalesPriceArticle` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceSalary` DOUBLE NOT NULL DEFAULT 0,
  `DrawingIndex` VARCHAR(30) NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Details_AssembliesHeader`;
CREATE TABLE `tblDocs_Details_AssembliesHeader` (
  `IdArticle` VARCHAR(50) NULL,
  `AssemblyVersion` INT NOT NULL DEFAULT 0,
  `PurchasePrice` DOUBLE NOT NULL DEFAULT 0,
  `Surcharge` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense1` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense1Text` VARCHAR(255) NULL,
  `AdditionalExpense2` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense2Text` VARCHAR(255) NULL,
  `AdditionalExpense3` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense3Text` VARCHAR(255) NULL,
  `AdditionalExpense4Pc` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalExpense4Text` VARCHAR(255) NULL,
  `AdditionalMaterial` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalMaterialPc` DOUBLE NOT NULL DEFAULT 0,
  `AdditionalRebat` DOUBLE NOT NULL DEFAULT 0,
  `AdministrationPc` DOUBLE NOT NULL DEFAULT 0,
  `CommissionPc` DOUBLE NOT NULL DEFAULT 0,
  `Department1CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department1Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department1Text` VARCHAR(255) NULL,
  `Department2CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department2Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department2Text` VARCHAR(255) NULL,
  `Department3CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department3Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department3Text` VARCHAR(255) NULL,
  `Department4CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Department4Hours` DOUBLE NOT NULL DEFAULT 0,
  `Department4Text` VARCHAR(255) NULL,
  `DiscountPc` DOUBLE NOT NULL DEFAULT 0,
  `DistributionPc` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense1CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense1Hours` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense1Text` VARCHAR(255) NULL,
  `ExtraExpense2CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense2Hours` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense2Text` VARCHAR(255) NULL,
  `ExtraExpense3CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense3Hours` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense3Text` VARCHAR(255) NULL,
  `ExtraExpense4` DOUBLE NOT NULL DEFAULT 0,
  `ExtraExpense4Text` VARCHAR(255) NULL,
  `ManufacturingCosting` DOUBLE NOT NULL DEFAULT 0,
  `ManufacturingExpensePc` DOUBLE NOT NULL DEFAULT 0,
  `OverheadExpensePc` DOUBLE NOT NULL DEFAULT 0,
  `ProfitPc` DOUBLE NOT NULL DEFAULT 0,
  `MerchandiseArticlesPc` DOUBLE NOT NULL DEFAULT 0,
  `MerchandiseArticle` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (`AssemblyVersion`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Details_Specifications`;
CREATE TABLE `tblDocs_Details_Specifications` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `SpecificationGuid` VARCHAR(50) NULL,
  `Line` INT NOT NULL DEFAULT 0,
  `IdSpecificationBook` INT NOT NULL DEFAULT 0,
  `PosNr` INT NOT NULL DEFAULT 0,
  `Description` VARCHAR(255) NULL,
  `Quantity` DOUBLE NOT NULL DEFAULT 0,
  `Minutes` DOUBLE NOT NULL DEFAULT 0,
  `PiecePrice` DOUBLE NOT NULL DEFAULT 0,
  `PosPrice` DOUBLE NOT NULL DEFAULT 0,
  `SalaryPrice` DOUBLE NOT NULL DEFAULT 0,
  `MaterialPrice` DOUBLE NOT NULL DEFAULT 0,
  `SurchargeSalary` DOUBLE NOT NULL DEFAULT 0,
  `SurchargeMaterial` DOUBLE NOT NULL DEFAULT 0,
  `DescriptionLine1` VARCHAR(250) NULL,
  `DescriptionLine2` VARCHAR(255) NULL,
  `IdArticle` VARCHAR(15) NULL,
  `Measure` VARCHAR(5) NULL,
  `PriceUnit` INT NOT NULL DEFAULT 0,
  `because` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Recurrences`;
CREATE TABLE `tblDocs_Recurrences` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `RecurrenceIdCompany` INT NOT NULL DEFAULT 0,
  `RecurrenceIdDocType` INT NOT NULL DEFAULT 0,
  `RecurrenceIdDoc` INT NOT NULL DEFAULT 0,
  `NextDate` DATETIME NULL,
  `GeneratedOn` DATETIME NULL,
  `GeneratedIdClerk` VARCHAR(255) NULL,
  `IsActive` TINYINT(1) NOT NULL DEFAULT 0,
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `PlanedDate` DATETIME NULL,
  `so` INT NOT NULL DEFAULT 0,
  `ID` INT NOT NULL DEFAULT 0,
  `StartDate` DATETIME NULL,
  `EndDate` DATETIME NULL,
  `DescriptionLine1` VARCHAR(250) NULL,
  `DescriptionLine2` VARCHAR(250) NULL,
  `IdAdress` VARCHAR(15) NULL,
  `IdContact` INT NOT NULL DEFAULT 0,
  `ContactDescription` VARCHAR(250) NULL,
  `IdContact2` INT NOT NULL DEFAULT 0,
  `Contact2Description` VARCHAR(250) NULL,
  `IdEmployee` VARCHAR(15) NULL,
  `IdEmployee2` VARCHAR(15) NULL,
  `TypeOfContract` INT NOT NULL DEFAULT 0,
  `HasSensibleDatas` TINYINT(1) NOT NULL DEFAULT 0,
  `TimeForDeleting` DOUBLE NOT NULL DEFAULT 0,
  `IsTransmittedOutsideEU` TINYINT(1) NOT NULL DEFAULT 0,
  `IdAdressTransmitted` VARCHAR(15) NULL,
  `Version` VARCHAR(25) NULL,
  `IdParent` INT NOT NULL DEFAULT 0,
  `LastUser` VARCHAR(6) NULL,
  `LastUpdated` DATETIME NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Types`;
CREATE TABLE `tblDocs_Types` (
  `ID` VARCHAR(100) NOT NULL,
  `Description` VARCHAR(255) NULL,
  `DocText` VARCHAR(255) NULL,
  `DocTextAccountancy` VARCHAR(255) NULL,
  `IsVisible` TINYINT(1) NOT NULL DEFAULT 0,
  `FormType` TEXT NULL,
  `TemplateType` VARCHAR(50) NULL,
  `ShowInDocsIds` TINYINT(1) NOT NULL DEFAULT 0,
  `IdForAccounting` VARCHAR(20) NULL,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblEmployees`;
CREATE TABLE `tblEmployees` (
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
  `IdDepartment` VARCHAR(255) NULL,
  `Street` VARCHAR(255) NULL,
  `Zip` VARCHAR(50) NULL,
  `Sender` VARCHAR(255) NULL,
  `PhonePrivate` VARCHAR(255) NULL,
  `CellPhonePrivat` VARCHAR(255) NULL,
  `eMailBusiness` VARCHAR(255) NULL,
  `eMailPrivat` VARCHAR(255) NULL,
  `Notice` LONGTEXT NULL,
  `Birthday` DATETIME NULL,
  `DateOfEntrance` DATETIME NULL,
  `DateOfDischarge` DATETIME NULL,
  `IdCountry` VARCHAR(50) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblEmployees_Permissions`;
CREATE TABLE `tblEmployees_Permissions` (
  `IdEmployee` VARCHAR(15) NOT NULL,
  `Category` VARCHAR(100) NOT NULL,
  `ID` VARCHAR(50) NOT NULL,
  `Check` INT DEFAULT 0,
  PRIMARY KEY (IdEmployee, Category, ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblEmployees_Setup`;
CREATE TABLE `tblEmployees_Setup` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdEmployee` VARCHAR(15) NULL,
  `Setting` VARCHAR(100) NULL,
  `Value` DOUBLE DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblEmployees_WorkingTimes`;
CREATE TABLE `tblEmployees_WorkingTimes` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `ReferToIdCompany` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `IdAdress` VARCHAR(15) NULL,
  `Workday` DATETIME NULL,
  `BeginningTime` DATETIME NULL,
  `EndingTime` DATETIME NULL,
  `Remark` TEXT NULL,
  `IsApproved` TINYINT(1) DEFAULT 0,
  `LastUser` VARCHAR(6) NULL,
  `LastUpdated` DATETIME NULL,
  `IsPlanned` TINYINT(1) NOT NULL DEFAULT 0,
  `IsCompletelyProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `IsChargeHour` TINYINT(1) NOT NULL DEFAULT 0,
  `IsForInvoice` TINYINT(1) NOT NULL DEFAULT 0,
  `DurationInHours` DOUBLE NOT NULL DEFAULT 0,
  `PausesInHours` DOUBLE NOT NULL DEFAULT 0,
  `IdWageType` INT NOT NULL DEFAULT 0,
  `IdKindOfWork` INT NOT NULL DEFAULT 0,
  `CostingPerHour` DOUBLE NOT NULL DEFAULT 0,
  `ReferToIdDocType` INT NOT NULL DEFAULT 0,
  `ReferToIdDoc` INT NOT NULL DEFAULT 0,
  `WorkingDescription` LONGTEXT NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblError_Codes`;
CREATE TABLE `tblError_Codes` (
  `ID` VARCHAR(15) NOT NULL,
  `Grouping` VARCHAR(15) NOT NULL,
  `ErrorType` VARCHAR(1) NOT NULL,
  `Description` VARCHAR(100) NULL,
  `Details` VARCHAR(50) NULL,
  PRIMARY KEY (ID, Grouping, ErrorType)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblError_Groups`;
CREATE TABLE `tblError_Groups` (
  `ID` VARCHAR(15) NOT NULL,
  `Description` VARCHAR(100) NULL,
  `IdObjectMainGroup` VARCHAR(15) NULL,
  `IdObjectSubGroup` VARCHAR(15) NULL,
  `Details` VARCHAR(50) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblIDS_Shops`;
CREATE TABLE `tblIDS_Shops` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdShop` VARCHAR(15) NULL,
  `Description` VARCHAR(50) NULL,
  `IdAdress` VARCHAR(15) NULL,
  `IDSShopUrl` VARCHAR(250) NULL,
  `WebShopUrl` VARCHAR(250) NULL,
  `PathUpload` VARCHAR(150) NULL,
  `PathDownload` VARCHAR(150) NULL,
  `Version` VARCHAR(10) NULL,
  `IdAutoShop` INT NOT NULL DEFAULT 0,
  `UserName` VARCHAR(50) NULL,
  `Password` VARCHAR(50) NULL,
  `CustomerId` VARCHAR(50) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblIDS_Users`;
CREATE TABLE `tblIDS_Users` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdAutoShop` INT NOT NULL DEFAULT 0,
  `UserName` VARCHAR(50) NULL,
  `Password` VARCHAR(50) NULL,
  `CustomerId` VARCHAR(50) NULL,
  `Description` VARCHAR(50) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblInstruments`;
CREATE TABLE `tblInstruments` (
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
  `IdSupplier` VARCHAR(15) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblInstruments_Movements`;
CREATE TABLE `tblInstruments_Movements` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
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
  `IsCompletelyProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `IdStatus` VARCHAR(15) NULL,
  `IsPlanned` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblLogBook_Driver`;
CREATE TABLE `tblLogBook_Driver` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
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

DROP TABLE IF EXISTS `tblMetalPricing`;
CREATE TABLE `tblMetalPricing` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `Materialnumber` INT DEFAULT 0,
  `MetalDate` DATETIME NULL,
  `PricePer1` DOUBLE DEFAULT 0,
  `PricePer100` DOUBLE DEFAULT 0,
  `PricePer1000` DOUBLE DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblObjects`;
CREATE TABLE `tblObjects` (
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
  `IdObjectType` INT NOT NULL DEFAULT 0,
  `LocationIdAdress` VARCHAR(255) NULL,
  `LocationIdCountry` VARCHAR(255) NULL,
  `ContactName` VARCHAR(255) NULL,
  `ContactPhone` VARCHAR(255) NULL,
  `ContactCellPhone` VARCHAR(255) NULL,
  PRIMARY KEY (IdCompany, IdDocType, IdDoc)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblObjects_Details`;
CREATE TABLE `tblObjects_Details` (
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
  `TextField1` VARCHAR(50) NULL,
  `TextField2` VARCHAR(50) NULL,
  `TextField3` VARCHAR(50) NULL,
  `TextField4` VARCHAR(50) NULL,
  `TextField5` VARCHAR(50) NULL,
  `SingleField1` DOUBLE NOT NULL DEFAULT 0,
  `SingleField2` DOUBLE NOT NULL DEFAULT 0,
  `SingleField3` DOUBLE NOT NULL DEFAULT 0,
  `SingleField4` DOUBLE NOT NULL DEFAULT 0,
  `SingleField5` DOUBLE NOT NULL DEFAULT 0,
  `TextField6` VARCHAR(50) NULL,
  `TextField7` VARCHAR(50) NULL,
  `CostCenter` VARCHAR(50) NULL,
  PRIMARY KEY (IdCompany, IdDocType, IdDoc, Line)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblObjects_Details_History`;
CREATE TABLE `tblObjects_Details_History` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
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
  `Security1` VARCHAR(50) NULL,
  `Security2` VARCHAR(50) NULL,
  `Security3` VARCHAR(50) NULL,
  `Security4` VARCHAR(50) NULL,
  `KMAmount` DOUBLE NOT NULL DEFAULT 0,
  `DrivingTimeIncluded` TINYINT(1) NOT NULL DEFAULT 0,
  `Security5` VARCHAR(50) NULL,
  `TextField1` VARCHAR(50) NULL,
  `TextField2` VARCHAR(50) NULL,
  `TextField3` VARCHAR(50) NULL,
  `SingleField1` DOUBLE NOT NULL DEFAULT 0,
  `SingleField2` DOUBLE NOT NULL DEFAULT 0,
  `Report` LONGTEXT NULL,
  `IdEmployee1` VARCHAR(15) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblObjects_Groups`;
CREATE TABLE `tblObjects_Groups` (
  `ID` VARCHAR(15) NOT NULL,
  `Lettering` VARCHAR(40) NULL,
  `Grouping` VARCHAR(15) NULL,
  `IdObjectType` VARCHAR(30) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblPriceLists`;
CREATE TABLE `tblPriceLists` (
  `ID` VARCHAR(15) NOT NULL,
  `Description` TEXT NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblPriceLists_Details`;
CREATE TABLE `tblPriceLists_Details` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdPriceList` VARCHAR(15) NULL,
  `Line` INT DEFAULT 0,
  `IdArticle` VARCHAR(15) NULL,
  `IdSalesRebatGroup` VARCHAR(15) NULL,
  `KindOfRebat` INT DEFAULT 0,
  `Rebat` DOUBLE DEFAULT 0,
  `Amount` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblPrivacy_DataTypes`;
CREATE TABLE `tblPrivacy_DataTypes` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdAutoPrivacy` INT DEFAULT 0,
  `DescriptionLine1` VARCHAR(100) NULL,
  `Remark` TEXT NULL,
  `FileName` VARCHAR(255) NULL,
  `FilePath` VARCHAR(255) NULL,
  `LegalBase` LONGTEXT NULL,
  `Description` LONGTEXT NULL,
  `IdPrivacyPerson` INT NOT NULL DEFAULT 0,
  `Fieldname` VARCHAR(200) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblPrivacy_Documentation`;
CREATE TABLE `tblPrivacy_Documentation` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdAutoPrivacy` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `WorkingDate` DATETIME NULL,
  `DescriptionLine1` VARCHAR(100) NULL,
  `Remark` TEXT NULL,
  `FileName` VARCHAR(255) NULL,
  `FilePath` VARCHAR(255) NULL,
  `WorkingDescription` LONGTEXT NULL,
  `IdPrivacyPerson` INT NOT NULL DEFAULT 0,
  `Fieldname` VARCHAR(200) NULL,
  `IdTypeOfBooking` INT DEFAULT NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblPrivacy_Permissions`;
CREATE TABLE `tblPrivacy_Permissions` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `TypeOfContact` INT DEFAULT 0,
  `IdAdress` VARCHAR(15) NULL,
  `IdContact` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `PrivacyId` INT DEFAULT 0,
  `Description` VARCHAR(250) NULL,
  `IsChecked` TINYINT(1) DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblPrivacy_Recipients`;
CREATE TABLE `tblPrivacy_Recipients` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdAutoPrivacy` INT DEFAULT 0,
  `IdAdress` VARCHAR(15) NULL,
  `DescriptionLine1` VARCHAR(100) NULL,
  `Remark` TEXT NULL,
  `FileName` VARCHAR(255) NULL,
  `FilePath` VARCHAR(255) NULL,
  `Description` VARCHAR(250) NULL,
  `IdArticle` VARCHAR(15) NULL,
  `QuantityFrom` DOUBLE NOT NULL DEFAULT 0,
  `QuantityTo` DOUBLE NOT NULL DEFAULT 0,
  `UseForPurchase` TINYINT(1) NOT NULL DEFAULT 0,
  `UseForSale` TINYINT(1) NOT NULL DEFAULT 0,
  `Price` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblPrivacy_Relations`;
CREATE TABLE `tblPrivacy_Relations` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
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
  `StartDate` DATETIME NULL,
  `EndDate` DATETIME NULL,
  `DescriptionLine2` VARCHAR(250) NULL,
  `ContactDescription` VARCHAR(250) NULL,
  `Contact2Description` VARCHAR(250) NULL,
  `IdAdressTransmitted` VARCHAR(15) NULL,
  `IdParent` INT NOT NULL DEFAULT 0,
  `IdAutoPrivacy` INT NOT NULL DEFAULT 0,
  `WorkingDate` DATETIME NULL,
  `IdTypeOfBooking` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblPrivacy_Request`;
CREATE TABLE `tblPrivacy_Request` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `IdAdress` VARCHAR(15) NULL,
  `IdContact` INT DEFAULT 0,
  `DescriptionLine1` VARCHAR(250) NULL,
  `Remark` TEXT NULL,
  `Notice` LONGTEXT NULL,
  `NoticeInternal` LONGTEXT NULL,
  `RequestDate` DATETIME NULL,
  `EndDate` DATETIME NULL,
  `ContactDescription` VARCHAR(250) NULL,
  `IsValidRequest` TINYINT(1) NOT NULL DEFAULT 0,
  `IsCompletelyProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `RequestAnsweredDate` DATETIME NULL,
  `LastUser` VARCHAR(6) NULL,
  `LastUpdated` DATETIME NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblRebatGroups`;
CREATE TABLE `tblRebatGroups` (
  `ID` VARCHAR(15) NULL,
  `Type` VARCHAR(15) NOT NULL,
  `Groupname` VARCHAR(15) NOT NULL,
  `Description` TEXT NULL,
  `Amount` DOUBLE DEFAULT 0,
  `KindOfRebat` INT DEFAULT 0,
  PRIMARY KEY (Type, Groupname)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblRelations`;
CREATE TABLE `tblRelations` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `SourceTable` VARCHAR(100) NULL,
  `SourceField` VARCHAR(100) NULL,
  `SourceId` VARCHAR(250) NULL,
  `TargetTable` VARCHAR(100) NULL,
  `TargetField` VARCHAR(100) NULL,
  `TargetId` VARCHAR(100) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblRooms`;
CREATE TABLE `tblRooms` (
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

DROP TABLE IF EXISTS `tblRooms_Booking`;
CREATE TABLE `tblRooms_Booking` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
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
  `IsCompletelyProcessed` TINYINT(1) NOT NULL DEFAULT 0,
  `IdStatus` VARCHAR(15) NULL,
  `IsPlanned` TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblSpecification_Books`;
CREATE TABLE `tblSpecification_Books` (
  `ID` VARCHAR(15) NOT NULL,
  `DescriptionLine1` VARCHAR(50) NULL,
  `DescriptionLine2` VARCHAR(50) NULL,
  `Description` LONGTEXT NULL,
  `Comment` LONGTEXT NULL,
  `VersionDate` INT NOT NULL DEFAULT 0,
  `Identifier` VARCHAR(20) NULL,
  `Version` VARCHAR(20) NULL,
  `SpecificationID` VARCHAR(20) NULL,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblSpecification_Groups`;
CREATE TABLE `tblSpecification_Groups` (
  `IdBook` VARCHAR(15) NOT NULL,
  `GroupNumber` VARCHAR(30) NOT NULL,
  `PosNr` VARCHAR(20) NULL,
  `DescriptionLine1` VARCHAR(150) NULL,
  `DescriptionLine2` VARCHAR(150) NULL,
  `Description` LONGTEXT NULL,
  `Comment` LONGTEXT NULL,
  `Version` VARCHAR(20) NULL,
  `MainGroupNumber` VARCHAR(10) NULL,
  `UpperGroupNumber` VARCHAR(10) NULL,
  PRIMARY KEY (IdBook, GroupNumber)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblSpecification_Positions`;
CREATE TABLE `tblSpecification_Positions` (
  `IdBook` VARCHAR(15) NOT NULL,
  `GroupNumber` VARCHAR(30) NOT NULL,
  `SubGroupNumber` VARCHAR(30) NOT NULL,
  `PositionNumber` VARCHAR(30) NOT NULL,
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
  `Version` VARCHAR(20) NULL,
  `MainGroupNumber` VARCHAR(10) NULL,
  `UpperGroupNumber` VARCHAR(10) NULL,
  `and` DOUBLE NOT NULL DEFAULT 0,
  PRIMARY KEY (IdBook, GroupNumber, SubGroupNumber, PositionNumber)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblSpecification_PositionsDetails`;
CREATE TABLE `tblSpecification_PositionsDetails` (
  `Line` INT NOT NULL,
  `Minutes` DOUBLE NOT NULL DEFAULT 0,
  `PiecePrice` DOUBLE NOT NULL DEFAULT 0,
  `PosPrice` DOUBLE NOT NULL DEFAULT 0,
  `SalaryPrice` DOUBLE NOT NULL DEFAULT 0,
  `MaterialPrice` DOUBLE NOT NULL DEFAULT 0,
  `SurchargeSalary` DOUBLE NOT NULL DEFAULT 0,
  `SurchargeMaterial` DOUBLE NOT NULL DEFAULT 0,
  `IdBook` VARCHAR(50) NOT NULL,
  `GroupNumber` VARCHAR(30) NOT NULL,
  `SubGroupNumber` VARCHAR(30) NOT NULL,
  `PositionNumber` VARCHAR(30) NOT NULL,
  `DescriptionLine1` VARCHAR(250) NULL,
  `DescriptionLine2` VARCHAR(255) NULL,
  `IdArticle` VARCHAR(15) NULL,
  `Measure` VARCHAR(5) NULL,
  `Quantity` DOUBLE NOT NULL DEFAULT 0,
  `PriceUnit` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (IdBook, GroupNumber, SubGroupNumber, PositionNumber, Line)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblSpecification_SubGroups`;
CREATE TABLE `tblSpecification_SubGroups` (
  `IdBook` VARCHAR(15) NOT NULL,
  `GroupNumber` VARCHAR(30) NOT NULL,
  `SubGroupNumber` VARCHAR(30) NOT NULL,
  `PosNr` VARCHAR(20) NULL,
  `DescriptionLine1` VARCHAR(150) NULL,
  `DescriptionLine2` VARCHAR(150) NULL,
  `Description` LONGTEXT NULL,
  `Comment` LONGTEXT NULL,
  `Version` VARCHAR(20) NULL,
  `MainGroupNumber` VARCHAR(10) NULL,
  `UpperGroupNumber` VARCHAR(10) NULL,
  PRIMARY KEY (IdBook, GroupNumber, SubGroupNumber)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblVAT_Settings`;
CREATE TABLE `tblVAT_Settings` (
  `ID` VARCHAR(15) NOT NULL,
  `ShortText` VARCHAR(50) NULL,
  `Description` TEXT NULL,
  `VAT` DOUBLE DEFAULT 0,
  `VATSetting1` INT NOT NULL DEFAULT 0,
  `VATSetting2` INT NOT NULL DEFAULT 0,
  `VATSetting3` INT NOT NULL DEFAULT 0,
  `VATSetting4` INT NOT NULL DEFAULT 0,
  `VATSetting5` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (ID)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblVouchers`;
CREATE TABLE `tblVouchers` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `IdDocType` INT DEFAULT 0,
  `IdDoc` VARCHAR(50) DEFAULT '0',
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
  `DateForPayment` DATETIME NULL,
  `NoOfOverdueNotices` INT DEFAULT 0,
  `DateOfOverdueNotice1` DATETIME NULL,
  `DateOfOverdueNotice2` DATETIME NULL,
  `DateOfOverdueNotice3` DATETIME NULL,
  `TypeOfBooking` INT DEFAULT 0,
  `Remark` TEXT NULL,
  `ExportedToAccounting` TINYINT(1) DEFAULT 0,
  `LedgerPrinted` TINYINT(1) DEFAULT 0,
  `IdClerk` VARCHAR(15) NULL,
  `ReferToIdCompany` INT DEFAULT 0,
  `ReferToIdDocType` INT DEFAULT 0,
  `ReferToIdDoc` INT DEFAULT 0,
  `VAT3` DOUBLE DEFAULT 0,
  `DocDate` DATETIME NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblVouchersCB_Protocoll`;
CREATE TABLE `tblVouchersCB_Protocoll` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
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
  `TypeOfBooking` VARCHAR(50) NULL,
  `IdClerk` VARCHAR(15) NULL,
  `NetAmount` DOUBLE NOT NULL DEFAULT 0,
  `IPAdress` VARCHAR(15) NULL,
  `CardPin` VARCHAR(10) NULL,
  `CardReader` VARCHAR(255) NULL,
  `CardSerial` VARCHAR(255) NULL,
  `AESKey` VARCHAR(255) NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblVouchersCashBook`;
CREATE TABLE `tblVouchersCashBook` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdCompany` INT DEFAULT 0,
  `DateOfCashBook` DATETIME NULL,
  `ValueSystem` DOUBLE DEFAULT 0,
  `ValueManual` DOUBLE DEFAULT 0,
  `Remark` TEXT NULL,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `DateOfBooking` DATETIME NULL,
  PRIMARY KEY (IdAuto)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Service`;
CREATE TABLE `tblDocs_Service` (
  `IdObject` INT NOT NULL DEFAULT 0,
  `IdLine` INT NOT NULL DEFAULT 0,
  `IdCompany` VARCHAR(100) NOT NULL,
  `IdDocType` VARCHAR(100) NOT NULL,
  `IdDoc` VARCHAR(100) NOT NULL,
  `IdEmployee` VARCHAR(255) NULL,
  `TermDate` DATETIME NULL,
  `TermTime` DATETIME NULL,
  `KindOfService` VARCHAR(255) NULL,
  `Description` LONGTEXT NULL,
  `IdKindOfService` VARCHAR(255) NULL,
  `Accounting` VARCHAR(255) NULL,
  `IdAccounting` VARCHAR(255) NULL,
  `Notice` LONGTEXT NULL,
  PRIMARY KEY (`IdCompany`, `IdDocType`, `IdDoc`, `IdLine`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Details_Sets`;
CREATE TABLE `tblDocs_Details_Sets` (
  `IdAccount` VARCHAR(15) NULL,
  `Workday` DATETIME NULL,
  `IdWageType` INT NOT NULL DEFAULT 0,
  `AdditionalCosts` DOUBLE NOT NULL DEFAULT 0,
  `LengthMM` INT NOT NULL DEFAULT 0,
  `WidthMM` INT NOT NULL DEFAULT 0,
  `HeightMM` INT NOT NULL DEFAULT 0,
  `IdKindOfBusiness` INT NOT NULL DEFAULT 0,
  `IdStatisticImport` INT NOT NULL DEFAULT 0,
  `IdStatisticExport` INT NOT NULL DEFAULT 0,
  `IdKindOfTransport` INT NOT NULL DEFAULT 0,
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `Line` INT NOT NULL DEFAULT 0,
  `SetPosNr` INT NOT NULL DEFAULT 0,
  `PosType` VARCHAR(1) NULL,
  `PosNr` VARCHAR(18) NULL,
  `IdArticle` VARCHAR(15) NULL,
  `DescriptionLine1` VARCHAR(250) NULL,
  `DescriptionLine2` VARCHAR(40) NULL,
  `DescriptionDetails` LONGTEXT NULL,
  `Quantity` DOUBLE NOT NULL DEFAULT 0,
  `Measure` VARCHAR(5) NULL,
  `PiecePrice` DOUBLE NOT NULL DEFAULT 0,
  `PlusMinusPercent` DOUBLE NOT NULL DEFAULT 0,
  `PriceUnit` INT NOT NULL DEFAULT 1,
  `QuantityDelivered` DOUBLE NOT NULL DEFAULT 0,
  `IdVAT` INT NOT NULL DEFAULT 0,
  `IdStockRoom` INT NOT NULL DEFAULT 0,
  `Indent` INT NOT NULL DEFAULT 0,
  `DrawingIndex` VARCHAR(30) NULL,
  `Pieces` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceArticle` DOUBLE NOT NULL DEFAULT 0,
  `SalaryPerHour` DOUBLE NOT NULL DEFAULT 0,
  `Minutes` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceSalary` DOUBLE NOT NULL DEFAULT 0,
  `PurchasePriceMisc` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceMisc` DOUBLE NOT NULL DEFAULT 0,
  `TotalQuantity` DOUBLE NOT NULL DEFAULT 0,
  `IdMaterial` INT NOT NULL DEFAULT 0,
  `MaterialWeightKg` DOUBLE NOT NULL DEFAULT 0,
  `SurfaceQm` DOUBLE NOT NULL DEFAULT 0,
  `SourceIdCompany` INT NOT NULL DEFAULT 0,
  `SourceIdDocType` INT NOT NULL DEFAULT 0,
  `SourceIdDoc` INT NOT NULL DEFAULT 0,
  `IdSurcharge` INT NOT NULL DEFAULT 0,
  `Surcharge` DOUBLE NOT NULL DEFAULT 0,
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Calculation`;
CREATE TABLE `tblDocs_Calculation` (
  `ExternalPurchaseCosts` DOUBLE NOT NULL DEFAULT 0,
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Recipients`;
CREATE TABLE `tblDocs_Recipients` (
  `FreeTextField1` VARCHAR(50) NULL,
  `FreeTextField2` VARCHAR(50) NULL,
  `FreeTextField3` VARCHAR(50) NULL,
  `FreeTextField4` VARCHAR(50) NULL,
  `FreeTextField5` VARCHAR(50) NULL,
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `CompanyName1` VARCHAR(255) NULL,
  `CompanyName2` VARCHAR(255) NULL,
  `IdAdress` VARCHAR(255) NULL,
  `IdContact` VARCHAR(255) NULL,
  `IdCountry` VARCHAR(255) NULL,
  `CompanyName` VARCHAR(255) NULL,
  `Street` VARCHAR(255) NULL,
  `Zip` VARCHAR(255) NULL,
  `City` VARCHAR(255) NULL,
  `Email` VARCHAR(255) NULL,
  `EmailFrom` VARCHAR(255) NULL,
  `EmailCC` VARCHAR(255) NULL,
  `EmailBC` VARCHAR(255) NULL,
  `ContactPhone` VARCHAR(255) NULL,
  `LastDateOfShipment` DATETIME NULL,
  `ShipmentType` VARCHAR(255) NULL,
  `AttentionTo` VARCHAR(255) NULL,
  `Salutation` VARCHAR(255) NULL,
  PRIMARY KEY (`IdCompany`, `IdDocType`, `IdDoc`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Serialnumbers`;
CREATE TABLE `tblArticles_Serialnumbers` (
  `IdCompanyPurchase` INT NOT NULL DEFAULT 0,
  `IdDocTypePurchase` INT NOT NULL DEFAULT 0,
  `IdDocPurchase` INT NOT NULL DEFAULT 0,
  `LinePurchase` INT NOT NULL DEFAULT 0,
  `PosNrPurchase` VARCHAR(18) NULL,
  `DescriptionPurchase` VARCHAR(100) NULL,
  `IdCompanySale` INT NOT NULL DEFAULT 0,
  `IdDocTypeSale` INT NOT NULL DEFAULT 0,
  `IdDocSale` INT NOT NULL DEFAULT 0,
  `LineSale` INT NOT NULL DEFAULT 0,
  `PosNrSale` VARCHAR(18) NULL,
  `DescriptionSale` VARCHAR(100) NULL,
  `IdArticle` VARCHAR(15) NOT NULL,
  `Serialnumber` VARCHAR(50) NOT NULL,
  PRIMARY KEY (`IdArticle`, `Serialnumber`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblCalculations_Details`;
CREATE TABLE `tblCalculations_Details` (
  `IdCompany` INT NOT NULL DEFAULT 0,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `IdDoc` INT NOT NULL DEFAULT 0,
  `Line` INT NOT NULL DEFAULT 0,
  `PosNr` VARCHAR(50) NULL,
  `PosType` VARCHAR(1) NULL,
  `Indent` INT NOT NULL DEFAULT 0,
  `IdArticle` VARCHAR(50) NULL,
  `DescriptionLine1` VARCHAR(250) NULL,
  `DescriptionLine2` VARCHAR(255) NULL,
  `DescriptionDetails` TEXT NULL,
  `Pieces` DOUBLE NOT NULL DEFAULT 0,
  `Quantity` DOUBLE NOT NULL DEFAULT 0,
  `QuantityDelivered` DOUBLE NOT NULL DEFAULT 0,
  `SingleQuantity` DOUBLE NOT NULL DEFAULT 0,
  `TotalQuantity` DOUBLE NOT NULL DEFAULT 0,
  `Measure` VARCHAR(255) NULL,
  `PiecePrice` DOUBLE NOT NULL DEFAULT 0,
  `PriceUnit` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceArticle` DOUBLE NOT NULL DEFAULT 0,
  `Minutes` DOUBLE NOT NULL DEFAULT 0,
  `SalaryPerHour` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceSalary` DOUBLE NOT NULL DEFAULT 0,
  `PurchasePriceMisc` DOUBLE NOT NULL DEFAULT 0,
  `SalesPriceMisc` DOUBLE NOT NULL DEFAULT 0,
  `IdSurcharge` INT NOT NULL DEFAULT 0,
  `Surcharge` DOUBLE NOT NULL DEFAULT 0,
  `IdMaterial` INT NOT NULL DEFAULT 0,
  `MaterialWeightKg` DOUBLE NOT NULL DEFAULT 0,
  `SurfaceQm` DOUBLE NOT NULL DEFAULT 0,
  `MerchandiseArticle` TINYINT(1) NOT NULL DEFAULT 0,
  `TotalPurchasePrice` DOUBLE NOT NULL DEFAULT 0,
  `TotalSalesPrice` DOUBLE NOT NULL DEFAULT 0,
  `TotalSurcharge` DOUBLE NOT NULL DEFAULT 0,
  `Formula` VARCHAR(50) NULL,
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblComplaint_Team`;
CREATE TABLE `tblComplaint_Team` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdComplaint` INT NOT NULL DEFAULT 0,
  `IdEmployee` VARCHAR(15) NULL,
  `Role` VARCHAR(15) NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Details_Assemblies`;
CREATE TABLE `tblDocs_Details_Assemblies` (
  `AssemblyVersion` INT NOT NULL DEFAULT 0,
  `IdArticle` VARCHAR(15) NULL,
  `Line` INT NOT NULL DEFAULT 0,
  `Indent` INT NOT NULL DEFAULT 0,
  `PosType` VARCHAR(1) NULL,
  `ArticleId` VARCHAR(50) NULL,
  `Pieces` INT NOT NULL DEFAULT 0,
  `Quantity` DOUBLE NOT NULL DEFAULT 0,
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblEmployees_Teams`;
CREATE TABLE `tblEmployees_Teams` (
  `TeamID` INT NOT NULL DEFAULT 0,
  `TeamName` VARCHAR(255) NULL,
  `IdEmployee` VARCHAR(255) NULL,
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblArticles_Supplier`;
CREATE TABLE `tblArticles_Supplier` (
  `IdArticle` VARCHAR(255) NULL,
  `IdCompany` VARCHAR(255) NULL,
  `IdAdress` VARCHAR(255) NULL,
  `SupplierArticleNr` VARCHAR(255) NULL,
  `PurchaseMeasure` VARCHAR(255) NULL,
  `PurchasePriceUnit` DOUBLE NOT NULL DEFAULT 0,
  `PurchasePrice` DOUBLE NOT NULL DEFAULT 0,
  `PurchaseRebat` DOUBLE NOT NULL DEFAULT 0,
  `PurchaseRebatGroup` VARCHAR(15) NULL,
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblLogins`;
CREATE TABLE `tblLogins` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdEmployee` VARCHAR(20) NULL,
  `ComputerName` VARCHAR(255) NULL,
  `LoginTime` DATETIME NULL,
  `LogoutTime` DATETIME NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblAppointments_Contacts`;
CREATE TABLE `tblAppointments_Contacts` (
  `IdAuto` INT NOT NULL AUTO_INCREMENT,
  `IdAppointment` VARCHAR(255) NULL,
  `IdAdress` VARCHAR(255) NULL,
  `IdContact` VARCHAR(255) NULL,
  `IdEmployee` VARCHAR(255) NULL,
  `Forename` VARCHAR(255) NULL,
  `Surname` VARCHAR(255) NULL,
  `CompanyName1` VARCHAR(80) NULL,
  `CompanyName2` VARCHAR(80) NULL,
  `Phone` VARCHAR(255) NULL,
  `Email` VARCHAR(255) NULL,
  PRIMARY KEY (`IdAuto`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

DROP TABLE IF EXISTS `tblDocs_Specifications`;
CREATE TABLE `tblDocs_Specifications` (
  `Description` LONGTEXT NULL,
  `IdDocType` INT NOT NULL DEFAULT 0,
  `ID` INT NOT NULL DEFAULT 0,
  PRIMARY KEY (`ID`)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO `tblApplication` (`ID`, `Val`) VALUES ('DATABASE_VERSION', '6.3.0'), ('SKIN_STYLE', ''), ('TAB_SALE', '0'), ('TAB_PURCHASE', '0');
INSERT INTO `tblCountries` (`ID`, `Nr`, `Shortcut`, `Description`, `Country`, `IsMemberOfEU`) VALUES (40, 40, 'AT', 'Österreich', 'Österreich', 1), (276, 276, 'DE', 'Deutschland', 'Deutschland', 1);
INSERT INTO `tblCompanies` (`ID`, `Nr`, `IdAdress`, `CompanyName1`, `IdCountry`, `Lettering`) VALUES (1, '1', '', 'Firma 1', '40', 'F1');
INSERT INTO `tblDocs_Types` (`ID`, `Description`, `DocText`, `IsVisible`, `FormType`) VALUES
 (10, 'Angebot', 'Angebot', 1, 'offer'), (15, 'Auftrag', 'Auftrag', 1, 'order'), (20, 'Serviceauftrag', 'Serviceauftrag', 1, 'srv_order'),
 (21, 'Fertigungsauftrag', 'Fertigungsauftrag', 1, 'man_order'), (23, 'Fertigmeldung', 'Fertigmeldung', 1, 'man_mes'), (25, 'Lieferschein', 'Lieferschein', 1, 'dlv_note'),
 (30, 'Rechnung', 'Rechnung', 1, 'invoice'), (35, 'Gutschrift', 'Gutschrift', 1, 'cr_advice'), (40, 'Regiebericht', 'Regiebericht', 1, 'dunning'), (45, 'Barverkauf', 'Barverkauf', 1, 'cashsale'),
 (52, 'Preisanfrage', 'Preisanfrage', 1, 'sup_pricerequest'), (50, 'Bestellung', 'Bestellung', 1, 'sup_order'), (57, 'Wareneingang', 'Wareneingang', 1, 'sup_note'), (59, 'Eingangsrechnung', 'Eingangsrechnung', 1, 'sup_invoice');
INSERT INTO `tblDocs_Types` (`ID`, `Description`, `DocText`, `IsVisible`, `FormType`) VALUES (90, 'Brief', 'Brief', 0, 'letter'), (95, 'E-Mail', 'E-Mail', 0, 'email'), (96, 'E-Mail Eingang', 'E-Mail Eingang', 0, 'email'),
 (3, 'Fertigungsstückliste', 'Fertigungsstückliste', 0, NULL), (5, 'Aufmass', 'Aufmass', 0, NULL);
INSERT INTO `tblDocs_Types` (`ID`, `Description`, `DocText`, `TemplateType`, `ShowInDocsIds`) VALUES (85, 'Vorlage Auftrag', 'Vorlage Auftrag', 'order', 1), (86, 'Vorlage Kundendienstauftrag', 'Vorlage Kundendienstauftrag', 'srv_order', 1), (87, 'Vorlage Rechnung', 'Vorlage Rechnung', 'invoice', 1);
UPDATE `tblDocs_Types` SET `ShowInDocsIds` = 1 WHERE `FormType` IS NOT NULL;
UPDATE `tblDocs_Types` SET `DocTextAccountancy` = `DocText`;
INSERT INTO `tblDocs_Ids` (`IdCompany`, `IdDocType`, `NextDocId`, `Increment`, `DocPath`, `Template`) SELECT 1, ID, 1, 1, '{AppPath}\\Docs\\', IF(`FormType` IS NULL, NULL, 'Standard') FROM `tblDocs_Types`;
INSERT INTO `tblConstants` (`ID`, `Grouping`, `Nr`, `Lettering`, `Details`) VALUES ('TEXTBLOCK_0001', 'TEXTBLOCK', 1, 'Gruß', 'Lettering=Mit freundlichen Grüßen|Grouping=Allgemein');
INSERT INTO `tblEmployees` (`ID`, `Shortcut`, `Forename`, `Surname`) VALUES ('ADMIN', 'ADMIN', '', 'Administrator');
INSERT INTO `tblDocs_Specifications` (`ID`, `IdDocType`, `Description`) VALUES (3010, 30, 'Teilrechnung'), (3011, 30, 'Anzahlungsrechnung'), (3014, 30, 'Stornorechnung');
SET FOREIGN_KEY_CHECKS=1;
