-- Quote Generator (005_ZenvonoQG) database, version 3.6: the empty working database an installer
-- would ship as QG.sdf. Here QG.sdf is a SQLite file opened through stubs/SqlServerCe, so the start
-- command makes it with:  sqlite3 QG.sdf < QG.sql
-- Column order is the order the code's INSERTs (which name no columns) and SELECT * readers expect.
-- Types map to the CLR types SQL Server Compact gives: INT Int32, SMALLINT Int16, BIGINT Int64,
-- BIT Boolean, FLOAT Double, NVARCHAR String. Text compares case-insensitively, as in SQL Server
-- Compact, hence COLLATE NOCASE.

CREATE TABLE tblSystem (
	DBversion FLOAT,
	PP_MasterYN BIT,
	Pswrd_Master NVARCHAR(25) COLLATE NOCASE,
	PP_OptionsYN BIT,
	Pswrd_Options NVARCHAR(25) COLLATE NOCASE,
	PP_MappingYN BIT,
	Pswrd_Mapping NVARCHAR(25) COLLATE NOCASE,
	PP_GroupsYN BIT,
	Pswrd_Groups NVARCHAR(25) COLLATE NOCASE,
	PP_ReportDesignerYN BIT,
	Pswrd_ReportDesigner NVARCHAR(25) COLLATE NOCASE,
	ConvertedYN BIT
);
CREATE TABLE tblCatalogs (
	ID INT,
	Name NVARCHAR(100) COLLATE NOCASE,
	OneStyleAppliedToAllCabinetsYN BIT
);
CREATE TABLE tblCategories (
	ID NVARCHAR(50) COLLATE NOCASE,
	Name NVARCHAR(50) COLLATE NOCASE,
	OrderID INT,
	ImportYN BIT,
	LockYN BIT,
	AllowDeleteYN BIT,
	UID SMALLINT
);
CREATE TABLE tblCostSurcharge (
	Name NVARCHAR(50) COLLATE NOCASE,
	Rate FLOAT
);
CREATE TABLE tblCPhase (
	ID NVARCHAR(50) COLLATE NOCASE,
	Name NVARCHAR(50) COLLATE NOCASE,
	OrderID INT,
	ImportYN BIT,
	LockYN BIT,
	AllowDeleteYN BIT
);
CREATE TABLE tblCustomer (
	CustID NVARCHAR(50) COLLATE NOCASE,
	CompanyName NVARCHAR(100) COLLATE NOCASE,
	FirstName NVARCHAR(100) COLLATE NOCASE,
	LastName NVARCHAR(100) COLLATE NOCASE,
	Address NVARCHAR(100) COLLATE NOCASE,
	City NVARCHAR(100) COLLATE NOCASE,
	State NVARCHAR(25) COLLATE NOCASE,
	Zip NVARCHAR(25) COLLATE NOCASE,
	Country NVARCHAR(100) COLLATE NOCASE,
	Phone NVARCHAR(50) COLLATE NOCASE,
	Fax NVARCHAR(50) COLLATE NOCASE,
	Cellular NVARCHAR(50) COLLATE NOCASE,
	EMail NVARCHAR(100) COLLATE NOCASE,
	PriceLevelID INT,
	StateCounty NVARCHAR(100) COLLATE NOCASE
);
CREATE TABLE tblFactorList (
	ID INT,
	Name NVARCHAR(100) COLLATE NOCASE,
	CostFactor FLOAT,
	SellFactor1 FLOAT,
	SellFactor2 FLOAT,
	SellFactor3 FLOAT,
	SellFactor4 FLOAT,
	SellFactor5 FLOAT,
	CatalogID INT,
	DesignName NVARCHAR(100) COLLATE NOCASE
);
CREATE TABLE tblMfg (
	ID NVARCHAR(50) COLLATE NOCASE,
	Name NVARCHAR(100) COLLATE NOCASE,
	OrderID INT,
	ImportYN BIT,
	LockYN BIT,
	AllowDeleteYN BIT,
	SkuPrefix NVARCHAR(50) COLLATE NOCASE
);
CREATE TABLE tblMSkus (
	UserSku NVARCHAR(50) COLLATE NOCASE,
	CadSoftSku NVARCHAR(50) COLLATE NOCASE,
	CadSoftDescription NVARCHAR(250) COLLATE NOCASE,
	OseSku NVARCHAR(50) COLLATE NOCASE,
	OseDescription NVARCHAR(250) COLLATE NOCASE,
	WeyerhaeuserSku NVARCHAR(50) COLLATE NOCASE,
	WeyerhaeuserDescription NVARCHAR(250) COLLATE NOCASE,
	Twenty20Sku NVARCHAR(50) COLLATE NOCASE,
	Twenty20Description NVARCHAR(250) COLLATE NOCASE,
	MspSku NVARCHAR(100) COLLATE NOCASE,
	MspDescription NVARCHAR(250) COLLATE NOCASE,
	PeSku NVARCHAR(50) COLLATE NOCASE,
	PeDescription NVARCHAR(250) COLLATE NOCASE
);
CREATE TABLE tblPosOptions (
	PosID INT,
	Name NVARCHAR(100) COLLATE NOCASE,
	Options NVARCHAR(250) COLLATE NOCASE,
	DefaultOption NVARCHAR(100) COLLATE NOCASE
);
CREATE TABLE tblPriceLevels (
	PriceLevelID INT,
	Name NVARCHAR(100) COLLATE NOCASE,
	Mfg NVARCHAR(100) COLLATE NOCASE
);
CREATE TABLE tblProductPrices (
	PriceLevelID BIGINT,
	UserSku NVARCHAR(100) COLLATE NOCASE,
	Price FLOAT
);
CREATE TABLE tblProducts (
	Sku NVARCHAR(50) COLLATE NOCASE,
	Description NVARCHAR(250) COLLATE NOCASE,
	Unit NVARCHAR(50) COLLATE NOCASE,
	Category NVARCHAR(100) COLLATE NOCASE,
	Cost FLOAT,
	Retail1 FLOAT,
	Retail2 FLOAT,
	Retail3 FLOAT,
	Retail4 FLOAT,
	Retail5 FLOAT,
	LPakSku NVARCHAR(50) COLLATE NOCASE,
	MfgSku NVARCHAR(50) COLLATE NOCASE,
	MfgID NVARCHAR(100) COLLATE NOCASE,
	LPakSkuDescription NVARCHAR(250) COLLATE NOCASE,
	DiscontinuedYN BIT,
	DisplayInReportsYN BIT,
	ReplacementCost FLOAT,
	MarketCost FLOAT,
	UnitAssignedYN BIT,
	QG_PUnit NVARCHAR(50) COLLATE NOCASE,
	CuFt FLOAT,
	Weight FLOAT,
	StockItemYN BIT,
	LengthFt SMALLINT,
	LengthIn SMALLINT,
	LengthX16 SMALLINT,
	ThicknessIn SMALLINT,
	ThicknessX16 SMALLINT,
	WidthIn SMALLINT,
	WidthX16 SMALLINT,
	SupplierSku NVARCHAR(50) COLLATE NOCASE,
	SupplierName NVARCHAR(100) COLLATE NOCASE,
	SecondaryCategory NVARCHAR(100) COLLATE NOCASE
);
CREATE TABLE tblSellFactorLevels (
	ID INT,
	Name NVARCHAR(25) COLLATE NOCASE,
	DisplayName NVARCHAR(50) COLLATE NOCASE
);
CREATE TABLE tblUnit (
	ID INT,
	AppUnitYN BIT,
	Name NVARCHAR(50) COLLATE NOCASE,
	Description NVARCHAR(50) COLLATE NOCASE
);
CREATE TABLE tblUnitConversion (
	UserSku NVARCHAR(50) COLLATE NOCASE,
	Operator NVARCHAR(50) COLLATE NOCASE,
	UnitValue FLOAT,
	MappedApp NVARCHAR(50) COLLATE NOCASE,
	RndUpYN BIT,
	TUnit NVARCHAR(50) COLLATE NOCASE,
	PUnit NVARCHAR(50) COLLATE NOCASE
);
CREATE TABLE tblUnitSynonyms (
	ID INT,
	Name NVARCHAR(50) COLLATE NOCASE
);
CREATE TABLE tblUsage (
	ID NVARCHAR(50) COLLATE NOCASE,
	Name NVARCHAR(50) COLLATE NOCASE,
	OrderID INT,
	ImportYN BIT,
	LockYN BIT,
	AllowDeleteYN BIT
);
CREATE TABLE tblGridColumns (
	ModeID INT,
	SortID INT,
	ColumnName NVARCHAR(100) COLLATE NOCASE,
	DisplayName NVARCHAR(100) COLLATE NOCASE,
	ColumnWidth INT,
	LockYN BIT,
	HideDataYN BIT
);
CREATE TABLE tblProducts_SO (
	ID SMALLINT,
	SOsku NVARCHAR(50) COLLATE NOCASE
);
CREATE TABLE tblMSkus_SO (
	ProductID SMALLINT,
	ThirdPartyApp NVARCHAR(50) COLLATE NOCASE,
	ThirdPartySku NVARCHAR(50) COLLATE NOCASE
);
CREATE TABLE tblPriceLevelFactorValues (
	UID SMALLINT,
	Name NVARCHAR(25) COLLATE NOCASE,
	FactorValue FLOAT
);
CREATE TABLE tblStates (
	UID BIGINT,
	Ticker NVARCHAR(5) COLLATE NOCASE,
	Name NVARCHAR(100) COLLATE NOCASE,
	TaxRate FLOAT
);
CREATE TABLE tblStateCounties (
	UID BIGINT,
	StateID BIGINT,
	Name NVARCHAR(100) COLLATE NOCASE,
	TaxRate FLOAT
);
CREATE TABLE tblKits (
	UID BIGINT,
	Name NVARCHAR(100) COLLATE NOCASE,
	IdentifyingSku NVARCHAR(250) COLLATE NOCASE,
	KitType NVARCHAR(100) COLLATE NOCASE,
	StyleID SMALLINT,
	FinishID SMALLINT,
	KitCncPath NVARCHAR(250) COLLATE NOCASE,
	Ht SMALLINT,
	Ht16 SMALLINT,
	Width SMALLINT,
	Width16 SMALLINT,
	KitCompleteYN BIT,
	PanelClearance FLOAT,
	TopRailWidth FLOAT,
	BtmRailWidth FLOAT,
	StileWidth FLOAT,
	TenonDepth FLOAT,
	DoorConstructionMethod NVARCHAR(50) COLLATE NOCASE
);
CREATE TABLE tblFinishes (
	UID SMALLINT,
	Name NVARCHAR(100) COLLATE NOCASE,
	DoorFinishYN BIT,
	CabinetFinishYN BIT
);
CREATE TABLE tblStyles (
	UID SMALLINT,
	Name NVARCHAR(100) COLLATE NOCASE
);
CREATE TABLE tblKitProducts (
	KitID BIGINT,
	CategoryKitID BIGINT,
	KitYN BIT,
	Sku NVARCHAR(100) COLLATE NOCASE,
	Qty FLOAT,
	AppRate FLOAT,
	StyleID SMALLINT,
	FinishID SMALLINT,
	Waste SMALLINT
);
CREATE TABLE tblKitPartGroups (
	UID SMALLINT,
	Name NVARCHAR(100) COLLATE NOCASE
);
CREATE TABLE tblKitParts (
	UID SMALLINT,
	PartGroupID SMALLINT,
	PartSku NVARCHAR(100) COLLATE NOCASE,
	Description NVARCHAR(100) COLLATE NOCASE,
	ExportYN BIT,
	Usage NVARCHAR(50) COLLATE NOCASE
);
CREATE TABLE tblWebDownloadLOG (
	DownloadDate NVARCHAR(100) COLLATE NOCASE,
	Estimator NVARCHAR(100) COLLATE NOCASE,
	WebAcct NVARCHAR(100) COLLATE NOCASE,
	FileName NVARCHAR(100) COLLATE NOCASE,
	TakeoffName NVARCHAR(100) COLLATE NOCASE,
	TakeoffID BIGINT
);
CREATE TABLE tblFinalListings (
	UID SMALLINT,
	Type NVARCHAR(100) COLLATE NOCASE,
	Name NVARCHAR(100) COLLATE NOCASE,
	EnabledYN BIT,
	Target NVARCHAR(250) COLLATE NOCASE
);
CREATE TABLE tblKitPaintStainCoverage (
	UID BIGINT,
	KitID SMALLINT,
	Sku NVARCHAR(50) COLLATE NOCASE,
	MinSize FLOAT,
	MaxSize FLOAT,
	Coverage FLOAT,
	CoverageUnit NVARCHAR(25) COLLATE NOCASE
);
CREATE TABLE tblKitDoorRates (
	UID BIGINT,
	KitID SMALLINT,
	MinSize FLOAT,
	MaxSize FLOAT,
	Assembly FLOAT,
	CNC FLOAT,
	Painting FLOAT,
	Sanding FLOAT
);
CREATE TABLE tblImportExtraProducts (
	UID BIGINT,
	AppName NVARCHAR(100) COLLATE NOCASE,
	Sku NVARCHAR(50) COLLATE NOCASE,
	Qty FLOAT
);
CREATE TABLE tblMspProducts (
	Sku NVARCHAR(50) COLLATE NOCASE,
	Description NVARCHAR(250) COLLATE NOCASE,
	Unit NVARCHAR(25) COLLATE NOCASE
);
CREATE TABLE tblSqlParameters (
	UID SMALLINT,
	AppName NVARCHAR(100) COLLATE NOCASE,
	ServerName NVARCHAR(100) COLLATE NOCASE,
	DatabaseName NVARCHAR(100) COLLATE NOCASE,
	LoginName NVARCHAR(100) COLLATE NOCASE,
	LoginPswrd NVARCHAR(100) COLLATE NOCASE,
	WindowsAuthenticationYN BIT,
	ExpressYN BIT
);
CREATE TABLE tblMfgToSupplierSkus (
	MfgSku NVARCHAR(50) COLLATE NOCASE,
	MfgName NVARCHAR(100) COLLATE NOCASE,
	SupplierSku NVARCHAR(50) COLLATE NOCASE
);

