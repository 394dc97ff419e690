/*
 * Sets up the in-memory schema of the shared `dsData` DataSet and resets the class's settings
 * members to their default values. `createDsTables` adds each named DataTable only when no table
 * of that name exists yet, so calling it again keeps existing tables and their rows. The exception
 * is `tblProducts`, which is rebuilt on every call but only added when missing. `clearMembers`
 * writes fixed defaults into flags, rates, company, tax, export, password and mail members. Both
 * methods catch any exception and pass its message to `classMisc.displayMessage`, tagged `Data:CT`
 * or `Data:Clr`.
 */
using System;
using System.Data;


namespace Zenvono.QG
{
	public partial class clsData
	{
		/// <summary>
		/// Builds each table's columns inline and declares no primary keys, unique constraints or
		/// DataRelations. Rows can therefore hold duplicate or DBNull values, and any links between
		/// tables exist only as matching column values. `dsData` must already exist; if it is null,
		/// the first lookup throws, the catch reports it, and no tables are created.
		/// </summary>
		private void createDsTables()
		{
			// One try covers every table. If a step throws, the tables added before it stay in
			// `dsData` and the ones after it are skipped.
			try
			{
				// The DataTableCollection name indexer returns null for a missing table, which is
				// what makes this check-then-add pattern repeatable. An existing table with the
				// same name keeps its own columns, even if they differ from the list below.
				if( dsData.Tables["tblCatalogs"]==null)
				{
					DataTable tbl=new DataTable("tblCatalogs");
					tbl.Columns.Add(new DataColumn("ID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("OneStyleAppliedToAllCabinetsYN",typeof(bool)));
					dsData.Tables.Add(tbl);
				}

				//tblCategories
				if( dsData.Tables["tblCategories"]==null)
				{
					// The `ID` here is a string, while `tblCatalogs` uses an int `ID`. Code that
					// reads `ID` must cast to the type of the table it is reading.
					DataTable tbl=new DataTable("tblCategories");
					tbl.Columns.Add(new DataColumn("ID",typeof(string)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("OrderID",typeof(int)));
					tbl.Columns.Add(new DataColumn("ImportYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("LockYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("AllowDeleteYN",typeof(bool)));
					// The `UID` column sits alongside the string `ID`; `tblCPhase`, `tblMfg` and
					// `tblUsage` have no `UID`.
					tbl.Columns.Add(new DataColumn("UID",typeof(int)));
					dsData.Tables.Add(tbl);
				}

				//tblCPhase
				if( dsData.Tables["tblCPhase"]==null)
				{
					// Has the same six columns, in the same order, as `tblCategories` (without
					// `UID`) and as `tblUsage`. Code that fills these tables by position relies on
					// that shared layout.
					DataTable tbl=new DataTable("tblCPhase");
					tbl.Columns.Add(new DataColumn("ID",typeof(string)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("OrderID",typeof(int)));
					tbl.Columns.Add(new DataColumn("ImportYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("LockYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("AllowDeleteYN",typeof(bool)));
					dsData.Tables.Add(tbl);
				}

				//tblDToolVersions 
				if( dsData.Tables["tblDToolVersions"]==null)
				{
					DataTable tbl=new DataTable("tblDToolVersions");
					// Holds three string columns with no key, so the same `ParentKey`/`SubKey`
					// pair can appear more than once.
					tbl.Columns.Add(new DataColumn("ParentKey",typeof(string)));
					tbl.Columns.Add(new DataColumn("SubKey",typeof(string)));
					tbl.Columns.Add(new DataColumn("DToolsPath",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblDToolsWoodTypes
				if(dsData.Tables["tblDToolsWoodTypes"]==null)
				{
					DataTable tbl=new DataTable("tblDToolsWoodTypes");
					tbl.Columns.Add(new DataColumn("ID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblEstimators
				if(dsData.Tables["tblEstimators"]==null)
				{
					DataTable tbl=new DataTable("tblEstimators");
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblFactorList
				if(dsData.Tables["tblFactorList"]==null)
				{
					// `CatalogID` is an int, the same type as `tblCatalogs.ID`. No relation is
					// declared, so a `CatalogID` with no matching catalog is accepted.
					DataTable tbl=new DataTable("tblFactorList");
					tbl.Columns.Add(new DataColumn("ID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("CostFactor",typeof(double)));
					// The five sell factors are fixed columns. Supporting a sixth means adding a
					// column here and in every place that reads them.
					tbl.Columns.Add(new DataColumn("SellFactor1",typeof(double)));
					tbl.Columns.Add(new DataColumn("SellFactor2",typeof(double)));
					tbl.Columns.Add(new DataColumn("SellFactor3",typeof(double)));
					tbl.Columns.Add(new DataColumn("SellFactor4",typeof(double)));
					tbl.Columns.Add(new DataColumn("SellFactor5",typeof(double)));
					tbl.Columns.Add(new DataColumn("CatalogID",typeof(int)));
					tbl.Columns.Add(new DataColumn("DesignName",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblFinishes
				if(dsData.Tables["tblFinishes"]==null)
				{
					DataTable tbl=new DataTable("tblFinishes");
					tbl.Columns.Add(new DataColumn("UID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblImportSchema
				if(dsData.Tables["tblImportSchema"]==null)
				{
					// `ID` is the fifth column, not the first. Positional access such as
					// `ItemArray[0]` returns `Name`, not `ID`.
					DataTable tbl=new DataTable("tblImportSchema");
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("ImportYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("SchemaType",typeof(int)));
					tbl.Columns.Add(new DataColumn("SchemaFile",typeof(string)));
					tbl.Columns.Add(new DataColumn("ID",typeof(int)));
					tbl.Columns.Add(new DataColumn("AllowImportYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("AcceptQGexportYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("FileName",typeof(string)));
					tbl.Columns.Add(new DataColumn("MapEditorYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("MapDataFile",typeof(string)));
					tbl.Columns.Add(new DataColumn("DefaultFolder",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblLPakSkus
				if(dsData.Tables["tblLPakSkus"]==null)
				{
					// `WoodTypeID` is an int, matching the type of `tblDToolsWoodTypes.ID`, but no
					// relation enforces the match.
					DataTable tbl=new DataTable("tblLPakSkus");
					tbl.Columns.Add(new DataColumn("Sku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("Description",typeof(string)));	
					tbl.Columns.Add(new DataColumn("Type",typeof(int)));	
					tbl.Columns.Add(new DataColumn("WoodTypeID",typeof(int)));	
					tbl.Columns.Add(new DataColumn("UserSku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("MfgSku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("MfgDescription",typeof(string)));	
					tbl.Columns.Add(new DataColumn("MfgName",typeof(string)));	
					tbl.Columns.Add(new DataColumn("Thickness",typeof(double)));	
					tbl.Columns.Add(new DataColumn("Width",typeof(double)));	
					tbl.Columns.Add(new DataColumn("Length",typeof(double))); 
					tbl.Columns.Add(new DataColumn("Unit",typeof(string))); 
					tbl.Columns.Add(new DataColumn("Retail1",typeof(double))); 
					tbl.Columns.Add(new DataColumn("ComponentName",typeof(string))); 
					dsData.Tables.Add(tbl);
				}

				//tblMfg
				if(dsData.Tables["tblMfg"]==null)
				{
					// Repeats the first six columns of `tblCategories` and adds `SkuPrefix` at the
					// end.
					DataTable tbl=new DataTable("tblMfg");
					tbl.Columns.Add(new DataColumn("ID",typeof(string)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("OrderID",typeof(int)));
					tbl.Columns.Add(new DataColumn("ImportYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("LockYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("AllowDeleteYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("SkuPrefix",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblMSkus
				if (dsData.Tables["tblMSkus"]==null)
				{
					// Uses a wide layout: one `UserSku` followed by a sku/description pair per
					// source. Adding a source means adding a new column pair, not a new row.
					DataTable tbl=new DataTable("tblMSkus");
					tbl.Columns.Add(new DataColumn("UserSku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("CadSoftSku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("CadSoftDescription",typeof(string)));	
					tbl.Columns.Add(new DataColumn("OseSku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("OseDescription",typeof(string)));	
					tbl.Columns.Add(new DataColumn("WeyerhaeuserSku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("WeyerhaeuserDescription",typeof(string)));	
					tbl.Columns.Add(new DataColumn("Twenty20Sku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("Twenty20Description",typeof(string)));	
					tbl.Columns.Add(new DataColumn("MspSku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("MspDescription",typeof(string)));	
					tbl.Columns.Add(new DataColumn("PeSku",typeof(string))); 
					tbl.Columns.Add(new DataColumn("PeDescription",typeof(string))); 
					dsData.Tables.Add(tbl);
				}

				//tblPosOptions
				if(dsData.Tables["tblPosOptions"]==null)
				{
					DataTable tbl=new DataTable("tblPosOptions");
					tbl.Columns.Add(new DataColumn("PosID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("Options",typeof(string)));
					tbl.Columns.Add(new DataColumn("DefaultOption",typeof(string)));
					// `Boolean` and `bool` are the same type, so this column behaves like the
					// other `YN` columns.
					tbl.Columns.Add(new DataColumn("ModifiedYN",typeof(Boolean)));
					dsData.Tables.Add(tbl);
				}
			
				//tblPriceLevel
				if(dsData.Tables["tblPriceLevel"]==null)
				{
					// `tblPriceLevel` (singular, key `PriceLevel`) and `tblPriceLevels` (plural,
					// key `PriceLevelID` plus `Mfg`) are separate tables. A misspelled name would
					// silently target the other table.
					DataTable tbl=new DataTable("tblPriceLevel");
					tbl.Columns.Add(new DataColumn("PriceLevel",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					dsData.Tables.Add(tbl);
				}
			
				//tblPriceLevels
				if(dsData.Tables["tblPriceLevels"]==null)
				{
					DataTable tbl=new DataTable("tblPriceLevels");
					tbl.Columns.Add(new DataColumn("PriceLevelID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("Mfg",typeof(string)));
					dsData.Tables.Add(tbl);
				}
			
				//tblProductPrices
				if(dsData.Tables["tblProductPrices"]==null)
				{
					DataTable tbl=new DataTable("tblProductPrices");
					// Neither `PriceLevelID` nor `UserSku` is a key, so the same pair can be
					// entered twice with different prices.
					tbl.Columns.Add(new DataColumn("PriceLevelID",typeof(int)));
					tbl.Columns.Add(new DataColumn("UserSku",typeof(string)));
					tbl.Columns.Add(new DataColumn("Price",typeof(double)));
					dsData.Tables.Add(tbl);
				}
			
				//tblPriceLevelFactorValues (uid,Name,FactorValue)
				if(dsData.Tables["tblPriceLevelFactorValues"]==null)
				{
					DataTable tbl=new DataTable("tblPriceLevelFactorValues");
					tbl.Columns.Add(new DataColumn("UID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("FactorValue",typeof(double)));
					dsData.Tables.Add(tbl);
				}
			
				// tblSellFactorLevels
				if(dsData.Tables["tblSellFactorLevels"]==null)
				{
					DataTable tbl=new DataTable("tblSellFactorLevels");
					tbl.Columns.Add(new DataColumn("ID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("DisplayName",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblStateTaxes
				if(dsData.Tables["tblStateTaxes"]==null)
				{
					// `Ticker` is stored as a string next to the int `UID`.
					DataTable tbl=new DataTable("tblStateTaxes");
					tbl.Columns.Add(new DataColumn("UID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Ticker",typeof(string)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("TaxRate",typeof(double)));
					dsData.Tables.Add(tbl);
				}

				//tblStateCountyTaxes
				if(dsData.Tables["tblStateCountyTaxes"]==null)
				{
					// Carries both an int `StateID` and a string `StateTicker`. Nothing here keeps
					// them consistent with each other or with `tblStateTaxes`.
					DataTable tbl=new DataTable("tblStateCountyTaxes");
					tbl.Columns.Add(new DataColumn("UID",typeof(int)));
					tbl.Columns.Add(new DataColumn("StateID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("TaxRate",typeof(double)));
					tbl.Columns.Add(new DataColumn("StateTicker",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblStyles
				if(dsData.Tables["tblStyles"]==null)
				{
					DataTable tbl=new DataTable("tblStyles");
					tbl.Columns.Add(new DataColumn("UID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblUpdatedMappedSkusList
				if(dsData.Tables["tblUpdatedMappedSkusList"]==null)
				{
					// Holds four string columns. The same `UserSku` can appear once per
					// `SourceApp`, or more often, since there is no key.
					DataTable tbl=new DataTable("tblUpdatedMappedSkusList");
					tbl.Columns.Add(new DataColumn("SourceApp",typeof(string)));	
					tbl.Columns.Add(new DataColumn("UserSku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("MappedSku",typeof(string)));	
					tbl.Columns.Add(new DataColumn("MappedDescription",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblUsage
				if(dsData.Tables["tblUsage"]==null)
				{
					DataTable tbl=new DataTable("tblUsage");
					tbl.Columns.Add(new DataColumn("ID",typeof(string)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					tbl.Columns.Add(new DataColumn("OrderID",typeof(int)));
					tbl.Columns.Add(new DataColumn("ImportYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("LockYN",typeof(bool)));
					tbl.Columns.Add(new DataColumn("AllowDeleteYN",typeof(bool)));
					dsData.Tables.Add(tbl);
				}

				//tblUnit
				if(dsData.Tables["tblUnit"]==null)
				{
					DataTable tbl=new DataTable("tblUnit");
					// `AppUnitYN` sits between `ID` and `Name`, so this table's column order
					// differs from the other `ID`/`Name` tables.
					tbl.Columns.Add(new DataColumn("ID",typeof(int)));							
					tbl.Columns.Add(new DataColumn("AppUnitYN",typeof(bool)));							
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));							
					tbl.Columns.Add(new DataColumn("Description",typeof(string)));							
					dsData.Tables.Add(tbl);
				}

				//tblUnitConversion
				if(dsData.Tables["tblUnitConversion"]==null)
				{
					DataTable tbl=new DataTable("tblUnitConversion");
					// `UserSku` repeats freely here, which allows one row per `MappedApp` or any
					// other duplicate.
					tbl.Columns.Add(new DataColumn("UserSku",typeof(string)));		
					tbl.Columns.Add(new DataColumn("Operator",typeof(string)));		
					tbl.Columns.Add(new DataColumn("UnitValue",typeof(double)));		
					tbl.Columns.Add(new DataColumn("MappedApp",typeof(string)));		
					tbl.Columns.Add(new DataColumn("RndUpYN",typeof(bool)));		
					tbl.Columns.Add(new DataColumn("TUnit",typeof(string)));		
					tbl.Columns.Add(new DataColumn("PUnit",typeof(string)));		
					tbl.Columns.Add(new DataColumn("Cost",typeof(double)));		
					tbl.Columns.Add(new DataColumn("Retail",typeof(double)));		
					dsData.Tables.Add(tbl);
				}

				// tblUnitSynonyms
				if(dsData.Tables["tblUnitSynonyms"]==null)
				{
					DataTable tbl=new DataTable("tblUnitSynonyms");
					tbl.Columns.Add(new DataColumn("ID",typeof(int)));
					tbl.Columns.Add(new DataColumn("Name",typeof(string)));
					dsData.Tables.Add(tbl);
				}

				//tblProducts
				DataTable dtblProducts=new DataTable("tblProducts");
				DataColumn dcolProducts=new DataColumn();
				// `Type.GetType` with a full core-library name such as `"System.String"` resolves
				// to the same type as `typeof(string)`. A misspelled name would return null, and
				// setting DataType to null throws.
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="Sku";
				dtblProducts.Columns.Add(dcolProducts);

				// A new DataColumn instance is needed for each column. A DataColumn can belong to
				// only one table, and adding the same instance again throws.
				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="Description";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="Unit";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="Category";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="Cost";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="Retail1";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="Retail2";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="Retail3";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="Retail4";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="Retail5";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="LPakSku";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="MfgSku";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="MfgID";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="LPakSkuDescription";
				dtblProducts.Columns.Add(dcolProducts);

				// `DiscontinuedYN`, `DisplayInReportsYN`, `UnitAssignedYN` and `StockItemYN` are
				// typed booleans. New rows hold DBNull in these columns until they are set, so
				// readers must handle DBNull rather than assume false.
				dcolProducts = new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Boolean");
				dcolProducts.ColumnName="DiscontinuedYN";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts = new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Boolean");
				dcolProducts.ColumnName="DisplayInReportsYN";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts = new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="ReplacementCost";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts = new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="MarketCost";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts = new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Boolean");
				dcolProducts.ColumnName="UnitAssignedYN";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts = new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="QG_PUnit";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts = new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="CuFt";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts = new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Double");
				dcolProducts.ColumnName="Weight";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts = new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Boolean");
				dcolProducts.ColumnName="StockItemYN";
				dtblProducts.Columns.Add(dcolProducts);

				// The seven dimension columns from `ThicknessIn` to `LengthX16` are Int32, so each
				// part is stored as a whole number.
				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Int32");
				dcolProducts.ColumnName="ThicknessIn";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Int32");
				dcolProducts.ColumnName="ThicknessX16";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Int32");
				dcolProducts.ColumnName="WidthIn";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Int32");
				dcolProducts.ColumnName="WidthX16";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Int32");
				dcolProducts.ColumnName="LengthFt";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Int32");
				dcolProducts.ColumnName="LengthIn";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.Int32");
				dcolProducts.ColumnName="LengthX16";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="SupplierSku";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="SupplierName";
				dtblProducts.Columns.Add(dcolProducts);

				dcolProducts=new DataColumn();
				dcolProducts.DataType=System.Type.GetType("System.String");
				dcolProducts.ColumnName="SecondaryCategory";
				dtblProducts.Columns.Add(dcolProducts);

				// The table is added only when the name is still free. Skipping this check would
				// make `Add` throw a DuplicateNameException on a second call.
				if(dsData.Tables["tblProducts"]==null)
					dsData.Tables.Add(dtblProducts);
			}
			catch(System.Exception err)
			{
				// Reports the error instead of rethrowing, so callers continue with a possibly
				// incomplete set of tables.
				classMisc.displayMessage(err.Message,"Data:CT",true,true);
			}
		}

		/// <summary>
		/// Resets every listed member to a hard-coded default in a single pass, without reading
		/// anything from `dsData`. Most flags become false and most strings become empty; the
		/// numbers and true flags below are the exceptions worth checking before changing
		/// behaviour.
		/// </summary>
		private void clearMembers()
		{
			try
			{
				// If an assignment here reaches a property setter that throws, the catch stops the
				// reset, and every member after that point keeps its previous value.
				m_KeepAppOpenYN=false;

				MandatorySoldToCustIDYN=false;
				MandatorySoldToCNameYN=false;
				MandatorySoldToFNameYN=false;
				MandatorySoldToLNameYN=false;
				MandatorySoldToAddressYN=false;
				MandatorySoldToCityYN=false;
				MandatorySoldToStateYN=false;
				MandatorySoldToCountryYN=false;
				MandatorySoldToZipYN=false;
				MandatorySoldToPhoneYN=false;
				MandatorySoldToFaxYN=false;
				MandatorySoldToEmailYN=false;
				MandatorySoldToPOYN=false;

				// Margin and markup defaults are set independently as 33 and 25. Nothing here
				// derives one from the other.
				dblDefaultMarginRate=33;
				dblDefaultMarkupRate=25;
				m_dblCostDiscount=0;
				MandatoryQuoteValidationValueYN=false;
				MandatoryEstimatorNotesYN=false;
				MandatoryEstimatorNameYN=false;
				// The stock item search selection method defaults to 1, not 0.
				iStockItemSearchSelectionMethod=1;
				// This default is written as a fraction (0.2), unlike the whole-number margin and
				// markup defaults above.
				dblGrandTotalAdjustmentRate =  0.2;
				EditCostColumnYN=false;

				VerifyCustInfoYN=false;
				VerifyCustInfoOnSaveYN=false;
				VerifyCustInfoOnExportYN=false;
				VerifyCustInfoOnReportYN=false;

				VerifyProductInfoYN=false;
				VerifyProductInfoOnSaveYN=false;
				VerifyProductInfoOnExportYN=false;
				VerifyProductInfoOnReportYN=false;

				MandatoryProductSkuYN=false;
				DeleteProductSkuYN=false;
				MandatoryProductNameYN=false;
				MandatoryProductCostYN=false;
				MandatoryProductQtyYN=false;
				MandatoryProductRetailYN=false;
				MandatoryProductTotalYN=false;
				DisplayProductValidationMsgYN=false;
				CancelActionYN=false;
				// This is one of the few flags whose default is true.
				EnableTypeAheadYN = true;

				// The default state and country are non-empty strings, unlike the company address
				// fields, which are cleared.
				strDefaultState="ON";
				strDefaultCountry="Canada";

				m_strdbBUP="";
				m_HideSensitivePricesYN=false;

				m_AssignPriceLevelPriceToRetailYN=false;

				m_UseDToolsRegistryYN=false;
				m_strDToolsSkuFilePath="";

				strCompanyName="";
				strCompanyAddress="";
				strCompanyCity="";
				strCompanyState="";
				strCompanyZip="";
				strCompanyCountry="";
				strCompanyPhone="";
				strCompanyFax="";
				strCompanyEmail="";
				strCompanyWebsite="";
				strCompanyContactName="";
				strCompanyLogoFileName="";
				strCompanyBannerFileName="";
				strCompanyDisclaimerFileName="";

				m_dblCommission=0;

				// The sort order default is the literal text `"CPhase"`.
				m_strDToolsSortOrder="CPhase";

				m_AddOrderCommentsYN=false;
				m_UseOseOptionsYN=false;
				// Defaults to true, unlike the neighbouring `m_AddOrderCommentsYN` and
				// `m_UseOseOptionsYN`.
				m_RndLFlengthsYN=true;

				strTax1Name="";
				strTax2Name="";
				strTax3Name="";
				// All three tax rates start at 0 and their apply flags at false, so a reset quote
				// adds no tax until the settings are reloaded.
				dblTax1Rate=0;

				dblTax2Rate=0;

				dblTax3Rate=0;

				ApplyTax1RateYN=false;
				ApplyTax2RateYN=false;
				ApplyTax3RateYN=false;

				// Each tax method defaults to the literal text naming its own rate. Any comparison
				// against these values depends on this exact spelling and casing.
				m_strTax1Method="use Tax1 Rate";
				m_strTax2Method="use Tax2 Rate";
				m_strTax3Method="use Tax3 Rate";

				// Local-folder export is on by default, while the server fields below are cleared.
				m_Export_UseLocalFolderYN=true;
				m_UseSameExportFileNameYN=false;

				// 21 is the standard FTP control port, consistent with the `"FTP"` transfer
				// protocol default set below.
				m_Export_iServerPort=21;
				m_Export_strLocalFolder="";
				m_Export_strServerAddress="";
				m_Export_strUserName="";
				m_Export_strPassword="";
				// Transfer mode, protocol and type default to the literal strings `"Active"`,
				// `"FTP"` and `"ASCii"`, in that exact casing.
				m_Export_strTransferMode="Active";
				m_Export_strTransferProtocol="FTP";
				m_Export_strTransferType="ASCii";
				m_Export_strServerFolder="";
				m_strExportFileName="";
				m_strExportFolder_ISP="";
				m_Saving_strLocalFolder="";
				m_Saving_AutoSaveYN=false;

				// Every password-protection flag is false and every password string empty, so
				// after a reset no section is gated.
				m_PswrdProtect_MasterYN=false;
				m_PswrdProtect_OptionsYN=false;
				m_PswrdProtect_MappingYN=false;
				m_PswrdProtect_GroupsYN=false;
				m_PswrdProtect_ReportDesignerYN=false;

				m_strPswrd_Master="";
				m_strPswrd_Options="";
				m_strPswrd_Mapping="";
				m_strPswrd_Groups="";
				m_strPswrd_ReportDesigner="";

				// The customer price assignment ID defaults to 0.
				m_iCustomerPriceAssignmentID=0;

				m_RequiresAuthenticationYN=false;
				m_ModifyEMailYN=false;
				// 25 is the standard SMTP port. Host, credentials, subject and body are all
				// cleared, and authentication is off.
				m_iPort=25;
				m_strHost="";
				m_strEMailBody="";
				m_strEMailSubject="";
				m_strUserName="";
				m_strUserPassword="";
			}
			catch(System.Exception err)
			{
				// A failure here is reported with the `Data:Clr` tag and is not rethrown.
				classMisc.displayMessage(err.Message,"Data:Clr",true,true);
			}
		}
	}
}
