/*
 * Builds the in-memory DataTable schemas that the import fills, then answers lookups against those
 * tables and against the quote's reference data. createDsTables adds most of its tables to objData
 * only when they are missing, so their column order is fixed there. The lookup methods read
 * columns by position, so they depend on that order. Each lookup writes a DataTable.Select filter
 * into the shared strExpr field, takes the last matching row, and falls back to a default when
 * nothing matches. Exceptions are caught inside each method and reported through objMisc or a
 * message box, and the method still returns a value.
 */
using System;
using System.Data;

namespace Zenvono.QG
{
    internal partial class clsImport
    {
        /// <summary>
        /// Defines the schemas the import writes into objData. The first eleven tables are created
        /// only when no table of that name exists yet, so an existing table and its rows are kept.
        /// The last three are added without that check. The column order set here is the order the
        /// positional lookups below rely on.
        /// </summary>
        private void createDsTables()
        {
            try
            {
                // One variable is reused for every table; each table is complete when it is added,
                // so reassigning the variable does not affect the earlier ones.
                DataTable tbl;
                
                // Checking by name before adding prevents a duplicate table name, which
                // DataTableCollection.Add would reject.
                if (objData.Tables["tblKitDoorRates"] == null)
                {
                    tbl = new DataTable("tblKitDoorRates");

                    tbl.Columns.Add(new DataColumn("UID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("KitID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("MinSize", typeof(double)));
                    tbl.Columns.Add(new DataColumn("MaxSize", typeof(double)));
                    tbl.Columns.Add(new DataColumn("Assembly", typeof(double)));
                    tbl.Columns.Add(new DataColumn("CNC", typeof(double)));
                    tbl.Columns.Add(new DataColumn("Painting", typeof(double)));
                    tbl.Columns.Add(new DataColumn("Sanding", typeof(double)));

                    objData.Tables.Add(tbl);

                }

                if (objData.Tables["tblKitPaintStainCoverage"] == null)
                {
                    tbl = new DataTable("tblKitPaintStainCoverage");

                    tbl.Columns.Add(new DataColumn("UID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("KitID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Sku", typeof(string)));
                    tbl.Columns.Add(new DataColumn("MinSize", typeof(double)));
                    tbl.Columns.Add(new DataColumn("MaxSize", typeof(double)));
                    tbl.Columns.Add(new DataColumn("Coverage", typeof(double)));
                    tbl.Columns.Add(new DataColumn("CoverageUnit", typeof(string)));

                    objData.Tables.Add(tbl);
                }

                // UID is at position 0 and Name at position 1. GetFinishID reads position 0 and
                // GetFinishName reads position 1.
                if (objData.Tables["tblFinishes"] == null)
                {
                    tbl = new DataTable("tblFinishes");

                    tbl.Columns.Add(new DataColumn("UID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Name", typeof(string)));
                    tbl.Columns.Add(new DataColumn("DoorFinishYN", typeof(bool)));
                    tbl.Columns.Add(new DataColumn("CabinetFinishYN", typeof(bool)));

                    objData.Tables.Add(tbl);
                }

                // Same layout as tblFinishes: GetStyleID reads UID at position 0 and GetStyleName
                // reads Name at position 1.
                if (objData.Tables["tblStyles"] == null)
                {
                    tbl = new DataTable("tblStyles");

                    tbl.Columns.Add(new DataColumn("UID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Name", typeof(string)));

                    objData.Tables.Add(tbl);
                }

                // The dimension columns are typed int, so any fractional part must already be
                // converted to whole numbers before rows are written.
                if (objData.Tables["tbl2020CabinetsDoors"] == null)
                {
                    tbl = new DataTable("tbl2020CabinetsDoors");

                    tbl.Columns.Add(new DataColumn("CabinetID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Sku", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Description", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Type", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Usage", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Qty", typeof(double)));
                    tbl.Columns.Add(new DataColumn("Style", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Finish", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Hinge", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Depth", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Depth_16", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Ht", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Ht_16", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Width", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Width_16", typeof(int)));
                    tbl.Columns.Add(new DataColumn("FeatureSetID", typeof(string)));

                    objData.Tables.Add(tbl);
                }

                if (objData.Tables["tblKits"] == null)
                {
                    tbl = new DataTable("tblKits");

                    tbl.Columns.Add(new DataColumn("UID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Name", typeof(string)));
                    tbl.Columns.Add(new DataColumn("IdentifyingSku", typeof(string)));
                    tbl.Columns.Add(new DataColumn("KitType", typeof(string)));
                    tbl.Columns.Add(new DataColumn("StyleID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("FinishID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("PanelClearance", typeof(double)));
                    tbl.Columns.Add(new DataColumn("TopRailWidth", typeof(double)));
                    tbl.Columns.Add(new DataColumn("BtmRailWidth", typeof(double)));
                    tbl.Columns.Add(new DataColumn("StileWidth", typeof(double)));
                    tbl.Columns.Add(new DataColumn("TenonDepth", typeof(double)));
                    tbl.Columns.Add(new DataColumn("DoorConstructionMethod", typeof(string)));

                    objData.Tables.Add(tbl);
                }

                // GetChildKitQty filters on CategoryKitID and KitYN and reads Qty by position 4,
                // so these first five columns must keep this order.
                if (objData.Tables["tblKitProducts"] == null)
                {
                    tbl = new DataTable("tblKitProducts");

                    tbl.Columns.Add(new DataColumn("KitID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("CategoryKitID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("KitYN", typeof(bool)));
                    tbl.Columns.Add(new DataColumn("Sku", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Qty", typeof(double)));
                    tbl.Columns.Add(new DataColumn("AppRate", typeof(double)));
                    tbl.Columns.Add(new DataColumn("StyleID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("FinishID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Waste", typeof(int)));

                    objData.Tables.Add(tbl);
                }

                // GetKitPartName returns position 3, which is Description in this layout.
                if (objData.Tables["tblKitParts"] == null)
                {
                    tbl = new DataTable("tblKitParts");

                    tbl.Columns.Add(new DataColumn("UID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("PartGroupID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("PartSku", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Description", typeof(string)));

                    objData.Tables.Add(tbl);
                }

                if (objData.Tables["tblKits_BOM"] == null)
                {
                    tbl = new DataTable("tblKits_BOM");

                    tbl.Columns.Add(new DataColumn("KitID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("CPhase", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Category", typeof(string)));
                    tbl.Columns.Add(new DataColumn("BOMdescription", typeof(string)));
                    tbl.Columns.Add(new DataColumn("BOMqty", typeof(double)));
                    tbl.Columns.Add(new DataColumn("Module", typeof(string)));
                    tbl.Columns.Add(new DataColumn("Usage", typeof(string)));

                    objData.Tables.Add(tbl);
                }

                if (objData.Tables["tbl2020Charges"] == null)
                {
                    tbl = new DataTable("tbl2020Charges");

                    tbl.Columns.Add(new DataColumn("UID", typeof(int)));
                    tbl.Columns.Add(new DataColumn("Name", typeof(string)));
                    tbl.Columns.Add(new DataColumn("SqFtYN", typeof(bool)));
                    tbl.Columns.Add(new DataColumn("DoorYN", typeof(bool)));
                    tbl.Columns.Add(new DataColumn("DrawerYN", typeof(bool)));

                    objData.Tables.Add(tbl);
                }

                // GetDoorFinishStyleID matches rows on FeatureSetID and then reads FeatureID at
                // position 1.
                if (objData.Tables["tbl2020FeatureSets"] == null)
                {
                    tbl = new DataTable("tbl2020FeatureSets");

                    tbl.Columns.Add(new DataColumn("FeatureSetID", typeof(string)));
                    tbl.Columns.Add(new DataColumn("FeatureID", typeof(string)));
                    tbl.Columns.Add(new DataColumn("FeatureSetType", typeof(string)));
                    tbl.Columns.Add(new DataColumn("FeatureSetTypeDescription", typeof(string)));

                    objData.Tables.Add(tbl);
                }

                if (objData.Tables["tbl2020"] == null)
                {
                    tbl = new DataTable("tbl2020");

                    tbl.Columns.Add(new DataColumn("LineItemNumber", typeof(double)));
                    tbl.Columns.Add(new DataColumn("MfgCatalogName", typeof(string)));
                    tbl.Columns.Add(new DataColumn("MfgName", typeof(string)));
                    tbl.Columns.Add(new DataColumn("FeatureSetID", typeof(string)));

                    objData.Tables.Add(tbl);
                }

                // Added without a presence check, unlike the tables above. If a table of this name
                // already exists, Tables.Add throws, the catch reports the error, and the tables
                // after this one are never added.
                tbl = new DataTable("tblMSkus_SO");
                DataColumn col = new DataColumn();
                // Type.GetType with these full system names gives the same types as typeof(int)
                // and typeof(string) in the blocks above.
                col.DataType = System.Type.GetType("System.Int32");
                col.ColumnName = "ProductID";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "ThirdPartyApp";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "ThirdPartySku";
                tbl.Columns.Add(col);

                objData.Tables.Add(tbl);

                tbl = new DataTable("tblProducts_SO");
                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Int32");
                col.ColumnName = "ID";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "SOsku";
                tbl.Columns.Add(col);

                objData.Tables.Add(tbl);

                // GetDoorFinishStyleID reads Description at position 1 and OptionDescription at
                // position 3, so CodeID must stay first and OptionCode third.
                tbl = new DataTable("tbl2020Styles");
                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Int32");
                col.ColumnName = "CodeID";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "Description";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "OptionCode";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "OptionDescription";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Boolean");
                col.ColumnName = "IsStyleUpChargeYN";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "CabinetType";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "FeatureID";
                tbl.Columns.Add(col);

                objData.Tables.Add(tbl);
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining table definitions. Tables added before the
                // failure stay in objData.
                objMisc.displayMessage(ex.Message, "C_Import:CT", true, true);
            }
        }

        /// <summary>
        /// Creates the labour table with Name, Price and Qty columns. It is added to the quote's
        /// own dataset, objQuote.dsQuote, not to the import's objData. There is no presence check,
        /// so calling it when tblLabour already exists throws, and the catch reports the error.
        /// </summary>
        private void Create_tblLabour()
        {
            try
            {
                DataColumn col;

                DataTable tbl = new DataTable("tblLabour");

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                col.ColumnName = "Name";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = "Price";
                tbl.Columns.Add(col);

                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = "Qty";
                tbl.Columns.Add(col);

                this.objQuote.dsQuote.Tables.Add(tbl);
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:C_Lab", true, true);
            }
        }

        /// <summary>
        /// Resolves a door's style or finish in two hops. First it gets every FeatureID in the
        /// feature set from tbl2020FeatureSets. Then it scans the tbl2020Styles rows for each
        /// feature, taking OptionDescription as the style name or the finish name according to the
        /// row's Description. The flag picks which name is turned into an ID through GetStyleID or
        /// GetFinishID. strDoorType is not read.
        /// </summary>
        private int GetDoorFinishStyleID(string strDoorType, string strFeatureSetID, bool ReturnStyleYN)
        {
            int iReturn = 0;
            string strFinishName = "";
            string strStyleName = "";

            try
            {
                // strExpr is a class-level field shared by all the lookups. It is rebuilt here and
                // again inside the loop before each Select.
                strExpr = "FeatureSetID = '" + strFeatureSetID + "'";
                DataRow[] foundRows = objData.Tables["tbl2020FeatureSets"].Select(strExpr);
                foreach (DataRow FRow in foundRows)
                {
                    // Position 1 of tbl2020FeatureSets is FeatureID.
                    string strFeatureID = FRow[1].ToString();

                    strExpr = "FeatureID = '" + strFeatureID + "'";
                    DataRow[] sRows = objData.Tables["tbl2020Styles"].Select(strExpr);

                    // Later rows overwrite earlier ones, across features as well as within one.
                    // The name used is the last qualifying row found.
                    foreach (DataRow sRow in sRows)
                    {
                        string strStyleOption = sRow[1].ToString();

                        // Both up-charge rows and Door Styles rows feed the same style name.
                        // Whichever qualifying row comes later decides the result.
                        if (strStyleOption == "Base Door Up-charge" || strStyleOption == "Tall Door Up-charge" || strStyleOption == "Wall Door Up-charge")
                        {
                            strStyleName = sRow[3].ToString();
                        }

                        if (strStyleOption == "Door Styles")
                        {
                            strStyleName = sRow[3].ToString();
                        }

                        // Only the COLOR comparison ignores case. "Finish Premium" must match
                        // exactly.
                        if (strStyleOption == "Finish Premium" || strStyleOption.ToUpper() == "COLOR")
                        {
                            strFinishName = sRow[3].ToString();
                        }

                    }
                }

                // If no qualifying row was found, the name is still empty. The ID lookups return 0
                // for an empty name, so the result is 0.
                if (ReturnStyleYN)
                {
                    iReturn = GetStyleID(strStyleName);
                }
                else
                {
                    iReturn = GetFinishID(strFinishName);
                }

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:GDFSID", true, true);
            }

            return iReturn;

        }

        /// <summary>
        /// Returns the Name of the tblStyles row whose UID equals iID. For example, if no row has
        /// UID 12, the result is "ANY".
        /// </summary>
        private string GetStyleName(int iID)
        {
            // "ANY" is the result when no style matches, including iID 0, which GetStyleID returns
            // for an unknown or "NA" name.
            string strReturn = "ANY";
            string strTable = "tblStyles";

            try
            {
                strExpr = "UID = " + iID;
                DataRow[] foundRows = objData.Tables[strTable].Select(strExpr);
                foreach (DataRow rCurrency in foundRows)
                {
                    strReturn = rCurrency[1].ToString();
                }

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:GSN", true, true);
            }

            return strReturn;

        }
        
        /// <summary>
        /// Returns the UID of the tblFinishes row whose Name matches, or 0 when the name is empty,
        /// "NA", or not found.
        /// </summary>
        private int GetFinishID(string strName)
        {
            int iReturn = 0;
            string strTable = "tblFinishes";

            try
            {
                // Returning early keeps "NA" and blank names from ever matching a row, so they
                // always give 0.
                if (String.IsNullOrEmpty(strName) || strName == "NA")
                {
                    return 0;
                }

                // Single quotes are doubled because the filter language delimits string literals
                // with them. For example, O'Neil becomes 'O''Neil'.
                strExpr = "Name = '" + strName.Replace("'", "''") + "'";
                DataRow[] foundRows = objData.Tables[strTable].Select(strExpr);
                // With duplicate names, the UID of the last matching row is returned.
                foreach (DataRow rCurrency in foundRows)
                {
                    // This is an unboxing cast, so it works only while the UID column holds int. A
                    // DBNull value throws, and the catch reports the error and leaves 0.
                    iReturn = (int)rCurrency[0];
                }

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:GFID", true, true);
            }

            return iReturn;

        }

        /// <summary>
        /// Inverse of GetFinishID: returns the Name for a UID, or an empty string when none
        /// matches.
        /// </summary>
        private string GetFinishName(int iID)
        {
            string strReturn = "";
            string strTable = "tblFinishes";

            try
            {
                strExpr = "UID = " + iID;
                DataRow[] foundRows = objData.Tables[strTable].Select(strExpr);
                foreach (DataRow rCurrency in foundRows)
                {
                    strReturn = rCurrency[1].ToString();
                }

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:GFN", true, true);
            }

            return strReturn;

        }

        /// <summary>
        /// Returns the Description column (position 3) of the tblKitParts row with the given UID,
        /// or an empty string when none matches.
        /// </summary>
        private string GetKitPartName(int iID)
        {
            string strReturn = "";
            string strTable = "tblKitParts";

            try
            {
                strExpr = "UID = " + iID;
                DataRow[] foundRows = objData.Tables[strTable].Select(strExpr);
                foreach (DataRow rCurrency in foundRows)
                {
                    strReturn = rCurrency[3].ToString();
                }

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:GKPN", true, true);
            }

            return strReturn;

        }

        /// <summary>
        /// Converts a fraction of an inch into a count of sixteenths. For example, "3/8" equals
        /// 6/16 and returns 6, and "1/2" returns 8. The text must match one of these forms exactly;
        /// anything else, including "0", "2/16" or a space-padded value, returns 0.
        /// </summary>
        private int GetFractionDenominatorValue(string strValue)
        {
            int iReturn = 0;
            try
            {
                switch (strValue)
                {
                    case "1/16":
                        iReturn = 1;
                        break;
                    case "1/8":
                        iReturn = 2;
                        break;
                    case "3/16":
                        iReturn = 3;
                        break;
                    case "1/4":
                        iReturn = 4;
                        break;
                    case "5/16":
                        iReturn = 5;
                        break;
                    case "3/8":
                        iReturn = 6;
                        break;
                    case "7/16":
                        iReturn = 7;
                        break;
                    case "1/2":
                        iReturn = 8;
                        break;
                    case "9/16":
                        iReturn = 9;
                        break;
                    case "5/8":
                        iReturn = 10;
                        break;
                    case "11/16":
                        iReturn = 11;
                        break;
                    case "3/4":
                        iReturn = 12;
                        break;
                    case "13/16":
                        iReturn = 13;
                        break;
                    case "7/8":
                        iReturn = 14;
                        break;
                    case "15/16":
                        iReturn = 15;
                        break;
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:GFDV", true, true);
            }

            return iReturn;

        }

        /// <summary>
        /// Looks up manufacturer details for a SKU in the quote's tblLPakSkus table. It matches on
        /// the Sku column or on the UserSku column, according to useDT_SkuYN. ColID chooses the
        /// field to return: 5 for manufacturer SKU, 6 for name, 7 for make. Any other ColID, or a
        /// SKU with no match, gives an empty string.
        /// </summary>
        private string GetMfgInfo(string strSku, int ColID, bool useDT_SkuYN)
        {
            string strReturn = "";
            string strMfgSku = "";
            string strMfgName = "";
            string strMfgMake = "";
            
            try
            {
                // The SKU is always passed through format_string before it is placed into the
                // filter, unlike GetStockItemPrice, which formats it only when a test passes.
                strSku = objMisc.format_string(strSku, 1);

                if (useDT_SkuYN)
                    strExpr = "Sku = '" + strSku + "'";
                else
                    strExpr = "UserSku = '" + strSku + "'";

                DataRow[] foundRows = objQuote.objData.dsData.Tables["tblLPakSkus"].Select(strExpr);

                // All three fields come from the same last matching row, so ColID only chooses
                // which one of them is returned.
                if (foundRows.Length > 0)
                {
                    foreach (DataRow dr in foundRows)
                    {
                        strMfgSku = dr[5].ToString();
                        strMfgName = dr[6].ToString();
                        strMfgMake = dr[7].ToString();
                    }

                    switch (ColID)
                    {
                        case 5:
                            strReturn = strMfgSku;
                            break;
                        case 6:
                            strReturn = strMfgName;
                            break;
                        case 7:
                            strReturn = strMfgMake;
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                // Unlike the other lookups, errors here go straight to a Windows Forms message box
                // instead of objMisc.displayMessage.
                System.Windows.Forms.MessageBox.Show(ex.Message, "C_Import:GMI");
            }

            return strReturn;

        }

        /// <summary>
        /// Returns the price at column index PriceColumn of the tblProducts row whose Sku matches.
        /// The caller chooses which price column to read. With no match, the result is 0.
        /// </summary>
        private double GetStockItemPrice(string strSku, byte PriceColumn)
        {
            double dReturn = 0;
            try
            {
                // format_string is applied only when objMisc reports quote characters in the SKU.
                // Otherwise the SKU goes into the filter unchanged.
                if (objMisc.testStringForSingleDoubleQuotes(strSku))
                {
                    strSku = objMisc.format_string(strSku, 1);
                }

                strExpr = "Sku = '" + strSku + "'";
                DataRow[] foundRows = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                foreach (DataRow rCurrency in foundRows)
                {
                    // Unboxing to double requires the chosen column to hold double values. An
                    // index past the last column, a different numeric type, or DBNull throws, and
                    // the catch reports it and returns 0 or the value taken from an earlier row.
                    dReturn =  (double)rCurrency[PriceColumn];
                }

            }
            catch (Exception ex)
            {
                this.objMisc.displayMessage(ex.Message, "C_Import:GSIP", true, true);
            }

            return dReturn;

        }

        /// <summary>
        /// Mirrors GetFinishID for tblStyles: "NA" or a blank name gives 0, quotes are doubled, and
        /// with duplicate names the last row's UID is returned.
        /// </summary>
        private int GetStyleID(string strName)
        {
            int iReturn = 0;
            string strTable = "tblStyles";

            try
            {
                if (String.IsNullOrEmpty(strName) || strName == "NA")
                    return 0;

                strExpr = "Name = '" + strName.Replace("'", "''") + "'";
                DataRow[] foundRows = objData.Tables[strTable].Select(strExpr);
                foreach (DataRow rCurrency in foundRows)
                {
                    iReturn = (int)rCurrency[0];
                }

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:GSID", true, true);
            }

            return iReturn;

        }

        /// <summary>
        /// Returns the ID of the wood type with this name in the quote's tblDToolsWoodTypes table,
        /// or 0 when none matches.
        /// </summary>
        private int GetWoodTypeID(string strName)
        {
            int iReturn = 0;
            string strFormatted = strName;
            
            try
            {
                if (objMisc.testStringForSingleDoubleQuotes(strName))
                {
                    strFormatted = objMisc.format_string(strName, 1);
                }

                strExpr = "Name = '" + strFormatted + "'";
                DataRow[] foundRows = objQuote.objData.dsData.Tables["tblDToolsWoodTypes"].Select(strExpr);
                foreach (DataRow rCurrency in foundRows)
                {
                    // The value goes through ToString and Convert.ToInt32, so the lookup works
                    // whatever numeric type the column holds. An empty or non-numeric value
                    // throws, and the catch reports it.
                    iReturn = System.Convert.ToInt32(rCurrency[0].ToString());
                }

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:GWT", true, true);
            }

            return iReturn;

        }

        /// <summary>
        /// Returns the Qty of the tblKitProducts row that marks a child kit under category kit
        /// iKitID. The default is 1 when there is no such row, so a kit without an entry counts
        /// once.
        /// </summary>
        private double GetChildKitQty(int iKitID)
        {
            double iReturn = 1;
            
            try
            {
                // KitYN = True keeps only rows that are kits themselves, not plain products listed
                // under the same category kit.
                strExpr = "CategoryKitID = " + iKitID + " AND KitYN = True";
                DataRow[] foundRows = objData.Tables["tblKitProducts"].Select(strExpr);
                foreach (DataRow rCurrency in foundRows)
                {
                    // Position 4 is Qty. When several rows match, the last row's quantity is
                    // returned. For example, rows with Qty 2 and then 3 give 3.
                    iReturn = (double)rCurrency[4];
                }

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Import:GCKQ", true, true);
            }

            return iReturn;

        }

    }
}