-- Rows the program reads and never creates itself on an empty database.
-- tblSystem: one row: DBversion (CURRENT_DB_VERSION), no editor passwords, already converted (no v1
-- Access database to convert).
INSERT INTO tblSystem VALUES (3.6, 0, '', 0, '', 0, '', 0, '', 0, '', 1);

-- tblSellFactorLevels and tblPosOptions: the defaults clsDB_Convert.AddDefaultRecords gives.
INSERT INTO tblSellFactorLevels VALUES (1, 'SellFactor1', 'SF1');
INSERT INTO tblSellFactorLevels VALUES (2, 'SellFactor2', 'SF2');
INSERT INTO tblSellFactorLevels VALUES (3, 'SellFactor3', 'SF3');
INSERT INTO tblSellFactorLevels VALUES (4, 'SellFactor4', 'SF4');
INSERT INTO tblSellFactorLevels VALUES (5, 'SellFactor5', 'SF5');
INSERT INTO tblPosOptions VALUES (25, 'Account ID', '', '');
INSERT INTO tblPosOptions VALUES (25, 'Quote Type', 'Quote|Order|Prompt', 'Prompt');
INSERT INTO tblPosOptions VALUES (51, 'Sales Income Account', '', '');
INSERT INTO tblPosOptions VALUES (51, 'Inventory Asset Account', '', '');
INSERT INTO tblPosOptions VALUES (51, 'Cost Of Goods Sold Account', '', '');
INSERT INTO tblPosOptions VALUES (51, 'Sales Tax Vendor', '', '');
INSERT INTO tblPosOptions VALUES (51, 'Sales Tax Liability Account', '', '');
INSERT INTO tblPosOptions VALUES (51, 'Sales Tax Inventory Item', '', '');
INSERT INTO tblPosOptions VALUES (51, 'Sales Tax Code', '', '');

