/*
 * Moves quote data into and out of the shared DataSet dsQuote: it merges rows from another quote,
 * opens a saved XML quote file, imports from a calling application and exports, adds or deletes
 * project line items, and looks up a tax rate. Every method reuses the scratch fields strExpr,
 * strSort, foundRows and gridRow, so their values only matter within the call that set them.
 * OpenFileXML opens objFS and objXMLTR and keeps them open; DISPOSE_FILE_OBJECTS is what closes
 * them. ImportQuote calls UpdateOrder. When the main form is not maximized, it then calls Export
 * and ends the process. Most methods catch any exception, show it through classMisc.displayMessage
 * with a short tag and return false. Successful changes set ModifiedYN.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using Zenvono.QG;
using C1.Win.C1TrueDBGrid;

namespace Zenvono.QG
{
	public partial class clsQuote
	{
		// **********************************************************************
		// Methods Section *** START ***
		// **********************************************************************
		#region Methods

            // **********************************************************************
            public bool CombineQuotes(DataTable objTable_tblOrder, DataTable objTable_tblLPakDetails)
            {
                // Stays 0 when tblOriginalOrderIDs has no row with UniqueID >= 0, so the first
                // merged row then gets UniqueID 0.
                int iUniqueID = 0;

                // Stays 0 when the quote has no order rows, so merged rows are then numbered from
                // 0.
                int iRecordID = 0;

                string strTableName = "tblOrder";

                try
                {
                    // Sorting descending puts the highest RecordID in foundRows[0], so the next
                    // free number is that value plus one.
                    this.strExpr = "RecordID >= 0";
                    this.strSort = "RecordID Desc";
                    this.foundRows = this.dsQuote.Tables[strTableName].Select(this.strExpr, this.strSort);

                    // The body runs at most once and reads column 23 (RecordID) of the first row,
                    // so it acts as an "any rows" test. For example, a highest RecordID of 7 makes
                    // the first merged row 8.
                    foreach (DataRow dr in this.foundRows)
                    {
                        int iTemp = (int) this.foundRows[0][23];
                        iRecordID = iTemp + 1;
                        break;
                    }


                    // Same descending trick on tblOriginalOrderIDs: column 0 of the first row is
                    // the largest UniqueID in use.
                    this.strExpr = "UniqueID >= 0";
                    this.strSort = "UniqueID Desc";
                    this.foundRows = this.dsQuote.Tables["tblOriginalOrderIDs"].Select(this.strExpr, this.strSort);

                    if (this.foundRows.Length != 0)
                    {
                        // The unboxing cast needs the column to hold an Int32. Any other type
                        // throws InvalidCastException, which lands in the catch below and returns
                        // false before any row is merged.
                        int iTemp = (int) foundRows[0][0];
                        iUniqueID = iTemp + 1;
                    }

                    // Each incoming row is copied by position into a new tblOrder row. The source
                    // table must therefore share the quote's column order and have at least 83
                    // columns. If an index fails part way, the rows already added stay in the
                    // quote and the method returns false.
                    foreach (DataRow dr in objTable_tblOrder.Rows)
                    {
                        this.gridRow = dsQuote.Tables[strTableName].NewRow();

                        this.gridRow[0] = dr[0];   // strSKU
                        this.gridRow[1] = dr[1];   // strName
                        this.gridRow[2] = dr[2];   // strDesc
                        this.gridRow[3] = dr[3];   // dPriceCost
                        this.gridRow[4] = dr[4];   // dPriceMarkup
                        this.gridRow[5] = dr[5];   // dPriceRetail_PreDiscount
                        this.gridRow[6] = dr[6];   // dPriceLevelA
                        this.gridRow[7] = dr[7];   // strUnitA
                        this.gridRow[8] = dr[8];   // dQtyA2B
                        this.gridRow[9] = dr[9];   // dQty
                        this.gridRow[10] = dr[10];  // strCategory
                        this.gridRow[11] = dr[11];  // strColor
                        this.gridRow[12] = dr[12];  // dDiscountPercent
                        this.gridRow[13] = dr[13];  // strProjectName
                        this.gridRow[14] = dr[14];  // strType
                        this.gridRow[15] = dr[15];  // dPriceLevelB
                        this.gridRow[16] = dr[16];  // dPriceLevelC
                        this.gridRow[17] = dr[17];  // dPriceLevelD
                        this.gridRow[18] = dr[18];  // dPriceLevelE
                        this.gridRow[19] = dr[19];  // dPriceLevelF
                        this.gridRow[20] = dr[20];  // strTaxRateClass
                        this.gridRow[21] = dr[21];  // strCPhase
                        this.gridRow[22] = dr[22];  // bTaxable
                        // RecordID is not copied. It takes the next number in this quote's
                        // sequence, so it cannot collide with the existing rows.
                        this.gridRow[23] = iRecordID;  // iRecordID
                        this.gridRow[24] = dr[24];  // strPriceGroup
                        this.gridRow[25] = dr[25];  // bCommissionable
                        this.gridRow[26] = dr[26];  // bGlobalDiscountYN
                        this.gridRow[27] = dr[27];  // strFinishOverlay
                        this.gridRow[28] = dr[28];  // iServiceID
                        this.gridRow[29] = dr[29];  // strOthrA
                        this.gridRow[30] = dr[30];  // strOthrB
                        this.gridRow[31] = dr[31];  // strSpecVariable
                        this.gridRow[32] = dr[32];  // strBarCode		        
                        this.gridRow[33] = dr[33];  // strA_Productvariable
                        this.gridRow[34] = dr[34];  // bA_Default_QuoteNotesYN
                        this.gridRow[35] = dr[35];  // bB_Default_QuoteProductNotesYN
                        this.gridRow[36] = dr[36];  // bC_IncludeSKUinExportYN
                        this.gridRow[37] = dr[37];	// Q. D. O.
                        this.gridRow[38] = dr[38];  // D. I. O.
                        this.gridRow[39] = dr[39];  // strKeyWords
                        this.gridRow[40] = dr[40];  // strKState
                        this.gridRow[41] = dr[41];  // strKPoints
                        this.gridRow[42] = dr[42];  // bTax1YN
                        this.gridRow[43] = dr[43];  // bTax2YN
                        this.gridRow[44] = dr[44];  // strProductImageFilePath
                        this.gridRow[45] = dr[45];  // bDiscount1Lock
                        this.gridRow[46] = dr[46];  // bDiscount2Lock
                        this.gridRow[47] = dr[47];  // strCallOutNumber
                        this.gridRow[48] = dr[48];  // strLineImageFilePath
                        this.gridRow[49] = dr[49];  // bTax3YN
                        this.gridRow[50] = dr[50];  // dUserDef1
                        // UniqueID is likewise replaced with the running counter that started
                        // above the highest value in tblOriginalOrderIDs.
                        this.gridRow[51] = iUniqueID;  // iUniqueID
                        this.gridRow[52] = dr[52];  // strUserDef2
                        this.gridRow[53] = dr[53];  // strUserDef3
                        this.gridRow[54] = dr[54];  // iImageShape
                        this.gridRow[55] = dr[55];  // dPriceDiscount1
                        this.gridRow[56] = dr[56];  // dPriceDiscount2
                        this.gridRow[57] = dr[57];  // dPriceRawCost
                        this.gridRow[58] = dr[58];  // dPriceRawCost
                        this.gridRow[59] = dr[59];  // dRatio
                        this.gridRow[60] = dr[60];  // sUnitB
                        this.gridRow[61] = dr[61];  // dMixMatch
                        this.gridRow[62] = dr[62];  // bUpdatePriceFromPriceGroupYN
                        this.gridRow[63] = dr[63];  // iUID_ProductDoors
                        this.gridRow[64] = dr[64];  // iUID_ProductFinsh1
                        this.gridRow[65] = dr[65];  // iUID_ProductFinsh2
                        this.gridRow[66] = dr[66];  // iUID_ProductFinsh3
                        this.gridRow[67] = dr[67];  // iUID_ProductFinsh4
                        this.gridRow[68] = dr[68];  // iUID_ProductHinge1
                        this.gridRow[69] = dr[69];  // iUID_ProductHinge2
                        this.gridRow[70] = dr[70];  // iUID_ProductHinge3
                        this.gridRow[71] = dr[71];  // iUID_ProductLocks
                        this.gridRow[72] = dr[72];  // iUID_ProductShelves_Adj
                        this.gridRow[73] = dr[73];  // iUID_ProductShelves_Fixed
                        this.gridRow[74] = dr[74];  // iUID_ProductStyles
                        this.gridRow[75] = dr[75];  // iUID_ProductUnit
                        this.gridRow[76] = dr[76];  // iUID_ProductWidth
                        this.gridRow[77] = dr[77];  // strProductHandles
                        this.gridRow[78] = dr[78];  // strProductKnobs
                        this.gridRow[79] = dr[79];  // strProductOptions
                        this.gridRow[80] = dr[80];  // strProductOther
                        this.gridRow[81] = dr[81];  // strPT_ProjectType
                        this.gridRow[82] = dr[82];  // strRemark


                        // Adding can throw if a constraint in the quote's schema rejects the row;
                        // that ends the merge in the catch.
                        this.dsQuote.Tables[strTableName].Rows.Add(gridRow);

                        // Both counters advance once per merged row. With a highest RecordID of 7
                        // and three incoming rows, the new rows get 8, 9 and 10.
                        ++iRecordID;
                        ++iUniqueID;
                    }

                    // Runs once, after the whole batch of order rows has been appended and before
                    // the detail rows are brought in.
                    this.UpdateQuoteRecordIDs();

                    strTableName = "tblLPakDetails";

                    // ImportRow copies each detail row's values and row state as they are; unlike
                    // the order rows, no IDs are renumbered here.
                    foreach (DataRow dr in objTable_tblLPakDetails.Rows)
                    {
                        this.dsQuote.Tables[strTableName].ImportRow(dr);
                    }

                    // Only reached when every step above succeeded.
                    this.ModifiedYN = true;
                    return true;
                }
                catch (Exception e)
                {
                    this.classMisc.displayMessage(e.Message, "C_Quote:CQ", true, true);
                    return false;
                }
            }

        // **********************************************************************
        public void DISPLAY_GROUP_SORT_INFO()
        {
            try
            {
                // Shows the current grouping and sort options in the status panel; a null option
                // shows as empty text.
                this.panel1.Text = "GroupBy: " + this.m_strGroupSortOption_GroupBy + ", SortBy: " + this.m_strGroupSortOption_SortBy;
            }
            catch (Exception e)
            {
                this.classMisc.displayMessage(e.Message, "C_Quote:DGSI", true, true);
            }
        }

        // **********************************************************************
        public void DISPOSE_FILE_OBJECTS()
        {
            try
            {
                // Closes the stream that OpenFileXML leaves open with FileShare.None. Until then,
                // no other open of that file can succeed.
                if (this.objFS != null)
                {
                    this.objFS.Close();
                    this.objFS.Dispose();
                    // Nulling the field keeps a later call from closing the same stream twice and
                    // lets OpenFileXML test for a fresh start.
                    this.objFS = null;
                }

                if (this.objXMLTR != null)
                {
                    // The reader is closed after its underlying stream; nulling it lets
                    // OpenFileXML create a new one.
                    this.objXMLTR.Close();
                    this.objXMLTR = null;
                }
            }
            catch (Exception e)
            {
                this.classMisc.displayMessage(e.Message, "C_Quote:Dispose FO", true, true);
            }
        }

        // **********************************************************************
        public bool DEFAULT_DISPLAY_ORDER()
        {
            try
            {
                // True only when group and sort are both DEFAULT, compared case-insensitively, and
                // the sort parameter is exactly "RecordID Asc", compared case-sensitively. A null
                // option makes ToUpper throw, which returns false through the catch.
                if (this.m_strGroupSortOption_GroupBy.ToUpper() != "DEFAULT") return false;

                if (this.m_strGroupSortOption_SortBy.ToUpper() != "DEFAULT") return false;

                if (this.m_strGroupSortOption_SortParameter != "RecordID Asc") return false;

                return true;
            }
            catch (Exception e)
            {
                this.classMisc.displayMessage(e.Message, "C_Quote:DDO", true, true);
                return false;
            }
        }

        // **********************************************************************
        public bool Export(string strDestinationFolder, string strDestinationApp, string strFileName, string strOriginatingApplication, bool frmMainRunningMaximizedYN, string strQG_FileName)
        {
            bool bResult = false;

            try
            {
                // An empty order ends the export with a message. Because this return sits inside
                // the try, the finally block still clears panel1 and resets the cursor.
                if (dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    this.msg = "There are no records to Export.\nOperation Cancelled !";
                    this.classMisc.displayMessage(this.msg, "C_Quote:Export", false, true);
                    return false;
                }

                // The wait cursor is put back to the default in the finally block whatever the
                // outcome.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // The actual file export is done by clsExport, which gets this quote, the product
                // data and the status panel. Its result is what this method returns.
                clsExport asExport = new clsExport(this, this.objData, this.panel1);

                bResult = asExport.EXPORT_QUOTE(strDestinationFolder, strDestinationApp, strFileName, strOriginatingApplication,
                    frmMainRunningMaximizedYN, strQG_FileName);

                // Only the non-maximized run, which ImportQuote uses just before the process
                // exits, takes this branch.
                if (!frmMainRunningMaximizedYN)
                {
                    this.panel1.Text = "Updating QG dBase !";

                    // Clone copies only the product table's columns, so tblNewProducts starts
                    // empty with the product schema.
                    DataTable tblNewProducts = this.objData.dsData.Tables["tblProducts"].Clone();


                    // Counts the rows mapped below; it is reset to 0 before the timing loop.
                    long ctr = 1;

                    foreach (DataRow dr in this.dsQuote.Tables["tblOrder"].Rows)
                    {
                        string strSKU           = dr[1].ToString();

                        string strDescription   = dr[2].ToString();

                        // Convert.ToSingle parses the cell's text as a float, which is then
                        // widened to double. An empty or non-numeric cell throws FormatException,
                        // which stops the loop and goes to the catch.
                        double dCostPrice       = Convert.ToSingle(dr[3].ToString());
                        
                        string strCategory      = dr[7].ToString();
                        
                        string strUnit          = dr[10].ToString();
                        
                        // Columns 15 to 19 of the order row supply the five extra price levels, as
                        // the trailing letters B to F mark.
                        double dS1              = Convert.ToSingle(dr[15].ToString()); // B
                        double dS2              = Convert.ToSingle(dr[16].ToString()); // C
                        double dS3              = Convert.ToSingle(dr[17].ToString()); // D
                        double dS4              = Convert.ToSingle(dr[18].ToString()); // E
                        double dS5              = Convert.ToSingle(dr[19].ToString()); // F
                        
                        string strBarCode       = dr[30].ToString();
                        
                        string strCPhase        = dr[31].ToString();

                        // Each order row becomes one product row. Its fields fill positions 0 to
                        // 12, and fixed defaults fill the flag, shape, size and keyword columns 13
                        // to 22.
                        this.gridRow = tblNewProducts.NewRow();

                        this.gridRow[0] = strSKU;
                        this.gridRow[1] = strDescription;	 // Product Name !
                        this.gridRow[2] = strCategory;
                        this.gridRow[3] = strUnit;
                        this.gridRow[4] = dCostPrice;
                        this.gridRow[5] = dS1;
                        this.gridRow[6] = dS2;
                        this.gridRow[7] = dS3;
                        this.gridRow[8] = dS4;
                        this.gridRow[9] = dS5;
                        this.gridRow[10] = "";
                        this.gridRow[11] = strCPhase;
                        this.gridRow[12] = strBarCode;
                        this.gridRow[13] = "";
                        this.gridRow[14] = false; // strSKU_Discontinued
                        this.gridRow[15] = true;  // bSKU_Searchable
                        this.gridRow[16] = 0;     // strSKU_Accessory
                        this.gridRow[17] = 0;     // bImageShape
                        this.gridRow[18] = false; // bLightboxYN
                        this.gridRow[19] = "";    // strKeyWords
                        this.gridRow[20] = 0;     // fWidth
                        this.gridRow[21] = 0;     // fHeight
                        this.gridRow[22] = true;  // bGlobalDiscountYN


                        tblNewProducts.Rows.Add(gridRow);

                        ++ctr;
                    }

                    // Any text already in msg, whether from the export or left by an earlier
                    // operation, switches the status to the error wording.
                    string strRetVal = "Export successfully completed !";

                    if (msg.Length > 0)
                    {
                        strRetVal = "Errors Exporting ! see App LOG file for details";
                    }

                    ctr = 0;

                    // Writes the same status text 5,000,001 times (ctr 0 to 5000000 inclusive).
                    // This holds the message in panel1 for a short time before the finally block
                    // blanks it.
                    for (ctr = 0; ctr <= 5000000; ++ctr)
                    {
                        this.panel1.Text = strRetVal;
                    }
                }
            }
            catch (Exception e)
            {
                this.classMisc.displayMessage(e.Message, "C_Quote:Export", true, true);
            }
            finally
            {
                // Runs on success, on failure and on the empty-order return alike, so the panel
                // and cursor never stay in the busy state.
                this.panel1.Text = "";
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            return bResult;
        }

        // **********************************************************************
        public double GetTaxRate(bool StateYN)
        {
            int stateID = 0;
            double taxrate = 0.0;

            try
            {
                DataRow[] foundRows = null;

                // Builds the cache table on first use. Its column order UID, Ticker, Name, TaxRate
                // is what makes index 0 the state ID and index 3 the rate below.
                if (this.dsQuote.Tables["tblStateTaxes"] == null)
                {
                    DataTable dtStateTax = new DataTable("tblStateTaxes");
                    dtStateTax.Columns.Add(new DataColumn("UID", typeof(Int32)));
                    dtStateTax.Columns.Add(new DataColumn("Ticker", typeof(String)));
                    dtStateTax.Columns.Add(new DataColumn("Name", typeof(String)));
                    dtStateTax.Columns.Add(new DataColumn("TaxRate", typeof(Double)));

                    this.dsQuote.Tables.Add(dtStateTax);
                }

                // The state list is loaded from tblStates only while the cached table is empty.
                // Later calls reuse those rows. A failed load returns 0.0 at once.
                if (this.dsQuote.Tables["tblStateTaxes"].Rows.Count == 0)
                {
                    clsDB_SQL objQry = new clsDB_SQL();

                    this.m_strSQL = "SELECT * FROM tblStates";

                    if (!objQry.PopulateTable(this.m_strSQL, "tblStateTaxes", this.dsQuote)) return 0.0;
                }

                // A query that succeeded but returned no states also yields a rate of 0.0.
                if (this.dsQuote.Tables["tblStateTaxes"].Rows.Count == 0)
                {
                    return 0.0;
                }

                if (StateYN)
                {
                    // State rate: the Ticker column is matched against the sold-to state, with
                    // single quotes doubled for the filter literal.
                    if (string.IsNullOrEmpty(this.QuoteSoldToState)) return 0.0;

                    this.strExpr = "Ticker = '" + this.QuoteSoldToState.Replace("'", "''") + "'";

                    foundRows = this.dsQuote.Tables["tblStateTaxes"].Select(this.strExpr);

                    // With several matches the last one's rate wins; with none, taxrate stays 0.0.
                    foreach (DataRow dr in foundRows)
                    {
                        taxrate = (double)dr[3];
                    }
                }
                else
                {
                    // County rate: both the state and the county must be set, otherwise 0.0 is
                    // returned without any lookup.
                    if (string.IsNullOrEmpty(this.QuoteSoldToState) || string.IsNullOrEmpty(this.QuoteSoldToCounty)) return 0.0;

                    this.strExpr = "Ticker = '" + this.QuoteSoldToState.Replace("'", "''") + "'";

                    foundRows = this.dsQuote.Tables["tblStateTaxes"].Select(this.strExpr);

                    // The state's UID is taken from column 0. If no state matches, stateID stays 0
                    // and the county filter then looks for StateID = 0.
                    foreach (DataRow dr in foundRows)
                    {
                        stateID = (int)dr[0];
                    }

                    // For a state with UID 5 and county "Orange", the filter is "StateID = 5 AND
                    // Name = 'Orange'". It is run against the product data's county table, not the
                    // quote's.
                    this.strExpr = "StateID = " + stateID + " AND Name = '" + this.QuoteSoldToCounty.Replace("'", "''") + "'";

                    foundRows = this.objData.dsData.Tables["tblStateCountyTaxes"].Select(this.strExpr);

                    foreach (DataRow dr in foundRows)
                    {
                        taxrate = (double)dr[3];
                    }
                }
            }
            catch (Exception ex)
            {
                // After an error, the rate found so far is returned, which is 0.0 unless a match
                // was already read.
                this.classMisc.displayMessage(ex.Message, "C_Quote:GTR", true, true);
            }

            return taxrate;
        }

        // **********************************************************************
        public bool ImportQuote(bool frmMainRunningMaximizedYN, string strSrcAppPath)
        {
            int iCallingAppColNo = 0;
            int iMarkupStyle = 0;
            string strMarkupStandard = "";

            try
            {
                // For this one calling application, the source name is fixed and the source file
                // is resolved inside subFolderDesignTools. Other callers must supply SourceApp and
                // a full SourceFile themselves.
                if (this.CallingApp.ToUpper() == "DESIGNTOOLS")
                {
                    this.SourceApp       = "Zenvono DesignTools";
                    this.SourceFile      = this.subFolderDesignTools + "\\" + this.SourceFile;
                }

                // Checked before anything is written to tblImports, so a missing file leaves the
                // quote untouched.
                if (!File.Exists(this.SourceFile))
                {
                    this.msg = "Unable to Import !\n";
                    this.msg += "Source File (" + this.SourceFile + ") cannot be found.";
                    this.classMisc.displayMessage(this.msg, "C_Quote:Import Quote", true, true);
                    return false;
                }

                // Finds the import settings for this source. If several rows match, the last one
                // wins; if none match, the column number and markup style stay 0 and the markup
                // standard stays empty.
                this.strExpr = "Name = '" + this.SourceApp + "'";

                this.foundRows = this.objData.dsData.Tables["tblImportSchema"].Select(this.strExpr);

                foreach (DataRow dr in foundRows)
                {
                    iCallingAppColNo    = Convert.ToInt32(dr[2].ToString());
                    strMarkupStandard   = dr[3].ToString();
                    iMarkupStyle        = Convert.ToInt32(dr[4].ToString());
                }

                // Records this import in tblImports as source name, file path, column number,
                // markup standard and markup style, in that order.
                this.gridRow = this.dsQuote.Tables["tblImports"].NewRow();

                this.gridRow[0] = this.SourceApp;
                this.gridRow[1] = this.SourceFile;
                this.gridRow[2] = iCallingAppColNo;
                this.gridRow[3] = strMarkupStandard;
                this.gridRow[4] = iMarkupStyle;

                this.dsQuote.Tables["tblImports"].Rows.Add(gridRow);

                // UpdateOrder does the actual reading of the source into the quote; a false result
                // stops here with the tblImports row already added.
                bool bOrderUpdated = this.UpdateOrder(this.CallingApp, this.SourceApp, frmMainRunningMaximizedYN, strSrcAppPath);

                if (!bOrderUpdated) return false;

                // A non-maximized run is an unattended import. It exports straight to
                // DestinationFolder/DestinationApp, and the process then terminates, so true is
                // never returned on this path.
                if (!frmMainRunningMaximizedYN)
                {
                    string strQG_FileName = "";

                    Export(this.DestinationFolder, this.DestinationApp, this.SourceFile, this.SourceApp, frmMainRunningMaximizedYN, strQG_FileName);

                    System.Windows.Forms.Application.Exit();
                    // Environment.Exit ends the process with code 0 even if Export reported
                    // failure.
                    Environment.Exit(0);
                }

                return true;
            }
            catch (Exception e)
            {
                this.classMisc.displayMessage(e.Message, "C_Quote:Import", true, true);
                return false;
            }
        }

        // **********************************************************************
        public bool OpenFileXML(string strFileName)
        {
            bool bUpdateCalcsYN = false;

            double dFileVersion = 0.0;

            double dQGQuoteVersion= 0.0;

            string strRemark = "";

            DataSet dsLocalQuote = null; // Use this for Validation Only

            try
            {
                // Validation & Versioning is done here
                if (!this.ValidateFile(strFileName)) return false;
                

                // Reached only after ValidateFile accepts the file.
                Cursor.Current = Cursors.WaitCursor;

                this.panel2.Text = "Opening File";

                // Clears the quote's members before any data from the file is read.
                this.ClearMembers();

                clsUpdateXML asXML = new clsUpdateXML();

                dQGQuoteVersion = asXML.getXML_Version(strFileName, true);

                // Validate the chosen file first, to assure it is the correct one !
                if (!asXML.ValidateXML(strFileName, "QGquote"))
                {
                    // Stop all File Processing
                    return false;
                }
                else  // Validate Success ! Let us continue processing 
                {   
                    // Only the success path is left from here, so the final block always takes its
                    // ModifiedYN = true branch.
                    bUpdateCalcsYN = true;

                    // Open the requested figure
                    this.DISPOSE_FILE_OBJECTS();

                    // The file is opened for read/write with FileShare.None. The stream is kept in
                    // objFS after this method returns, so the file stays locked until
                    // DISPOSE_FILE_OBJECTS runs.
                    this.objFS = new FileStream(strFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);

                    this.objXMLTR = new XmlTextReader(this.objFS);

                    // With no resolver, the reader does not fetch any external DTD or entity that
                    // the file refers to.
                    this.objXMLTR.XmlResolver = null;

                    dsLocalQuote = new System.Data.DataSet();

                    // The tables come from the shipped QGquote.xsd. IgnoreSchema then skips any
                    // schema inside the file and loads only the data that fits those tables.
                    dsLocalQuote.ReadXmlSchema(this.subFolderSchema + "\\QGquote.xsd");

                    dsLocalQuote.ReadXml(this.objXMLTR, XmlReadMode.IgnoreSchema);

                    XmlDataDocument ds = new XmlDataDocument(dsLocalQuote);


                    // The QGquote table holds the header, read by position 0 to 56. If it has
                    // several rows, the last one's values win. Column 0 must be typed double for
                    // the cast, and empty text in the numeric columns makes Convert throw.
                    foreach (DataRow drr in dsLocalQuote.Tables["QGquote"].Rows)
                    {
                        dFileVersion                = (double)drr[0];

                        this.CreationDate			= drr[1].ToString();
                        this.ModificationDate		= drr[2].ToString();
                        this.QuoteLength			= Convert.ToInt32(drr[3].ToString());
                        this.Status					= drr[4].ToString();
                        this.ExpiryDate				= drr[5].ToString();
                        this.EstimatorNotes			= drr[6].ToString();
                        this.EstimatorName			= drr[7].ToString();
                        this.StoreID				= drr[8].ToString();
                        this.StoreName				= drr[9].ToString();
                        this.CustomerPriceLevel     = Convert.ToInt32(drr[10].ToString());

                        this.SoldToCustomerID		= drr[11].ToString();
                        this.SoldToCompanyName		= drr[12].ToString();
                        this.SoldToFirstName		= drr[13].ToString();
                        this.SoldToLastName			= drr[14].ToString();
                        this.SoldToAddress			= drr[15].ToString();
                        this.SoldToCity				= drr[16].ToString();
                        this.SoldToState			= drr[17].ToString();
                        this.SoldToZip				= drr[18].ToString();
                        this.SoldToCountry			= drr[19].ToString();
                        this.SoldToPhone1			= drr[20].ToString();
                        this.SoldToFax				= drr[21].ToString();
                        this.SoldToEmail			= drr[22].ToString();
		
                        this.ShipToCustomerID		= drr[23].ToString();
                        this.ShipToCompanyName		= drr[24].ToString();
                        this.ShipToFirstName		= drr[25].ToString();
                        this.ShipToLastName			= drr[26].ToString();
                        this.ShipToAddress			= drr[27].ToString();
                        this.ShipToCity				= drr[28].ToString();
                        this.ShipToState			= drr[29].ToString();
                        this.ShipToZip				= drr[30].ToString();
                        this.ShipToCountry			= drr[31].ToString();
                        this.ShipToPhone1			= drr[32].ToString();
                        this.ShipToFax				= drr[33].ToString();
                        this.ShipToEmail			= drr[34].ToString();

                        this.PO						= drr[35].ToString();
                        this.OrderNum				= drr[36].ToString();
                        this.OrderDate				= drr[37].ToString();
                        this.InvoiceNum				= drr[38].ToString();
                        this.InvoiceDate			= drr[39].ToString();
                        this.DeliveryDate			= drr[40].ToString();

                        this.QuoteID				= drr[41].ToString();
                        this.QuoteName				= drr[42].ToString();
                        this.QuoteNotes				= drr[43].ToString();
                        strRemark                   = drr[44].ToString();

                        // Get Group & Sort Info
                        this.m_strGroupSortOption_SortParameter	= drr[45].ToString();
                        // These three group and sort values are what DEFAULT_DISPLAY_ORDER later
                        // compares.
                        this.m_strGroupSortOption_GroupBy		= drr[46].ToString();
                        this.m_strGroupSortOption_SortBy		= drr[47].ToString();

                        // Misc
                        this.m_iMisc1 = Convert.ToInt32(drr[48].ToString());
                        // Misc values are parsed from text, so an empty cell throws
                        // FormatException and the open fails in the catch.
                        this.m_iMisc2 = Convert.ToInt32(drr[49].ToString());
                        this.m_dMisc1 = Convert.ToDouble(drr[50].ToString());
                        this.m_dMisc2 = Convert.ToDouble(drr[51].ToString());

                        // CallingApp/SourceApp
                        this.SourceApp = drr[52].ToString();

                        this.m_strMisc2 = drr[53].ToString();   // User Level

                        // Images for G.C.
                        this.m_strImage1 = drr[54].ToString();
                        this.m_strImage2 = drr[55].ToString();

                        // Read last because it is column 56, the highest position the header loop
                        // uses.
                        this.SoldToCounty = drr[56].ToString(); // Not used for G.C.
                    }

                    string strBuildType = "";

                    clsVersion asQuote = new clsVersion();

                    // Build types DTC and DTF refuse files whose remark is empty or "DK". Other
                    // build types open any file that passed validation.
                    strBuildType = asQuote.CompilerVersion;

                    if (strBuildType.ToUpper() == "DTC" || strBuildType.ToUpper() == "DTF") 
                    {
                        if (string.IsNullOrEmpty(strRemark) || strRemark.ToUpper() == "DK")
                        {
                            this.msg = "Quote '" + this.FileName + "'";
                            this.msg += "\nwas Created or Modified with the 'Full' Version of QG";
                            this.msg += "\nwhich cannot be opened with the '" + strBuildType + "' version of QG.";
                            this.msg += "\nOperation Cancelled !";
                            this.classMisc.displayMessage(this.msg, "C_Quote:Open Quote", true, true);

                            // This return comes after ClearMembers has run and while the file
                            // stream is still held in objFS.
                            return false;
                        }
                    }


                    // ImportRow appends copies of the file's rows to the matching dsQuote tables.
                    // Those tables must already exist with the same schema.
                    foreach (DataRow dr in dsLocalQuote.Tables["tblImports"].Rows)
                    {
                        this.dsQuote.Tables["tblImports"].ImportRow(dr);
                    }
                    foreach (DataRow dr in dsLocalQuote.Tables["tblOrder"].Rows)
                    {
                        this.dsQuote.Tables["tblOrder"].ImportRow(dr);
                    }
                    foreach (DataRow dr in dsLocalQuote.Tables["tblLPakDetails"].Rows)
                    {
                        this.dsQuote.Tables["tblLPakDetails"].ImportRow(dr);
                    }
                    // Runs over every detail row now in dsQuote, not just the imported ones,
                    // setting column 13 to 1.
                    foreach (DataRow dr in this.dsQuote.Tables["tblLPakDetails"].Rows)
                    {
                        dr[13] = 1;
                    }
                    foreach (DataRow dr in dsLocalQuote.Tables["tblQuoteLog"].Rows)
                    {
                        this.dsQuote.Tables["tblQuoteLog"].ImportRow(dr);
                    }


                    // tblOtto is touched only when the file has rows for it. It is then created if
                    // absent or emptied, so the file's rows replace any existing ones. A file
                    // without such rows leaves tblOtto as it was.
                    if (dsLocalQuote.Tables["tblOtto"].Rows.Count > 0)
                    {
                        if (this.dsQuote.Tables["tblOtto"] == null)
                        {
                            CREATE_tblOtto();
                        }
                        else
                        {
                            this.dsQuote.Tables["tblOtto"].Rows.Clear();
                        }

                        foreach (DataRow dr in dsLocalQuote.Tables["tblOtto"].Rows)
                        {
                            this.dsQuote.Tables["tblOtto"].ImportRow(dr);
                        }
                    }


                    foreach (DataRow dr in dsLocalQuote.Tables["tblQuoteKits"].Rows)
                    {
                        this.dsQuote.Tables["tblQuoteKits"].ImportRow(dr);
                    }

                    this.m_strFileFullPath             = strFileName;

                    // The full path is kept both in m_strFileFullPath and in FileName.
                    this.FileName				       = strFileName;

                    //************************
                    // program specific tests
                    //************************
                    char Delim = '\\';

                    // Shows only the part after the last backslash, so "C:\Quotes\a.xml" shows
                    // "File: a.xml". A path with no backslash, or only one at position 0, is shown
                    // whole.
                    int index = this.FileName.LastIndexOf(Delim);

                    if (index > 0)
                        this.panel2.Text = "File: " + this.FileName.Remove(0, index + 1);
                    else 
                        this.panel2.Text = "File: " + this.FileName;

                    // Runs after all tables are loaded and before the version upgrades.
                    this.calculateXQty();

                    // Convert old Quote File Versions to latest
                    if (dFileVersion < 2.1)
                    {
                        // Each version threshold is tested on its own, in ascending order, so
                        // upgrades stack. A 2.2 file skips the first two and then runs
                        // UpdateCol62, UpdateCol63, UpdateCol6465 and UpdateQuoteFile(31). A file
                        // at 3.1 or later runs none.
                        UpdateQuoteRecordCostPrices();
                    }

                    if (dFileVersion < 2.2)
                    {
                        UpdateQuoteRecordPValues(); // Added 7/17/2015
                    }

                    if (dFileVersion < 2.3)
                    {
                        UpdateCol62(); // Added 7/31/2015
                    }

                    if (dFileVersion < 2.4)
                    {
                        UpdateCol63();
                    }

                    if (dFileVersion < 2.5)
                    {
                        UpdateCol6465(); // Added 1/28/2016
                    }

                    if (dFileVersion < 3.1)
                    {
                        this.UpdateQuoteFile(31);
                    }

                    // This must be the LAST thing processed here in this code block !
                    if (bUpdateCalcsYN)
                    {
                        // The unique-ID check comes after every upgrade step, so it sees the
                        // upgraded rows. The opened quote is then flagged as modified.
                        this.CheckUniqueIDs();

                        this.ModifiedYN = true;
                    }
                    else
                    {
                        this.ModifiedYN = false;
                    }

                    return true;
                }
            }
            catch (Exception eq)
            {
                // The message carries the file version read so far, which is 0 if the failure came
                // before the header was read, beside QB_QUOTE_VERSION.
                this.msg = eq.Message + "\nQuote File Vrs=" + dFileVersion + "\nQG Quote Vrs=" + QB_QUOTE_VERSION;
                this.classMisc.displayMessage(this.msg, "C_Quote:Open", true, true);
                return false;
            }
            finally
            {
                // Only the local validation DataSet is disposed here; objFS and objXMLTR stay
                // open.
                if (dsLocalQuote != null) dsLocalQuote.Dispose();

                Cursor.Current = Cursors.Default;
            }
        }

        // **********************************************************************
        public bool ProjectAdd()
        {
            try
            {
                // Each prompt in turn must return something. An empty answer, whether cancelled or
                // blank, returns false with nothing added to the quote.
                string strProjectName = this.classMisc.displayStrDialogbox("Enter a Project Name", false);

                if (strProjectName.Length == 0)
                {
                    return false;
                }


                // The name is checked against the ProjectName column with single quotes doubled.
                // For a name used twice already, the count plus one is appended, so "Kitchen"
                // becomes "Kitchen3". The suffixed name is not checked again.
                this.strExpr = "ProjectName = '" + strProjectName.Replace("'", "''") + "'";

                this.foundRows = this.dsQuote.Tables["tblOrder"].Select(this.strExpr);

                if (this.foundRows.Length != 0)
                {
                    strProjectName += (this.foundRows.Length + 1).ToString();
                }


                string strSKU = this.classMisc.displayStrDialogbox("Enter a Product SKU", false);

                if (strSKU.Length == 0)
                {
                    return false;
                }


                string strName = this.classMisc.displayStrDialogbox("Enter a Product Name", false);

                if (strName.Length == 0)
                {
                    return false;
                }


                double dPriceCost = this.classMisc.displayNumericDialogbox("Enter (Avg)Cost Price", true);

                // -1 is the cancel signal, so a cost of exactly -1 cannot be entered.
                if (dPriceCost == -1)
                {
                    return false;
                }


                // The shared list is emptied before each use; the lookup then replaces it with the
                // list for the next prompt.
                this.array1D.Clear();
                this.array1D.TrimToSize();

                // Builds the choice list of Unit values for the prompt below.
                this.array1D = create_a_list(true, "", "", "Unit");

                string strUnitA = this.classMisc.displayListbox("Select a Unit", this.array1D);

                if (strUnitA.Length == 0)
                {
                    return false;
                }


                this.array1D.Clear();
                this.array1D.TrimToSize();

                // Same pattern, with Category values.
                this.array1D = create_a_list(true, "", "", "Category");

                string strCategory = this.classMisc.displayListbox("Select a Category", this.array1D);

                if (strCategory.Length == 0)
                {
                    return false;
                }


                this.array1D.Clear();
                this.array1D.TrimToSize();

                // Same pattern, with CPhase values, for the construction phase prompt.
                this.array1D = create_a_list(true, "", "", "CPhase");

                string strCPhase = this.classMisc.displayListbox("Select a Construction Phase", this.array1D);

                if (strCPhase.Length == 0)
                {
                    return false;
                }


                // The new row writes the entered cost to columns 3, 6, 9, 57 and 58, the project
                // name to 0 and 13, and the unit to 7 and 60. Tax flags 42, 43 and 49 follow the
                // current options in objData. RecordID (23) and UniqueID (51) are written as 0.
                this.gridRow = dsQuote.Tables["tblOrder"].NewRow();

                this.gridRow[0]  = strProjectName;
                this.gridRow[1]  = strSKU;
                this.gridRow[2]  = strName;
                this.gridRow[3]  = dPriceCost;
                this.gridRow[4]  = 0;
                this.gridRow[5]  = 0;
                this.gridRow[6]  = dPriceCost;
                this.gridRow[7]  = strUnitA;
                this.gridRow[8]  = 1;
                this.gridRow[9]  = dPriceCost;
                this.gridRow[10] = strCategory;
                this.gridRow[11] = "Orange";
                this.gridRow[12] = 0;
                this.gridRow[13] = strProjectName;
                this.gridRow[14] = "1Time Item";
                this.gridRow[15] = 0;

                this.gridRow[16] = 0;
                this.gridRow[17] = 0;
                this.gridRow[18] = 0;
                this.gridRow[19] = 0;
                this.gridRow[20] = "C";
                this.gridRow[21] = strCPhase;
                this.gridRow[22] = false;
                this.gridRow[23] = 0;
                this.gridRow[24] = "";
                this.gridRow[25] = false;
                this.gridRow[26] = false;
                this.gridRow[27] = "";
                this.gridRow[28] = 0;
                this.gridRow[29] = "";
                this.gridRow[30] = "";
                this.gridRow[31] = "";
                this.gridRow[32] = "";
                this.gridRow[33] = "";
                this.gridRow[34] = false;
                this.gridRow[35] = true;
                this.gridRow[36] = false;
                this.gridRow[37] = false;
                this.gridRow[38] = 0;
                this.gridRow[39] = "";
                this.gridRow[40] = "";
                this.gridRow[41] = false;
                this.gridRow[42] = this.objData.OptionApplyTax1RateYN;
                this.gridRow[43] = this.objData.OptionApplyTax2RateYN;
                this.gridRow[44] = "";
                this.gridRow[45] = false;
                this.gridRow[46] = false;
                this.gridRow[47] = "";
                this.gridRow[48] = "";
                this.gridRow[49] = this.objData.OptionApplyTax3RateYN;

                this.gridRow[50] = 0.0;			    // double  dUserDef1
                this.gridRow[51] = 0;				// long    iUniqueID
                this.gridRow[52] = "";				// string  strUserDef2
                this.gridRow[53] = "";				// string  strUserDef3
                this.gridRow[54] = 0;				// short   iImageShape
                this.gridRow[55] = 1.0;             // Unit Price B C D E F
                this.gridRow[56] = 1.0;
                this.gridRow[57] = dPriceCost;		// Raw Cost
                this.gridRow[58] = dPriceCost;      // Price Cost
                this.gridRow[59] = 1.0;             // Ratio B
                this.gridRow[60] = strUnitA;        // Unit B
                this.gridRow[61] = 1.0;             // Mix Match
                this.gridRow[62] = true;            // Price Group Update YN
                this.gridRow[63] = 0;
                this.gridRow[64] = 1;
                this.gridRow[65] = 0;
                this.gridRow[66] = 0;
                this.gridRow[67] = 0;
                this.gridRow[68] = 0;
                this.gridRow[69] = 0;
                this.gridRow[70] = 0;
                this.gridRow[71] = 0;
                this.gridRow[72] = 0;
                this.gridRow[73] = 0;
                this.gridRow[74] = 0;
                this.gridRow[75] = 0;
                this.gridRow[76] = 0;
                this.gridRow[77] = "";
                this.gridRow[78] = "";
                this.gridRow[79] = ""; // Option List tblProductOption1Bool etc
                this.gridRow[80] = "";
                this.gridRow[81] = "";
                this.gridRow[82] = "";

                dsQuote.Tables["tblOrder"].Rows.Add(this.gridRow);


                // Called right after the Add, as CombineQuotes does after its batch.
                this.UpdateQuoteRecordIDs();

                this.ModifiedYN = true;

                return true;
            }
            catch (Exception e)
            {
                this.classMisc.displayMessage(e.Message, "C_Quote:ProjA", true, true);
                return false;
            }
        }

        // **********************************************************************
        public bool ProjectDelete(string ProjectName)
        {
            // Delete ALL Products linked to this Project
            try
            {
                // A null project name is treated as empty, and single quotes are doubled for the
                // filter literal.
                this.strExpr = "ProjectName = '" + (ProjectName ?? "").Replace("'", "''") + "'";

                this.foundRows = this.dsQuote.Tables["tblOrder"].Select(this.strExpr);

                // Delete ALL Rows where ProjectName matches !
                foreach (DataRow dr in foundRows)
                {
                    // Delete only marks each matched row; the AcceptChanges below removes the
                    // marked rows from the table for good.
                    dr.Delete();
                }

                this.dsQuote.Tables["tblOrder"].AcceptChanges();


                // Same thing with Rooms
                this.strExpr = "Name = '" + (ProjectName ?? "").Replace("'", "''") + "'";

                // tblImports rows whose Name equals the project name are removed the same way.
                this.foundRows = this.dsQuote.Tables["tblImports"].Select(this.strExpr);

                foreach (DataRow dr in foundRows)
                {
                    dr.Delete();
                }

                this.dsQuote.Tables["tblImports"].AcceptChanges();

                // Logged to the quote log rather than shown, and written even when no row matched.
                this.msg = "Project " + ProjectName + " and all it's Products deleted from Quote !";
                this.addQuoteLogEntry(this.msg, "C_Quote:Delete Product", false);

                // Set on every successful pass, including one that deleted nothing.
                this.ModifiedYN = true;

                return true;
            }
            catch (Exception e)
            {
                this.classMisc.displayMessage(e.Message, "C_Quote:ProjectD", true, true);
                return false;
            }
        }

        #endregion Methods
        // **********************************************************************
        // Methods Section *** END ***
        // **********************************************************************
	}
}
