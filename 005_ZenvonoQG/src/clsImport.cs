/*
 * Builds the rows of a quote's import table (tblImportFile in objQuote.dsQuote) and its kit table
 * (tblQuoteKits) from kit, kit-product and product lookups. The constructor fills a local DataSet,
 * objData, that holds the kit tables. Product details come from objQuote.objData.dsData.
 * Add2020CabinetDoorKitProducts turns a door's height and width into order quantities for each kit
 * part, then merges them into matching import rows or adds new ones. The other methods add
 * fixed-layout header, comment, placeholder and kit rows. Each method catches its own exceptions
 * and reports them through objMisc.displayMessage with a short method tag.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Zenvono.QG {
    partial class clsImport {

        #region "Constructor"

        // constructor
        public clsImport(clsQuote objQuote, StatusBarPanel panel1) {
            // objData is created before createDsTables, SetPaths and Populate run. objOptions is
            // assigned only after them, so it is still null while those three calls execute.
            this.panel1 = panel1;
            this.objQuote = objQuote;
            this.objMisc = new Misc();
            this.objData = new DataSet();
            this.createDsTables();
            this.SetPaths();
            this.Populate();
            this.objOptions = new clsData();
        }

        #endregion

        #region "Private Variables"

        /// <summary>
        /// Prefix for every error-dialog caption in this class; each catch block appends its own
        /// method tag, such as ":ACR" or ":AQKR".
        /// </summary>
        private const string MSG_TITLE = "C_Import";
        string strMsg;
        string m_strSQL;
        private string subFolderData;
        private string subFolderDesignTools;
        private string subFolderImages;
        private string subFolderSchema;
        private string subFolderQGquotes;
        /// <summary>
        /// Filter string shared by all the methods below. Each DataTable.Select overwrites it, so
        /// its value only matters right before the Select that follows it.
        /// </summary>
        private string strExpr;
        private string strSort;

        /// <summary>
        /// Local DataSet the constructor builds; the methods shown here query its tblKitProducts
        /// and tblKits tables.
        /// </summary>
        private DataSet objData;
        /// <summary>
        /// The quote being built; its dsQuote holds tblImportFile and tblQuoteKits, which the
        /// methods below write to.
        /// </summary>
        private clsQuote objQuote;
        private clsData objOptions;
        private Misc objMisc;
        private StatusBarPanel panel1;

        #endregion

        #region "Reformat Data Functions"

        /// <summary>
        /// Adds or merges one tblImportFile row per part of kit iKitID whose FinishID is 0 or
        /// i2020FinishID. Each part's order quantity is derived from the door size and the
        /// product's stock size. All the per-part working values are reset inside the loop, so one
        /// part never inherits another part's numbers. An exception on any part ends the loop; rows
        /// already added or updated stay in place.
        /// </summary>
        private void Add2020CabinetDoorKitProducts(int iKitID, int i2020FinishID, double dblDoorHt, double dblDoorWidth,
                                    string strCPhase, string strType) {

            try {

                // Parts with FinishID 0 are included for every finish, alongside those tied to the
                // requested finish.
                strExpr = "KitID = " + iKitID + " AND (FinishID = 0 OR FinishID = " + i2020FinishID + ")";
                DataRow[] drPartRows = objData.Tables["tblKitProducts"].Select(strExpr);
                foreach (DataRow oPartDr in drPartRows) {

                    double dblMargin = 0;
                    double dblMarkup = 0;
                    double dblSqFt = 0;
                    double dblPanelHt = 0;
                    double dblPanelWidth = 0;
                    double dblQty = 1;
                    double dblResult = 0;
                    double dblOrderQty = 0;
                    double dblUnitCost = 0;
                    double dblUnitPrice = 0;
                    double dblCPhaseSellJT = 0;
                    double dblCalcQty = 1;
                    double dblPartQty = 1;

                    int KitStyle = 0;
                    double dblStile = 0;
                    double dblBottomRail = 0;
                    double dblTopRail = 0;
                    double dblTenon = 0;
                    double dblPanelGap = 0;
                    string strDoorType = "";

                    int iLengthFt = 0;
                    int iLengthIn = 0;
                    int iLengthFrac = 0;
                    int iWidthIn = 0;
                    int iWidthFrac = 0;

                    double dblListPrice = 0;
                    double dblMinSqFt = 0;
                    double dblProdLength = 0;
                    double dblProdWidth = 0;

                    string strDescription = "";
                    string strProdCategory = "";

                    // The kit row is looked up again for every part. If several rows match, the
                    // last one's values are used. If none match, the style, rail, stile, tenon and
                    // gap values stay 0 and the door type stays empty.
                    strExpr = "UID = " + iKitID;
                    DataRow[] drKitRows = objData.Tables["tblKits"].Select(strExpr);
                    foreach (DataRow drKit in drKitRows) {
                        // Direct casts unbox the column values, so each column must hold exactly
                        // Int32 or Double. Any other type throws InvalidCastException, which the
                        // catch below reports.
                        KitStyle = (int)drKit[4];
                        dblPanelGap = (double)drKit[6];
                        dblTopRail = (double)drKit[7];
                        dblBottomRail = (double)drKit[8];
                        dblStile = (double)drKit[9];
                        dblTenon = (double)drKit[10];
                        strDoorType = drKit[11].ToString();
                    }

                    int iDoorKitPart = (int)oPartDr[1];
                    string strProductSku = oPartDr[3].ToString();
                    dblPartQty = (double)oPartDr[4];
                    int iWastePct = (int)oPartDr[8];

                    // A part with no resolvable name is filed under "NA". That label matches no
                    // case, so its quantity comes from the default branch.
                    string strUsage = GetKitPartName(iDoorKitPart);
                    if (string.IsNullOrEmpty(strUsage) == true) {
                        strUsage = "NA";
                    }
                    string strSQLSku2 = objMisc.format_string(strProductSku, 1);
                    // If no product row matches, description, price and dimensions stay at their
                    // initial empty or zero values.
                    strExpr = "Sku = '" + strSQLSku2 + "'";
                    DataRow[] drCabRows2 = objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
                    foreach (DataRow drCab2 in drCabRows2) {
                        strDescription = drCab2[1].ToString();
                        strProdCategory = drCab2[2].ToString();
                        dblListPrice = (double)drCab2[4];
                        double dbl_List_Price = (double)drCab2[5];
                        dblMinSqFt = (double)drCab2[20];
                        iWidthIn = (int)drCab2[25];
                        iWidthFrac = (int)drCab2[26];
                        iLengthFt = (int)drCab2[27];
                        iLengthIn = (int)drCab2[28];
                        iLengthFrac = (int)drCab2[29];
                    }
                    // Converts the stock length to inches. Example: 8 ft 0 in with no fraction
                    // gives 96. A fraction code is added through ConvertFractionToNumeric.
                    dblProdLength = (iLengthFt * 12 + iLengthIn) + ConvertFractionToNumeric(iLengthFrac);
                    dblProdWidth = iWidthIn + ConvertFractionToNumeric(iWidthFrac);

                    switch (strUsage) {
                        case "Door Panel":
                            // For a tenon door, the panel is the door minus both rails (or both
                            // stiles), plus the two tenons, minus the panel gap. Example: door 30
                            // x 15, rails and stiles 2.5, tenon 0.375, gap 0.125 gives a panel of
                            // 30 - 5 + 0.625 = 25.625 by 15 - 5 + 0.625 = 10.625.
                            if (strDoorType == "5 Piece Tenon") {
                                dblPanelHt = dblDoorHt - (dblBottomRail + dblTopRail) + (dblTenon * 2 - dblPanelGap);
                                dblPanelWidth = dblDoorWidth - dblStile * 2 + (dblTenon * 2 - dblPanelGap);
                            } else {
                                dblPanelHt = dblDoorHt;
                                dblPanelWidth = dblDoorWidth;
                            }
                            // A stock length or width of 0 sets the divisor to -1, so the test
                            // below skips the calculation and the order quantity stays 0.
                            if (dblProdLength == 0 || dblProdWidth == 0) {
                                dblCalcQty = -1;
                            } else {
                                dblCalcQty = dblProdLength * dblProdWidth;
                            }
                            dblQty = dblPanelHt * dblPanelWidth;
                            if (dblCalcQty > 0) {
                                // Panel area over stock area, times parts per kit, plus waste.
                                // Example: 272.265625 / (96 x 48) = 0.0590854; with 10% waste that
                                // is 0.0649939, rounded to 0.0650.
                                dblResult = dblPartQty * (dblQty / dblCalcQty);
                                // Dividing by 100.0 keeps this floating-point. Integer division
                                // would turn any waste below 100% into 0.
                                dblOrderQty = dblResult + dblResult * (iWastePct / 100.0);
                                dblOrderQty = System.Math.Round(dblOrderQty, 4);
                            }
                            break;

                        case "Door Bottom Rail":
                        case "Door Top Rail":
                            // A tenon-door rail spans the width between the stiles plus both
                            // tenons. Example: 15 - 5 + 0.75 = 10.75. Against 96-inch stock with
                            // no waste, that gives 0.1120.
                            if (strDoorType == "5 Piece Tenon") {
                                dblQty = dblDoorWidth - dblStile * 2 + dblTenon * 2;
                            } else {
                                dblQty = dblDoorWidth;
                            }
                            dblCalcQty = dblProdLength;
                            if (dblCalcQty > 0) {
                                dblResult = dblPartQty * (dblQty / dblCalcQty);
                                dblOrderQty = dblResult + dblResult * (iWastePct / 100.0);
                                dblOrderQty = System.Math.Round(dblOrderQty, 4);
                            }
                            break;

                        case "Door Stile":
                            // A stile runs the full door height, so its quantity is height over
                            // stock length, with no adjustment for door type.
                            dblQty = dblDoorHt;
                            dblCalcQty = dblProdLength;
                            if (dblCalcQty > 0) {
                                dblResult = dblPartQty * (dblQty / dblCalcQty);
                                dblOrderQty = dblResult + dblResult * (iWastePct / 100.0);
                                dblOrderQty = System.Math.Round(dblOrderQty, 4);
                            }
                            break;

                        case "Paint-Stain":
                            // The paint quantity from CalculateDoorPaint is divided by the
                            // product's minimum square feet. If either value is 0 or less, the
                            // order quantity stays 0.
                            dblSqFt = dblDoorHt * dblDoorWidth;
                            double dblPaint = CalculateDoorPaint(iKitID, dblSqFt, strProductSku);
                            if (dblPaint > 0 && dblMinSqFt > 0) {
                                dblOrderQty = System.Math.Round(dblPaint / dblMinSqFt, 4);
                            }
                            break;

                        case "Door Assembly Rate":
                        case "Door CNC Rate":
                        case "Door Painting Rate":
                        case "Door Sanding Rate":
                            // Each rate label maps to a rate type from 4 to 7. Because only these
                            // four labels reach this branch, a type is always set before
                            // ReturnDoorRate is called. The rate result is then increased by the
                            // waste percentage.
                            int iRateType = 0;
                            dblSqFt = dblDoorHt * dblDoorWidth;
                            if (strUsage == "Door Assembly Rate") {
                                iRateType = 4;
                            }
                            if (strUsage == "Door CNC Rate") {
                                iRateType = 5;
                            }
                            if (strUsage == "Door Painting Rate") {
                                iRateType = 6;
                            }
                            if (strUsage == "Door Sanding Rate") {
                                iRateType = 7;
                            }
                            if (iRateType > 0) {
                                dblResult = ReturnDoorRate(iKitID, dblSqFt, iRateType);
                            }
                            if (dblResult > 0) {
                                dblOrderQty = dblResult + dblResult * (iWastePct / 100.0);
                                dblOrderQty = System.Math.Round(dblOrderQty, 4);
                            }
                            break;

                        // Neither quantity nor divisor is changed here, so both are still 1. The
                        // result is parts per kit plus waste. Example: 2 parts with 5% waste gives
                        // 2.1.
                        default:
                            if (dblCalcQty > 0) {
                                dblResult = dblPartQty * (dblQty / dblCalcQty);
                            }
                            if (dblResult > 0) {
                                dblOrderQty = dblResult + dblResult * (iWastePct / 100.0);
                                dblOrderQty = System.Math.Round(dblOrderQty, 4);
                            }
                            break;
                    }

                    // Single quotes in the SKU are doubled, which is how DataTable.Select escapes
                    // a quote inside a string literal. Rows are merged when SKU, CPhase and Usage
                    // all match.
                    strExpr = "ProductSku = '" + strProductSku.Replace("'", "''") + "' AND CPhase = '" + strCPhase + "' AND Usage = '" + strUsage + "'";
                    DataRow[] drfindrow = objQuote.dsQuote.Tables["tblImportFile"].Select(strExpr);

                    // Merging adds the new quantity to both quantity columns, 7 and 38. It
                    // recomputes the line total from the row's existing unit cost. Example: 0.5 +
                    // 0.065 = 0.565 at 40 gives 22.60.
                    if (drfindrow.Length > 0) {
                        foreach (DataRow drFindRow in drfindrow) {
                            double dblOQty = (double)drFindRow[7];
                            dblOQty = dblOQty + dblOrderQty;
                            dblUnitCost = (double)drFindRow[2];
                            dblCPhaseSellJT = System.Math.Round(dblUnitCost * dblOQty, 2);
                            drFindRow[7] = dblOQty;
                            drFindRow[8] = dblCPhaseSellJT;
                            drFindRow[38] = dblOQty;
                        }
                    } else {
                        // A new row is priced at list price rounded to cents, with unit price
                        // equal to cost. Margin and markup are taken from objQuote for that equal
                        // pair.
                        dblUnitCost = System.Math.Round(dblListPrice, 2);
                        dblUnitPrice = dblUnitCost;
                        dblCPhaseSellJT = System.Math.Round(dblUnitCost * dblOrderQty, 2);
                        dblMargin = objQuote.calculateMargin(dblUnitCost, dblUnitPrice);
                        dblMarkup = objQuote.calculateMarkup(dblUnitCost, dblUnitPrice);
                        string strDoorUsage = GetStyleName(KitStyle);
                        DataRow drow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                        drow[0] = strProductSku;
                        drow[1] = strDescription;
                        drow[2] = dblUnitCost;
                        drow[3] = dblMargin;
                        drow[4] = dblMarkup;
                        drow[5] = dblUnitPrice;
                        drow[6] = strProdCategory;
                        drow[7] = dblOrderQty;
                        drow[8] = dblCPhaseSellJT;
                        drow[9] = "Cabinet " + strType;
                        drow[10] = "20-20 Kitchen";
                        drow[11] = "20-20 Kitchen Kits";
                        drow[12] = 0;
                        drow[13] = 0;
                        drow[14] = 0;
                        drow[15] = 0;
                        drow[16] = "C";
                        drow[17] = strCPhase;
                        drow[18] = false;
                        drow[19] = "";
                        drow[20] = "";
                        drow[21] = "";
                        drow[22] = "";
                        drow[23] = false;
                        drow[24] = "";
                        drow[25] = "";
                        drow[26] = false;
                        drow[27] = "";
                        drow[28] = false;
                        drow[29] = false;
                        drow[30] = strUsage;
                        drow[31] = false;
                        drow[32] = 0;
                        drow[33] = "";
                        drow[34] = "";
                        drow[35] = dblUnitCost;
                        drow[36] = dblUnitCost;
                        drow[37] = strProdCategory;
                        drow[38] = dblOrderQty;
                        drow[39] = true;
                        drow[40] = 0;
                        drow[41] = 1;
                        drow[42] = 1;
                        drow[43] = 0;
                        drow[44] = 0;
                        // Stock length is stored in whole inches, with the fraction code kept
                        // separately in the next column. Width inches and its fraction follow.
                        drow[45] = iLengthFt * 12 + iLengthIn;
                        drow[46] = iLengthFrac;
                        drow[47] = iWidthIn;
                        drow[48] = iWidthFrac;
                        drow[49] = 0;
                        drow[50] = 0;
                        drow[51] = 0;
                        drow[52] = 0;
                        drow[53] = strDoorUsage;
                        drow[54] = "";
                        drow[55] = "";
                        drow[56] = "";
                        drow[57] = "";
                        drow[58] = "";
                        objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drow);
                    }
                }
            } catch (Exception ex) {
                // Any failure in the loop ends here; the caption carries the tag ":A2020CDKP".
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":A2020CDKP", true, true);
            }
        }

        /// <summary>
        /// Appends a description-only row to tblImportFile. The project goes in both the SKU and
        /// project columns. Cost, price and quantities are 0, so the row adds nothing to totals.
        /// Column 18 is true here, as in the project header row, while product rows set it to
        /// false.
        /// </summary>
        private void AddCommentRecord(string strCPhase, string strDescription, string strProject, string strModule) {
            try {
                DataRow drow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                drow[0] = strProject;
                drow[1] = strDescription;
                drow[2] = 0;
                drow[3] = 0;
                drow[4] = 0;
                drow[5] = 0;
                drow[6] = "";
                drow[7] = 0;
                drow[8] = 0;
                drow[9] = "";
                drow[10] = strProject;
                drow[11] = strModule;
                drow[12] = 0;
                drow[13] = 0;
                drow[14] = 0;
                drow[15] = 0;
                drow[16] = "";
                drow[17] = "";
                drow[18] = true;
                drow[19] = "";
                drow[20] = "";
                drow[21] = "";
                drow[22] = "";
                drow[23] = false;
                drow[24] = "";
                drow[25] = "";
                drow[26] = false;
                drow[27] = "";
                drow[28] = false;
                drow[29] = false;
                drow[30] = "";
                drow[31] = false;
                drow[32] = 0;
                drow[33] = "";
                drow[34] = "";
                drow[35] = 0;
                drow[36] = 0;
                drow[37] = "";
                drow[38] = 0;
                drow[39] = false;
                drow[40] = 0;
                drow[41] = 1;
                drow[42] = 0;
                drow[43] = 0;
                drow[44] = 0;
                drow[45] = 0;
                drow[46] = 0;
                drow[47] = 0;
                drow[48] = 0;
                drow[49] = 0;
                drow[50] = 0;
                drow[51] = 0;
                drow[52] = 0;
                drow[53] = "";
                drow[54] = "";
                drow[55] = "";
                drow[56] = "";
                drow[57] = "";
                drow[58] = "";
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drow);
            } catch (Exception ex) {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":ACR", true, true);
            }
        }

        /// <summary>
        /// Appends one header row for a project. The description depends on the project name. "OSE"
        /// uses the quote's estimator notes, "Envisioneer" becomes "Total Home", and any casing of
        /// "CADSOFT" becomes "Envisioneer". Any other name is used as it stands.
        /// </summary>
        private void AddCommentRecord_ProjectHeader(string strProject) {
            string strDescription = "";

            try {
                strDescription = strProject;
                if (strProject == "OSE") {
                    strDescription = objQuote.QuoteEstimatorNotes;
                }
                if (strProject == "Envisioneer") {
                    strDescription = "Total Home";
                }
                // Only this test ignores case. The separate ifs cannot overlap, because each
                // compares against a different value, so at most one replaces the default.
                if (strProject.ToUpper() == "CADSOFT") {
                    strDescription = "Envisioneer";
                }
                //comment rows dont need any common data except sofware so all rows can use this
                DataRow drow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                drow[0] = strProject;
                drow[1] = strDescription;
                drow[2] = 0;
                drow[3] = 0;
                drow[4] = 0;
                drow[5] = 0;
                drow[6] = "";
                drow[7] = 0;
                drow[8] = 0;
                // Columns 9, 17 and 30 hold the string "0" here, where the other comment and
                // product rows use text values.
                drow[9] = "0";
                drow[10] = strProject;
                drow[11] = "";
                drow[12] = 0;
                drow[13] = 0;
                drow[14] = 0;
                drow[15] = 0;
                drow[16] = "";
                drow[17] = "0";
                drow[18] = true;
                drow[19] = "";
                drow[20] = "";
                drow[21] = "";
                drow[22] = "";
                drow[23] = false;
                drow[24] = "";
                drow[25] = "";
                drow[26] = false;
                drow[27] = "";
                drow[28] = false;
                drow[29] = false;
                drow[30] = "0";
                drow[31] = false;
                drow[32] = 0;
                // Column 33 is set to "Project Header" and column 34 to the project. These two
                // columns are what distinguish this row from a plain comment row.
                drow[33] = "Project Header";
                drow[34] = strProject;
                drow[35] = 0;
                drow[36] = 0;
                drow[37] = "";
                drow[38] = 0;
                drow[39] = false;
                drow[40] = 0;
                drow[41] = 1;
                drow[42] = 0;
                drow[43] = 0;
                drow[44] = 0;
                drow[45] = 0;
                drow[46] = 0;
                drow[47] = 0;
                drow[48] = 0;
                drow[49] = 0;
                drow[50] = 0;
                drow[51] = 0;
                drow[52] = 0;
                drow[53] = "";
                drow[54] = "";
                drow[55] = "";
                drow[56] = "";
                drow[57] = "";
                drow[58] = "";
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drow);
            } catch (Exception ex) {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":ACR_PH", true, true);
            }
        }

        /// <summary>
        /// Adds a placeholder row for a SKU under the "20-20 Kitchen" project with quantity 1 and
        /// zero cost. The note is stored in column 19 and the square footage in column 32.
        /// </summary>
        private void AddMissingRecord2020(string strSku, string strDescription, string strNote, double dblSqFt) {
            try {
                DataRow drQuoteRow = objQuote.dsQuote.Tables["tblImportFile"].NewRow();
                drQuoteRow[0] = strSku;
                drQuoteRow[1] = strDescription;
                drQuoteRow[2] = 0;
                drQuoteRow[3] = 0;
                drQuoteRow[4] = 0;
                drQuoteRow[5] = 0;
                drQuoteRow[6] = "";
                // Quantity is 1 in both quantity columns (7 and 38), but with unit cost 0 the line
                // total stays 0.
                drQuoteRow[7] = 1;
                drQuoteRow[8] = 0;
                drQuoteRow[9] = "Cabinets";
                drQuoteRow[10] = "20-20 Kitchen";
                drQuoteRow[11] = "";
                drQuoteRow[12] = 0;
                drQuoteRow[13] = 0;
                drQuoteRow[14] = 0;
                drQuoteRow[15] = 0;
                drQuoteRow[16] = "";
                drQuoteRow[17] = "NA";
                drQuoteRow[18] = false;
                drQuoteRow[19] = strNote;
                drQuoteRow[20] = "";
                drQuoteRow[21] = "";
                drQuoteRow[22] = "";
                drQuoteRow[23] = false;
                drQuoteRow[24] = "";
                drQuoteRow[25] = "";
                drQuoteRow[26] = false;
                drQuoteRow[27] = "";
                drQuoteRow[28] = false;
                drQuoteRow[29] = false;
                // Usage is fixed to "Charge" and CPhase to "NA". This row therefore never matches
                // the SKU/CPhase/Usage lookup that merges door-kit parts.
                drQuoteRow[30] = "Charge";
                drQuoteRow[31] = false;
                drQuoteRow[32] = dblSqFt;
                drQuoteRow[33] = "";
                drQuoteRow[34] = "";
                drQuoteRow[35] = 0;
                drQuoteRow[36] = 0;
                drQuoteRow[37] = "";
                drQuoteRow[38] = 1;
                drQuoteRow[39] = true;
                drQuoteRow[40] = 0;
                drQuoteRow[41] = 1;
                drQuoteRow[42] = 0;
                drQuoteRow[43] = 0;
                drQuoteRow[44] = 0;
                drQuoteRow[45] = 0;
                drQuoteRow[46] = 0;
                drQuoteRow[47] = 0;
                drQuoteRow[48] = 0;
                drQuoteRow[49] = 0;
                drQuoteRow[50] = 0;
                drQuoteRow[51] = 0;
                drQuoteRow[52] = 0;
                drQuoteRow[53] = "";
                drQuoteRow[54] = "";
                drQuoteRow[55] = "";
                drQuoteRow[56] = "";
                drQuoteRow[57] = "";
                drQuoteRow[58] = "";
                objQuote.dsQuote.Tables["tblImportFile"].Rows.Add(drQuoteRow);
            } catch (Exception ex) {
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":AMR 2020", true, true);

            }
        }

        /// <summary>
        /// Records one use of a kit in tblQuoteKits. A kit is keyed by SKU, parent SKU, height and
        /// width. Repeated calls with the same key update one row instead of adding another.
        /// </summary>
        private void AddQuoteKitRecord(string strKitSku, string strKitSkuParent, string strKitType, string strCPhase,
                            string strMaterial, double dblHt, double dblWidth, string strDrawerStyle, string strDoorStyle) {
            try {
                // The SKU is passed through format_string before it is used in the filter and
                // stored, so the lookup and the stored value use the same form.
                strKitSku = objMisc.format_string(strKitSku, 1);
                strExpr = "KitSku = '" + strKitSku + "' AND KitSku_Parent = '" + strKitSkuParent + "' AND Height = " + dblHt + " AND Width = " + dblWidth;
                DataRow[] drExistRows = objQuote.dsQuote.Tables["tblQuoteKits"].Select(strExpr);
                // On a match, the new CPhase is appended with a "|" separator and the count in
                // column 4 goes up by one. Example: "A" with count 1, then CPhase "B", gives "A|B"
                // with count 2. The type, material and style arguments are ignored for an existing
                // row.
                if (drExistRows.Length > 0) {
                    foreach (DataRow drexr in drExistRows) {
                        string strCPhase2 = drexr[3].ToString();
                        strCPhase2 = strCPhase2 + "|" + strCPhase;
                        drexr[3] = strCPhase2;
                        int i = (int)drexr[4];
                        i = i + 1;
                        drexr[4] = i;
                    }
                } else {
                    // A new kit row starts with count 1 and only the CPhase of this call.
                    DataRow drowKit = objQuote.dsQuote.Tables["tblQuoteKits"].NewRow();
                    drowKit[0] = strKitSku;
                    drowKit[1] = strKitSkuParent;
                    drowKit[2] = strKitType;
                    drowKit[3] = strCPhase;
                    drowKit[4] = 1;
                    drowKit[5] = strMaterial;
                    drowKit[6] = dblHt;
                    drowKit[7] = dblWidth;
                    drowKit[8] = strDrawerStyle;
                    drowKit[9] = strDoorStyle;
                    objQuote.dsQuote.Tables["tblQuoteKits"].Rows.Add(drowKit);
                }
            } catch (Exception ex) {
                // Errors from the lookup or the update are shown with the tag ":AQKR", and no kit
                // row is added or changed after the point of failure.
                objMisc.displayMessage(ex.Message, MSG_TITLE + ":AQKR", true, true);
            }
        }

        #endregion

    }
}