-- tblPriceLevelFactorValues: the five levels the 1.3 upgrade step writes.
INSERT INTO tblPriceLevelFactorValues VALUES (1, 'PL1', 0);
INSERT INTO tblPriceLevelFactorValues VALUES (2, 'PL2', 0);
INSERT INTO tblPriceLevelFactorValues VALUES (3, 'PL3', 0);
INSERT INTO tblPriceLevelFactorValues VALUES (4, 'PL4', 0);
INSERT INTO tblPriceLevelFactorValues VALUES (5, 'PL5', 0);

-- tblGridColumns: the quote grid's column layout for mode 1 (ModeID, SortID, ColumnName as the
-- grid names it, DisplayName, ColumnWidth, LockYN, HideDataYN).
INSERT INTO tblGridColumns VALUES (1, 1, 'Sku', 'Sku', 90, 0, 0);
INSERT INTO tblGridColumns VALUES (1, 2, 'Qty', 'Qty', 50, 0, 0);
INSERT INTO tblGridColumns VALUES (1, 3, 'TUnit', 'Unit', 50, 0, 0);
INSERT INTO tblGridColumns VALUES (1, 4, 'Category', 'Category', 100, 0, 0);
INSERT INTO tblGridColumns VALUES (1, 5, 'Retail', 'Retail', 70, 0, 0);
INSERT INTO tblGridColumns VALUES (1, 6, 'Total', 'Total', 80, 1, 0);

