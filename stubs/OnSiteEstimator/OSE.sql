-- Stand-in for the On-Site Estimator database (the sibling program's SQL Server Compact file, e.g.
-- LuxDB35.sdf), which is not part of this repository. Only the tables and columns that 002_LorvaFen,
-- 005_ZenvonoQG and 007_ValvoRio read and write, written from their SQL; SQLite accepts it as is
-- (sqlite3 <dbPath>/<dbName>.sdf < OSE.sql; stubs/SqlServerCe opens that file).
-- Column order matters: every INSERT in the code is positional (no column list). Where the code
-- fills a column only by position and never names it, the column is called ColN (N = its position).
-- Types follow the code's casts: (long) -> BIGINT, (int) -> INT, (double) -> FLOAT, a
-- Convert.ToBoolean of the text -> BIT; lengths follow the code's truncations.

-- 002 clsExport reads DBversion with a (double) cast; 5.7 (570) selects the newest INSERT layouts.
CREATE TABLE tblCommon_System(DBversion FLOAT);
INSERT INTO tblCommon_System VALUES (5.7);

-- Points of sale (accounts): 002 clsExport, 005 clsOseReports/clsMVP_Upload (web-portal login).
CREATE TABLE tblCommon_POS(ID INT, DisplayName NVARCHAR(100), WebPortalLoginName NVARCHAR(100), WebPortalLoginPswrd NVARCHAR(100));
-- The MVP web-service address: 005 clsMVP_Upload (URL of the stand-in server stubs/MVPServer).
CREATE TABLE tblCommon_WEB(URL_Upload NVARCHAR(250));
-- Report header/footer data: 005 clsOseReports.CreatePageHeaderLayout/CreatePageFooterLayout.
CREATE TABLE tblCommon_Company(PosID INT, CompanyName NVARCHAR(100), Address NVARCHAR(100), City NVARCHAR(100), State NVARCHAR(25), Zip NVARCHAR(25), Phone NVARCHAR(50), Fax NVARCHAR(50), Web NVARCHAR(100), LogoFile NVARCHAR(250));
CREATE TABLE tblCommon_Quote(HeaderRibbonRGB1 INT, HeaderRibbonRGB2 INT, HeaderRibbonRGB3 INT, FooterRibbonRGB1 INT, FooterRibbonRGB2 INT, FooterRibbonRGB3 INT);
CREATE TABLE tblDoor_ProductOptionsCol1(Col0ID INT, Name NVARCHAR(100), ImageFile NVARCHAR(250));

-- Customers: 002 clsExport writes 13 values; names 3, 4, 12 and 13 are never used by the code and
-- are taken from the Quote Generator's tblCustomer, which has the same layout and lengths.
CREATE TABLE tblCommon_Customer(CustID NVARCHAR(50), CompanyName NVARCHAR(100), FirstName NVARCHAR(100), LastName NVARCHAR(100), Address NVARCHAR(100), City NVARCHAR(100), State NVARCHAR(25), Zip NVARCHAR(25), Country NVARCHAR(100), Phone NVARCHAR(50), Fax NVARCHAR(50), Cellular NVARCHAR(50), EMail NVARCHAR(100));

-- Products: 002 clsExport (INSERT of 17 values at DBversion >= 5.3), clsUpload, 005 clsOseReports.
CREATE TABLE tblCommon_Product(ProductID BIGINT, UserSku NVARCHAR(50), UserDescription NVARCHAR(250), Unit NVARCHAR(50), Cost FLOAT, Retail1 FLOAT, Retail2 FLOAT, Retail3 FLOAT, Retail4 FLOAT, Retail5 FLOAT, ProductType INT, Class NVARCHAR(100), HardwareType NVARCHAR(100), HardwareFinish NVARCHAR(100), Comments NVARCHAR(250), PosID INT, ListPrice FLOAT);
-- 20 values at DBversion >= 5.0; columns 1-13 are named by 002 clsUpload, ArtificialYN by 005
-- clsOseReports.IsSpecialOrderSlab/IsSpecialOrderSku (its position among the unnamed ones is a
-- guess), Col15 receives a price.
CREATE TABLE tblCommon_ProductDetails(ProductID BIGINT, ImageName NVARCHAR(250), Width INT, Width_16 INT, Height INT, Height_16 INT, Thickness INT, Thickness_16 INT, Length INT, Length_In INT, Length_16 INT, RndValue FLOAT, UnitQty FLOAT, Col14 INT, Col15 FLOAT, ArtificialYN BIT, Col17 INT, Col18 BIT, Col19 BIT, Col20 BIT);
-- (ProductID, 0 = updated / 1 = added)
CREATE TABLE tblCommon_ProductsUpdated(ProductID BIGINT, Col2 BIT);
CREATE TABLE tblCommon_ProductCategories(ID INT, Name NVARCHAR(100), Col3 INT, DisplayName NVARCHAR(100), Col5 INT);
-- An installed estimator's list starts with one category: 002 clsExport numbers a new one MAX(ID) + 1
-- and adds none to an empty list.
INSERT INTO tblCommon_ProductCategories VALUES (1, 'GENERAL', 0, 'GENERAL', 0);
CREATE TABLE tblCommon_AssignedProductCategories(ProductID BIGINT, ProductCategoryID INT);
CREATE TABLE tblCommon_Images(ImageID INT, ImageFileName NVARCHAR(250));
-- Discounts: names as 002 clsUpload writes them to the web service.
CREATE TABLE tblCommon_ListDiscounts(UID INT, Name NVARCHAR(100), Discount FLOAT, Qty_Min FLOAT, Qty_Max FLOAT);
CREATE TABLE tblCommon_CustomerProductDiscounts(CustID NVARCHAR(50), ProductID INT, DiscountID INT, MaterialTypeID INT, DiscountTypeID INT);
-- Products whose description the MS Dynamics import changed: 002 clsExport.
CREATE TABLE tblMSP_ModProducts(ProductID BIGINT);

-- Takeoffs downloaded from the MVP web service: 007 clsWebService writes 12 values
-- (date, file name, estimator, has data, 0, 0, 0, account, takeoff name, takeoff id, POS id, notes);
-- 005 frmMain/clsMVP_Upload read Name, TakeoffName, ConvertedYN, ParsedYN by TakeoffID or Name.
CREATE TABLE tblMVP_TakeoffDownloadLOG(DownloadDate NVARCHAR(100), Name NVARCHAR(250), Estimator NVARCHAR(100), ContainsDataYN BIT, ConvertedYN BIT, ParsedYN BIT, Col7 BIT, AccountName NVARCHAR(100), TakeoffName NVARCHAR(100), TakeoffID BIGINT, PosID INT, Notes NVARCHAR(250));