-- tblUnit and tblUnitSynonyms: the program's own units (AppUnitYN 1) and their synonyms (unit ID,
-- name), as the 2.6 upgrade step writes them.
INSERT INTO tblUnit VALUES (1, 1, 'BAG', 'Bag');
INSERT INTO tblUnit VALUES (2, 1, 'BF', 'Board Feet');
INSERT INTO tblUnit VALUES (3, 1, 'BX', 'Box');
INSERT INTO tblUnit VALUES (4, 1, 'BNDL', 'Bundle');
INSERT INTO tblUnit VALUES (5, 1, 'CRT', 'Carton');
INSERT INTO tblUnit VALUES (6, 1, 'EA', 'Each');
INSERT INTO tblUnit VALUES (7, 1, 'LB', 'Pound');
INSERT INTO tblUnit VALUES (8, 1, 'LF', 'Lineal Feet');
INSERT INTO tblUnit VALUES (9, 1, 'MBF', 'Mean Board Feet');
INSERT INTO tblUnit VALUES (10, 1, 'MLF', 'Mean Lineal Feet');
INSERT INTO tblUnit VALUES (11, 1, 'PC', 'Piece');
INSERT INTO tblUnit VALUES (12, 1, 'PKG', 'Package');
INSERT INTO tblUnit VALUES (13, 1, 'ROLL', 'Roll');
INSERT INTO tblUnit VALUES (14, 1, 'SHT', 'Sheet');
INSERT INTO tblUnit VALUES (15, 1, 'SQ', 'Square');
INSERT INTO tblUnit VALUES (16, 1, 'SQFT', 'Square Feet');
INSERT INTO tblUnitSynonyms VALUES (2, 'BoardFeet');
INSERT INTO tblUnitSynonyms VALUES (2, 'Board Foot');
INSERT INTO tblUnitSynonyms VALUES (2, 'BoardFoot');
INSERT INTO tblUnitSynonyms VALUES (8, 'LinealFeet');
INSERT INTO tblUnitSynonyms VALUES (8, 'Lineal Foot');
INSERT INTO tblUnitSynonyms VALUES (8, 'LinealFoot');
INSERT INTO tblUnitSynonyms VALUES (8, 'LFT');
INSERT INTO tblUnitSynonyms VALUES (8, 'LinFT');
INSERT INTO tblUnitSynonyms VALUES (9, 'MeanBoardFeet');
INSERT INTO tblUnitSynonyms VALUES (9, 'MeanBoardFoot');
INSERT INTO tblUnitSynonyms VALUES (9, 'Mean Board Foot');
INSERT INTO tblUnitSynonyms VALUES (9, 'M.B.F.');
INSERT INTO tblUnitSynonyms VALUES (10, 'MeanLinealFeet');
INSERT INTO tblUnitSynonyms VALUES (10, 'MeanLinealFoot');
INSERT INTO tblUnitSynonyms VALUES (10, 'Mean Lineal Foot');
INSERT INTO tblUnitSynonyms VALUES (10, 'M.L.F.');
INSERT INTO tblUnitSynonyms VALUES (15, 'Squares');
INSERT INTO tblUnitSynonyms VALUES (16, 'SquareFeet');
INSERT INTO tblUnitSynonyms VALUES (16, 'SquareFoot');
INSERT INTO tblUnitSynonyms VALUES (16, 'Square Foot');
INSERT INTO tblUnitSynonyms VALUES (16, 'Sq.Ft.');
INSERT INTO tblUnitSynonyms VALUES (1, 'BG');
INSERT INTO tblUnitSynonyms VALUES (5, 'CT');
INSERT INTO tblUnitSynonyms VALUES (12, 'PK');
INSERT INTO tblUnitSynonyms VALUES (13, 'RL');
