/*
 * These are the quote form's menu actions that edit the tblOrder rows of objQuote.dsQuote:
 * checking whether a SKU may be mapped, applying a cost surcharge, repricing from tblProducts,
 * applying sell factors, adding comments, kits and stock items, assigning special-order SKUs,
 * switching the cost column, and clearing the type-ahead list. Most actions follow the same path:
 * check that rows exist, prompt through objMisc dialogs or small input forms, edit DataRows by
 * column position, then call rebindGrid or refreshGrid, often displayTotals, and set
 * objQuote.QuoteModifiedYN. Several members are shared across these methods, including strMsg,
 * strExpr, strSQL, foundRows and currentGridRow, so each method overwrites what the previous one
 * left there. Each method catches its own exceptions and shows them with a short code in the
 * caption.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Windows.Forms.VisualStyles;
using C1.Win.C1TrueDBGrid;
using ICSharpCode.SharpZipLib.Zip;

namespace Zenvono.QG
{
	public partial class frmQuote_V2 : System.Windows.Forms.Form
	{
		#region Applications

        /// <summary>
        /// Returns true only when four checks pass in turn. The password prompt must succeed, the
        /// formatted user SKU must not already be mapped for the project, any cost-table SKU
        /// already linked to it must equal strGridSku, and the project must be one that allows
        /// mapping. Each refusal except the final project check shows its own message.
        /// </summary>
        private bool AllowMapping(string strUserSku, string strGridSku, string strProject)
        //---------------------------------------------------------------------------
        {
            bool bAllowMapping = false;
            string strTable = "";

            // An exception from any check lands in the catch below, which returns false because
            // bAllowMapping is only set true in the final switch.
            try
            {
                //-- PASSWORD PROTECT CHECK
                if (objData.PswrdProtect_MappingYN || objData.PswrdProtect_MasterYN)
                {
                    // One entry serves both protections, so when master and mapping protection are
                    // both on, the same text must equal both passwords to pass.
                    string strPassword = "";
                    strPassword = objMisc.displayStrDialogbox("Enter Password", true);
                    // A blank entry, as from cancelling the prompt, refuses silently with no
                    // message.
                    if (string.IsNullOrEmpty(strPassword))
                    {
                        return false;
                    }

                    if (objData.PswrdProtect_MasterYN)
                    {
                        if (objData.strPswrd_Master != strPassword)
                        {
                            strMsg = "Incorrect Password\nOperation Cancelled !";
                            objMisc.displayMessage(strMsg, "Map Grid record", false, false);
                            //------------------
                            return false;
                        }
                    }

                    if (objData.PswrdProtect_MappingYN)
                    {
                        if (objData.strPswrd_Mapping != strPassword)
                        {
                            strMsg = "Incorrect Password\nOperation Cancelled !";
                            objMisc.displayMessage(strMsg, "Map Grid record", false, false);
                            //------------------
                            return false;
                        }
                    }
                }

                // format_string with option 1 is applied to the SKU both here and before the table
                // lookups below, so the mapped test and the Select filters compare the same form
                // of the SKU.
                if (objQuote.TestForMappedSku(objMisc.format_string(strUserSku, 1), strProject))
                {
                    strMsg = "Cannot Map a record that has already been Mapped\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "Map Grid record", false, false);
                    return false;
                }

                //-- DOES USER SKU ALREADY EXIST IN THE PROJECT'S SKU TABLE
                string strCostTableSku = "";
                // The formatted value replaces strUserSku here so the filter expressions in the
                // switch are built from it.
                strUserSku = objMisc.format_string(strUserSku, 1);
                // Each project case reads the linked cost-table SKU from a different column of the
                // matching row. When several rows match, the last one wins. No match, or a project
                // not listed here, leaves strCostTableSku empty, and the conflict check below is
                // then skipped.
                switch (strProject.ToUpper())
                {
                    case "20-20 KITCHEN":
                        strTable = "tblMSkus";
                        strExpr = "UserSku = '" + strUserSku + "'";
                        foundRows = objData.dsData.Tables[strTable].Select(strExpr);
                        foreach (DataRow foundRows2 in foundRows)
                        {
                            strCostTableSku = foundRows2[7].ToString();
                        }
                        break;
                    case "ENVISIONEER":
                        strTable = "tblMSkus";
                        strExpr = "UserSku = '" + strUserSku + "'";
                        foundRows = objData.dsData.Tables[strTable].Select(strExpr);
                        foreach (DataRow foundRows2 in foundRows)
                        {
                            strCostTableSku = foundRows2[1].ToString();
                        }
                        break;
                    case "ZENVONO DESIGNTOOLS":
                        // This is the only case that searches tblProducts by its Sku column
                        // instead of tblMSkus by UserSku, and it reads the link from column 10.
                        strTable = "tblProducts";
                        strExpr = "Sku = '" + strUserSku + "'";
                        foundRows = objData.dsData.Tables[strTable].Select(strExpr);
                        foreach (DataRow foundRows2 in foundRows)
                        {
                            strCostTableSku = foundRows2[10].ToString();
                        }
                        break;
                    case "ZENVONOTAKEOFF":
                        strTable = "tblMSkus";
                        strExpr = "UserSku = '" + strUserSku + "'";
                        foundRows = objData.dsData.Tables[strTable].Select(strExpr);
                        foreach (DataRow foundRows2 in foundRows)
                        {
                            strCostTableSku = foundRows2[3].ToString();
                        }
                        break;
                    case "MSP":
                        strTable = "tblMSkus";
                        strExpr = "UserSku = '" + strUserSku + "'";
                        foundRows = objData.dsData.Tables[strTable].Select(strExpr);
                        foreach (DataRow foundRows2 in foundRows)
                        {
                            strCostTableSku = foundRows2[9].ToString();
                        }
                        break;
                    case "WEYERHAEUSER":
                        strTable = "tblMSkus";
                        strExpr = "UserSku = '" + strUserSku + "'";
                        foundRows = objData.dsData.Tables[strTable].Select(strExpr);
                        foreach (DataRow foundRows2 in foundRows)
                        {
                            strCostTableSku = foundRows2[5].ToString();
                        }
                        break;
                }

                // An empty link means the user SKU is not yet tied to a product. A link equal to
                // strGridSku also passes, so mapping the same pair again is not refused here.
                if (!string.IsNullOrEmpty(strCostTableSku))
                {
                    if (strCostTableSku != strGridSku)
                    {
                        strMsg = "Cannot Map a record using selected Product as\nit has already been Mapped to a different Product.\nOperation Cancelled !";
                        objMisc.displayMessage(strMsg, "Map Grid record", false, false);
                        //---------------------
                        return false;
                    }
                }

                //-- ALLOW MAPPING TO BE TURNED OFF IN DTOOLS
                switch (strProject.ToUpper())
                {
                    // The "2020" label appears only in this switch and not in the lookup switch
                    // above, so a project passed that way skips the cost-table check and is
                    // decided here alone.
                    case "2020":
                    case "20-20 KITCHEN":
                        // For these two labels, mapping is allowed only when
                        // iImportPricingMethod2020 is 3. Any other value refuses without a
                        // message.
                        if (objData.iImportPricingMethod2020 == 3)
                        {
                            bAllowMapping = true;
                        }
                        else
                        {
                            bAllowMapping = false;
                        }
                        break;
                    case "ENVISIONEER":
                    case "ZENVONO DESIGNTOOLS":
                    case "ZENVONOTAKEOFF":
                    case "MSP":
                    case "QG":
                    case "QUOTE GENERATOR":
                    case "WEYERHAEUSER":
                        bAllowMapping = true;
                        break;
                    // Any project name not listed returns false with no message to the user.
                    default:
                        bAllowMapping = false;
                        break;
                }
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:AM", true, true);
            }
            return bAllowMapping;
        }

        /// <summary>
        /// Raises each order row's base cost by a percentage taken either from a named row of
        /// tblCostSurcharge or from a typed "OTHER" rate. Retail and the product total are then
        /// recomputed, and a footer comment naming the surcharge is added. For example, base cost
        /// 200 at rate 5 becomes 200 + 200 × 5/100 = 210.
        /// </summary>
        private void ApplyCostSurcharge()
        //-----------------------------
        {
            // iTest only numbers the load-failure message below.
            int iTest = 1;
            double dblUpchargeRate = 0.0;
            string strChoice = "";
            string strTable = "tblOrder";
                        
            ArrayList arrCostSurcharge = new ArrayList();

            try
            {
                //-- older Quotes may need this
                if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    // An empty order means there is nothing to surcharge, so the method stops
                    // before opening any prompt.
                    strMsg = "NO records to modify.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Apply Cost Surcharge", false, false);
                    return;
                }

                //--------------------------
                //-- POPULATE COMBO ARRAY
                //--------------------------
                clsDB_SQL objDB = new clsDB_SQL();
                // A load failure is only reported and the list still gets the OTHER option added.
                strSQL = "SELECT Name FROM tblCostSurcharge";
                // A failed load is reported, but OTHER is still appended, so the user can still
                // type a rate by hand.
                if (!objDB.PopulateArray1D(strSQL, arrCostSurcharge))
                {
                    strMsg = "Error on Process #" + iTest;
                    objMisc.displayMessage(strMsg, "F_Quote:Cost Surcharge", true, true);
                }
                arrCostSurcharge.Add("OTHER");

                //-- DISPLAY FMSLLIST FORM W/SELECTION
                strChoice = objMisc.displayCombobox("Select an Upcharge option", arrCostSurcharge);
                // An empty choice means the combo was dismissed, so nothing changes.
                if (strChoice.Length == 0)
                {
                    return;
                }

                if (strChoice.ToUpper() == "OTHER")
                {
                    // This replaces the form-wide objMisc before the numeric prompt, and every
                    // later call in this and the other methods uses the new instance.
                    objMisc = new Misc();
                    dblUpchargeRate = objMisc.displayNumericDialogbox("Enter an Upcharge Rate", true);
                    // A return of -1 is read as cancel, so -1 cannot be used as a rate. A zero
                    // rate is accepted and only recomputes prices at their current cost.
                    if (dblUpchargeRate == -1)
                    {
                        return;
                    }
                }
                else
                {
                    //--------------------------------
                    //-- Upcharge RATE
                    //--------------------------------
                    object objResult = null;
                    strSQL = "SELECT Rate FROM tblCostSurcharge";
                    // Apostrophes in the chosen name are doubled so the name stays inside the SQL
                    // string literal.
                    strSQL += " WHERE Name = '" + strChoice.Replace("'", "''") + "'";
                    objResult = objDB.GetValue(strSQL);
                    // When the lookup returns DBNull or null, the rate stays 0, and the loop then
                    // reprices every row with no increase.
                    if (!System.DBNull.Value.Equals(objResult))
                    {
                        if (objResult != null)
                        {
                            dblUpchargeRate = (double)objResult;
                        }
                    }
                }

                //====================================================
                //-- ITERATE GRID - ChangeCost column & update prices
                //====================================================
                int iCostCol = 1;
                int iCostColIndex = 3;
                double dblXQty = 1;
                double dblCost = 0;
                double dblBaseCost = 0;
                double dblRetail = 0;
                double dblMargin = 0;
                double dblProductTotal = 0;
                double dblRetailDiscount = 0;

                string strComment = "";

                // Every row of tblOrder is visited, with no filter on comment rows.
                foreach (DataRow foundRows2 in (objQuote.dsQuote.Tables["tblOrder"]).Rows)
                {
                    //-- reset
                    iCostCol = 1;
                    iCostColIndex = 3;
                    dblXQty = 1;
                    dblCost = 0;
                    dblBaseCost = 0;
                    dblRetail = 0;
                    dblMargin = 0;
                    dblProductTotal = 0;
                    dblRetailDiscount = 0;
                    // Column 59 holds the row's cost-column choice. Here 1 reads column 3, 2 reads
                    // column 57, 3 reads column 58, and any other value keeps column 3.
                    iCostCol = (int)foundRows2[59];
                    switch (iCostCol)
                    {
                        case 1:
                            iCostColIndex = 3;
                            break;
                        case 2:
                            iCostColIndex = 57;
                            break;
                        case 3:
                            iCostColIndex = 58;
                            break;
                    }
                              
                    // The base is read from the chosen column, but the raised cost is always
                    // written to column 3. With choice 1, repeated surcharges therefore compound:
                    // 5% applied twice to 200 gives 210 and then 220.5. With choice 2 or 3, the
                    // base in column 57 or 58 is untouched, so a repeat gives the same 210.
                    dblBaseCost = (double)foundRows2[iCostColIndex];
                    dblMargin = (double)foundRows2[4];
                    dblRetailDiscount = (double)foundRows2[50];
                    dblXQty = (double)foundRows2[56];

                    dblCost = dblBaseCost + (dblBaseCost * (dblUpchargeRate / 100));
                    // Retail comes from the new cost and the margin in column 4. The product total
                    // uses the quantity in column 56 and the discount in column 50.
                    dblRetail = objQuote.calculateRetail(dblCost, dblMargin, true);
                    dblProductTotal = objQuote.calculateProductTotal(dblXQty, dblRetail, dblRetailDiscount);

                    foundRows2[3] = dblCost;
                    foundRows2[6] = dblRetail;
                    foundRows2[9] = dblProductTotal;                
                }
                // The comment names the chosen option, except for OTHER, which gets a generic text
                // with no rate in it.
                strComment = "Upcharge '" + strChoice + "' applied !";
                if (strChoice.ToUpper() == "OTHER")
                {
                    strComment = "Upcharge applied !";
                }

                // The footer comment takes its project from the row at currentGridRow.
                string strProject = objQuote.dsQuote.Tables[strTable].Rows[currentGridRow][0].ToString();
                // The footer comment is added with product link 0 and empty group names. Its
                // project comes from the row at currentGridRow, which ClearListbox resets to 0.
                objQuote.CommentAdd(strComment, "Quote Footer", strProject, 0, "", "", "", "None");

                // The grid is rebound first so that OSE_UpdatePriceStatementAll runs against the
                // repriced rows, and only then is the quote flagged as modified.
                rebindGrid();
                OSE_UpdatePriceStatementAll();
                //--------------------
                objQuote.QuoteModifiedYN = true;
                //--------------------
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:CSurcharge", true, true);
            }
        }

        /// <summary>
        /// Copies current cost, retail, replacement cost and market cost from tblProducts into
        /// matching quote rows, skipping comment rows and products whose stock-item flag in column
        /// 22 is false.
        /// </summary>
        private void ApplyCurrentPricing()
        //-------------------------------
        {
            // Set when any quote SKU is missing from tblProducts. It decides whether the log file
            // is written and whether the extra warning lines are shown.
            bool bProductNotFound = false;

            try
            {
                //OLD quotes may need this
                if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    strMsg = "NO records to modify.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Apply Current Pricing", false, false);
                    return;
                }

                // An empty product table leaves nothing to copy prices from, so the method stops
                // before asking for confirmation.
                if (objData.dsData.Tables["tblProducts"].Rows.Count == 0)
                {
                    strMsg = "No Product records exist.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Apply Current Pricing", false, false);
                    return;
                }

                strMsg = "Quote Products that also exist in the Database will";
                strMsg += "\nbe Updated to the Database Retail AND Cost prices.";
                strMsg += "\n\nPress OK to Continue.";
                strMsg += "\nPress Cancel to exit operation.";

                // Only Cancel stops the method. Every other result goes on to change the rows.
                DialogResult result = MessageBox.Show(strMsg, "",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
                if (result == DialogResult.Cancel)
                {
                    return;
                }

                // serialize_tblOrder runs once, after confirmation and before the first row is
                // edited.
                serialize_tblOrder();

                clsLog objLog = new clsLog();
                string strLog = "Records NOT Updated";
                string strCheck = "";

                double dblQty = 0;
                double dblRetailDiscount = 0;
                int iCostCol = 1;

                // Comment rows are excluded, so only product rows are repriced.
                strExpr = "CommentRecordYN = False";
                DataRow[] foundRows2 = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
                foreach (DataRow QItems in foundRows2)
                {
                    iCostCol = 1;
                    dblQty = 0;
                    dblRetailDiscount = 0;
                    strCheck = "";

                    // The quote row supplies the SKU from column 1, the quantity from column 8,
                    // the discount from column 50 and the cost-column choice from column 59.
                    strCheck = QItems[1].ToString();
                    dblQty = (double)QItems[8];
                    dblRetailDiscount = (double)QItems[50];
                    iCostCol = (int)QItems[59];

                    strCheck = objMisc.format_string(strCheck, 1);
                    // The formatted SKU is matched against tblProducts.Sku. A miss appends the SKU
                    // to the log text and moves on to the next row, leaving that row unchanged.
                    strExpr = "Sku = '" + strCheck + "'";
                    DataRow[] foundRows3 = objData.dsData.Tables["tblProducts"].Select(strExpr);
                    if (foundRows3.Length == 0)
                    {
                        //------------------------
                        //-- SKU NOT FOUND
                        //------------------------
                        strLog += "\nSku: " + strCheck;
                        bProductNotFound = true;
                        continue;
                    }

                    //------------------------
                    //-- SKU FOUND - UPDATE
                    //------------------------
                    foreach (DataRow Found3 in foundRows3)
                    {
                        bool bStockItemYN = true;
                        double DT_COST = 0;
                        double DT_RETAIL = 0;
                        double DT_BASECOST = 0;
                        double PR_RCOST = 0;
                        double PR_MCOST = 0;

                        DT_COST = (double)Found3[4];
                        DT_RETAIL = (double)Found3[5];
                        PR_RCOST = (double)Found3[16];
                        PR_MCOST = (double)Found3[17];
                        // The flag is parsed from its text form, so a value that is not "True" or
                        // "False" throws, and the catch below ends the whole run after the earlier
                        // rows were already updated.
                        bStockItemYN = System.Convert.ToBoolean(Found3[22].ToString());

                        // Products whose flag is false leave the quote row unchanged, and they are
                        // not added to the log.
                        if (bStockItemYN)
                        {
                            QItems[3] = DT_COST;
                            QItems[6] = DT_RETAIL;
                            QItems[57] = PR_RCOST;
                            QItems[58] = PR_MCOST;

                            // The base for margin and markup follows column 59: 1 uses cost, 2
                            // uses replacement cost, 3 uses market cost. Any other value leaves
                            // the base at 0.
                            switch (iCostCol)
		                    {
			                    case 1:
				                    DT_BASECOST = DT_COST;
				                    break;

			                    case 2:
				                    DT_BASECOST = PR_RCOST;
				                    break;

			                    case 3:
				                    DT_BASECOST = PR_MCOST;
				                    break;
		                    }
        
                            // Margin and markup are recomputed from the chosen base and the
                            // database retail. The product total uses the quantity from column 8
                            // and the row's own discount.
                            QItems[4] = objQuote.calculateMargin(DT_BASECOST, DT_RETAIL);
                            QItems[5] = objQuote.calculateMarkup(DT_BASECOST, DT_RETAIL);
                            QItems[9] = objQuote.calculateProductTotal(dblQty, DT_RETAIL, dblRetailDiscount);
                        }
                    }
                }
                
                strMsg = "Operation complete !";

                // The log file is written only when at least one SKU was missing. The summary
                // message is shown either way.
                if (bProductNotFound)
                {
                    strMsg += "\n1 or more Quote Products were not found in the Database.";
                    strMsg += "\nPricing was not updated on these records. See LOG for more details";
                    objLog.writeMessageToFile(strLog, "Apply Current Pricing", false);
                }
                objMisc.displayMessage(strMsg, "F_Quote:Apply Current Pricing", false, false);

                rebindGrid();
                displayTotals();
                //---------------------
                objQuote.QuoteModifiedYN = true;
                //---------------------
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:ACP", true, true);
            }
        }

        /// <summary>
        /// For rows of one job whose style text in column 32 has the form "Catalog [Design]", a
        /// sell factor is looked up and the dealer price is set to mill cost × factor. Margin,
        /// markup and the total then follow from it. Levels 1 to 5 read factor columns 3 to 7, and
        /// any other level keeps column 3, the same as level 1. Catalogs whose factor comes out 0
        /// are listed in a message at the end instead of being changed.
        /// </summary>
        private void ApplyCostSellFactorValues(int iSellFactorLevel, string strSelectedStyle)
		//-------------------------
		{
			int iColumn = 3;

			ArrayList arrZeroFactor = new ArrayList();

			try
			{
				// The wait cursor is restored in the finally block, so it is reset even when an
				// exception occurs.
				Cursor.Current = Cursors.WaitCursor;
				DataRow[] arrRows;

				switch (iSellFactorLevel)
				{
					case 1:
						iColumn = 3;
						break;
					
					case 2:
						iColumn = 4;
						break;
					
					case 3:
						iColumn = 5;
						break;
					
					case 4:
						iColumn = 6;
						break;

					case 5:
						iColumn = 7;
						break;
				}

				//-- SELECT Only MAPPED STYLE NAMES
				strExpr = "Job = '20-20 Kitchen'";
				// Only rows whose Job equals the literal in the filter are considered for a
				// factor.
				arrRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
				foreach (DataRow FoundRows1 in arrRows)
				{
					bool bApplySellFactorValueYES = false;
					double dblCost = 0.0;
					double dblMillCost = 0.0;
					double dblIDealer = 0.0;
					double dblMargin = 0.0;
					double dblMarkup = 0.0;
					double dblQty = 0.0;

					string strStyleInfo = "";
					string strMfgID = "";
					string strCatalogName = "";
					string strDesignName = "";
					//--------------------------
					//-- check if style is mapped
					//--------------------------
					strStyleInfo = FoundRows1[32].ToString();
					// Both brackets must be present. For "Oak [Door]", pos is 4, the catalog is
					// "Oak " trimmed to "Oak", and the design is Substring(5, 10 − 6) = "Door".
					// The length arithmetic always drops the last character, which is the closing
					// bracket when the text ends with it.
					if (!string.IsNullOrEmpty(strStyleInfo) && 
						strStyleInfo.Contains("[") && strStyleInfo.Contains("]"))
					{
						//-- SKU record is Associated with STYLE
						//-- get Catalog Name & Design Name
						int pos = -1;
						strCatalogName = "";
						pos = strStyleInfo.IndexOf("[");
						if (pos > -1)
						{
							strCatalogName = strStyleInfo.Substring(0, pos);
							strCatalogName = strCatalogName.Trim();

							strDesignName = strStyleInfo.Substring(pos + 1, strStyleInfo.Length - (pos + 2));
							strDesignName = strDesignName.Trim();
						}	
					}

					// Rows without a catalog name are never changed. "ALL" is matched in any
					// letter case, but a style name must match exactly, case included.
					if (!string.IsNullOrEmpty(strCatalogName))
					{
						//-- check the 'Selected Style' with current record
						if (strSelectedStyle.ToUpper() == "ALL")
						{
							//allow FactorValue to be applied to ALL records
							bApplySellFactorValueYES = true;
						}
						else if (strCatalogName == strSelectedStyle)
						{
							//allow FactorValue to be applied
							//			ONLY to selected records
							bApplySellFactorValueYES = true;
						}
					}

                    if (bApplySellFactorValueYES)
					{
						int iCatalogID = 0;
						double dblFactor = 0.0;

						// Cost comes from column 3, the current dealer price from column 6, the
						// quantity from column 8, the catalog name from column 30 and the mill
						// cost from column 63.
						dblCost  = (double)FoundRows1[3];
						dblIDealer = (double)FoundRows1[6];
						dblQty = (double)FoundRows1[8];

						strMfgID = FoundRows1[30].ToString();
						dblMillCost = (double)FoundRows1[63];
                        
						//-- get CatalogID
						strExpr = "Name = '" + strMfgID + "'";
						// arrRows is reassigned here, but the outer foreach keeps enumerating the
						// array it started with, because foreach evaluates its collection only
						// once. The last catalog match supplies the ID, and no match leaves it at
						// 0.
						arrRows = objQuote.objData.dsData.Tables["tblCatalogs"].Select(strExpr);
						foreach (DataRow FoundRows2 in arrRows)
						{
							iCatalogID = (int)FoundRows2[0];
						}
						
						//-- get Sell Factor
						strExpr = "DesignName = '" + strDesignName + 
							"' AND CatalogID = " + iCatalogID;
						// A match on design name and catalog ID is preferred. Only when there is
						// none does the lookup fall back to the catalog name, and in both cases
						// the last matching row's factor wins.
						arrRows = objQuote.objData.dsData.Tables["tblFactorList"].Select(strExpr);
						if (arrRows.Length > 0)
						{
							foreach (DataRow FoundRows2 in arrRows)
							{
								dblFactor = (double)FoundRows2[iColumn];
							}
						}
						else
						{
							//-- no DesignName detected, so check 
							//		for CatalogName (Style Name)
							strExpr = "Name = '" + strCatalogName + 
								"' AND CatalogID = " + iCatalogID;
							arrRows = objQuote.objData.dsData.Tables["tblFactorList"].Select(strExpr);
							foreach (DataRow FoundRows2 in arrRows)
							{
								dblFactor = (double)FoundRows2[iColumn];
							}
						}

						//-- update record
						if (dblFactor != 0)
						{
							// For example, mill cost 120 × factor 1.5 gives a dealer price of 180,
							// and margin and markup are then computed against the cost in column
							// 3.
							dblIDealer = dblMillCost * dblFactor;
							FoundRows1[6] = dblIDealer;

							dblMargin = objQuote.calculateMargin(dblCost, dblIDealer);
							dblMarkup = objQuote.calculateMarkup(dblCost, dblIDealer);
							FoundRows1[4] = dblMargin;
							FoundRows1[5] = dblMarkup;

							// The total here is dealer price × quantity with no discount, so 180 ×
							// 2 gives 360. Column 65 then records which level was applied.
							FoundRows1[9] = dblIDealer * dblQty;

							//-- mark the row as one that has the
							//		Cost Sell Factor applied 
							FoundRows1[65] = iSellFactorLevel;
						}
						else
						{
							//-- Add the Style to the ArrayList
							//-- if it does not exist
							int iTest = -1;
							// Each zero-factor catalog name is added once, however many rows share
							// it.
							iTest = arrZeroFactor.IndexOf(strCatalogName);
							if (!string.IsNullOrEmpty(strCatalogName) && iTest == -1)
							{
								arrZeroFactor.Add(strCatalogName);
							}
						}
					}
				}
				// Only rebindGrid follows the loop. Totals are not redisplayed and the quote's
				// modified flag is not set here.
				rebindGrid();

				if (arrZeroFactor.Count > 0)
				{
					strMsg = "Following Styles have a 0 value Sell Factor.\nRecords assigned to these Styles were not modified.\n";
					foreach (string strFactor in arrZeroFactor)
					{
						strMsg += "\n" + strFactor;
					}
					System.Windows.Forms.MessageBox.Show(strMsg, "Apply Sell Factor", MessageBoxButtons.OK);
				}

			}
			catch (Exception e)
			{
				objMisc.displayMessage(e.Message, "F_Quote:ACSFV", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

        /// <summary>
        /// Adds a comment row chosen by type. The user picks a type and enters the text, and
        /// depending on the type the method collects the product link, the project, the sort field
        /// and three group names. It then calls CommentAdd, re-sorts the grid by RecordID and puts
        /// the cursor back on the original row index.
        /// </summary>
        private void AddComment()
        //----------------------
        {
            int iRow = 0;
            int iProdUID = -1;

            string strComment = "";
            string strType = "";
            string strProject = "";
            string strCategory = "";
            string strCPhase = "";
            string strUsage = "";
            string strSortOrderField = "None";
            string strTable = "tblOrder";

            ArrayList arrTypes = new ArrayList();

            try
            {
                // Comments cannot be added to an empty order.
                if (objQuote.dsQuote.Tables[strTable].Rows.Count == 0)
                {
                    strMsg = "Products must exist to add Comments.\nOperation Cancelled !";
                    MessageBox.Show(strMsg, "Add Comment",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A new record can only be placed correctly while the default group-sort order is
                // in effect, so any other order refuses.
                if (objQuote.DEFAULT_DISPLAY_ORDER() == false)
                {
                    strMsg = "Records must be in the 'Default' Group-Sort";
                    strMsg += "\norder to add a New record.";
                    strMsg += "\n\nOperation Cancelled";
                    MessageBox.Show(strMsg, "Add Comment",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The type list is built by create_a_list, and an empty pick cancels.
                arrTypes = objQuote.create_a_list(true, "", "", "CommentType");
                strType = objMisc.displayListbox("Select Comment Type", arrTypes);
                if (string.IsNullOrEmpty(strType))
                {
                    return;
                }

                // Rows are known to exist at this point, so iRow always takes the grid's current
                // row number, which is then used as a tblOrder row position.
                if (objQuote.dsQuote.Tables[strTable].Rows.Count > 0)
                {
                    iRow = c1GridOrder.Row;
                }

                switch (strType)
                {
                    case "Associated Product":
                        bool bCommentRecordYN = false;
                        bCommentRecordYN = System.Convert.ToBoolean(
                            objQuote.dsQuote.Tables[strTable].Rows[iRow][22].ToString());
                        // Column 22 marks a comment row, so an Associated Product comment is
                        // refused there.
                        if (bCommentRecordYN == true)
                        {
                            strMsg = "An Associated Product Comment can only be associated with";
                            strMsg += "\na Product record. Select a Product record then try again.";
                            strMsg += "\nOperation Cancelled !";
                            MessageBox.Show(strMsg, "Add Comment",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        //-- associate the new comment with the current grid row
                        //-- so it can be INSERTed in the proper position in tblOrder
                        if (objQuote.dsQuote.Tables[strTable].Rows.Count > 0)
                        {
                            // Column 51 links the comment to its product, and column 0 supplies
                            // the project.
                            iProdUID = (int)objQuote.dsQuote.Tables[strTable].Rows[iRow][51];
                            // Only this type sets a product link. Every other type passes -1.
                            strProject = objQuote.dsQuote.Tables[strTable].Rows[iRow][0].ToString();
                        }
                        break;

                    case "Project Header":
                    case "Project Footer":
                        if (objQuote.dsQuote.Tables[strTable].Rows.Count > 0)
                        {
                            // Headers and footers take their project from currentGridRow, not from
                            // the grid row in iRow, and the two can differ.
                            strProject = objQuote.dsQuote.Tables[strTable].Rows[currentGridRow][0].ToString();
                        }
                        else
                        {
                            strProject = "Project 1";
                        }
                        break;

                    case "Primary Group":
                        string strCompany = "";
                        // The sort field is chosen only when the row's project equals the one
                        // literal checked here. Any other project keeps "None".
                        strCompany = objQuote.dsQuote.Tables[strTable].Rows[currentGridRow][0].ToString();
                        if (strCompany == "Zenvono DesignTools")
                        {
                            // DToolsSortOrder "MaterialGroup" maps to the Usage field. Any value
                            // not listed keeps "None".
                            switch (objData.DToolsSortOrder)
                            {
                                case "Category":
                                    strSortOrderField = "Category";
                                    break;
                                case "CPhase":
                                    strSortOrderField = "CPhase";
                                    break;
                                case "MaterialGroup":
                                    strSortOrderField = "Usage";
                                    break;
                            }
                        }
                        break;
                }

                // An empty comment cancels before anything is added.
                strComment = objMisc.displayStrDialogbox("Enter Comment", false);
                if (string.IsNullOrEmpty(strComment))
                {
                    return;
                }

                // Primary Group needs three more names, and leaving any of them empty cancels the
                // whole add with nothing saved.
                if (strType == "Primary Group")
                {
                    strCategory = objMisc.displayStrDialogbox(strComment, "Enter a Category Name");
                    if (string.IsNullOrEmpty(strCategory))
                    {
                        return;
                    }

                    strCPhase = objMisc.displayStrDialogbox(strComment, "Enter a CPhase Name");
                    if (string.IsNullOrEmpty(strCPhase))
                    {
                        return;
                    }

                    strUsage = objMisc.displayStrDialogbox(strComment, "Enter a Usage Name");
                    if (string.IsNullOrEmpty(strUsage))
                    {
                        return;
                    }
                }

                objQuote.CommentAdd(strComment, strType, strProject, iProdUID,
                    strCategory, strCPhase, strUsage, strSortOrderField);
                // The sort by RecordID places the new comment in position. The grid then returns
                // to the same row index, which after the sort may hold a different record.
                RunSortQuery("RecordID Asc");

                c1GridOrder.Row = iRow;

                objQuote.QuoteModifiedYN = true;
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:AC", true, true);
            }
        }

        /// <summary>
        /// Reloads tblKits from the database and lets the user pick a kit by name and enter a
        /// quantity. ProductKitAdd then adds the kit's products to the quote.
        /// </summary>
        private void AddKitProducts()
        //---------------------------
        {
            int iKitID = 0;
            double dblKitQty = 0;
            string strKitName = "";

            try
            {
                DataRow[] arrRows;
                clsDB_SQL objDB = new clsDB_SQL();
                // The table is cleared before the refill so that repeated calls do not pile up
                // duplicate kits.
                objQuote.dsQuote.Tables["tblKits"].Clear();

                strSQL = "SELECT * FROM tblKits";
                strSQL += " ORDER BY Name ASC";
                if (!objDB.PopulateTable(strSQL, "tblKits", objQuote.dsQuote))
                {
                    strMsg = "Error PoP Kits.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "Select Kit", true, true);
                    return;
                }

                if (objQuote.dsQuote.Tables["tblKits"].Rows.Count == 0)
                {
                    strMsg = "No Kits exist.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "Select Kit", true, true);
                    return;
                }

                ArrayList arrKit = new ArrayList();
                foreach (DataRow foundRows3 in objQuote.dsQuote.Tables["tblKits"].Rows)
                {
                    // Column 1 supplies the names shown in the picker.
                    arrKit.Add(foundRows3[1]);
                }

                frmListInput objFrm_Kits = new frmListInput("Select a Kit", arrKit);
                objFrm_Kits.ShowDialog();
                strKitName = objFrm_Kits.InputName;
                objFrm_Kits.Dispose();
                if (string.IsNullOrEmpty(strKitName))
                {
                    return;
                }

                // The name is formatted before it is used in the filter. If several rows match,
                // the last row's ID in column 0 is used.
                strKitName = objMisc.format_string(strKitName, 1);
                strExpr = "Name = '" + strKitName + "'";
                arrRows = objQuote.dsQuote.Tables["tblKits"].Select(strExpr);
                foreach (DataRow foundRows2 in arrRows)
                {
                    iKitID = (int)foundRows2[0];
                }

                frmNumericInput objFrm_Qty = new frmNumericInput("Enter Kit Quantity", false);
                objFrm_Qty.ShowDialog();
                dblKitQty = objFrm_Qty.dblValue;
                objFrm_Qty.Dispose();
                // An unmatched name, which leaves the ID at 0, or a zero quantity ends the method
                // silently.
                if (iKitID == 0 || dblKitQty == 0)
                {
                    return;
                }

                // The navigation controls, grid, totals and modified flag are refreshed only when
                // ProductKitAdd reports success.
                if (objQuote.ProductKitAdd(iKitID, dblKitQty, strKitName))
                {
                    setRecordNavControls();
                    rebindGrid();
                    displayTotals();
                    objQuote.QuoteModifiedYN = true;
                }
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:AKP", true, true);
            }
        }

        /// <summary>
        /// Opens the multi-product editor over tblProducts and objQuote. The editor adds the rows
        /// itself, and this method only refreshes the form when it reports changes.
        /// </summary>
        private void AddMultipleStockItems()
        //--------------------------------
        {
            bool bModifiedYN = false;

            try
            {
                if (objData.dsData.Tables["tblProducts"].Rows.Count == 0)
                {
                    strMsg = "No Products exist.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "Add Multiple Items", false, false);
                    return;
                }

                frmEditor_AddMultipleProducts objFrm = new frmEditor_AddMultipleProducts(
                    objData.dsData.Tables["tblProducts"],
                    objQuote,
                    true);
                objFrm.ShowDialog();
                // The flag is read before Dispose so the result is captured while the form still
                // exists.
                bModifiedYN = objFrm.RecordsModifiedYN;
                objFrm.Dispose();

                if (bModifiedYN)
                {
                    setRecordNavControls();
                    rebindGrid();
                    displayTotals();
                    //-----------------------
                    objQuote.QuoteModifiedYN = true;
                    //-----------------------
                }
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:AMSI", true, true);
            }
        }

        /// <summary>
        /// Replaces the SKU in column 1 with a chosen special-order SKU on every selected row. It
        /// refuses the whole set if any selected row is a stock item or already mapped, and it does
        /// not recompute pricing.
        /// </summary>
        private void AssignToSpecialOrderSku()
        //--------------------------------
        {
            bool bOKtoProceed = true;
            string strSKU = "";
            string strSpecialOrderSku = "";

            try
            {
                if (c1GridOrder.SelectedRows.Count == 0)
                {
                    strMsg = "No Rows selected.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Modify records", false, false);
                    return;
                }

                //-- CHECK for a Stock Sku
                //-- if so, do not proceed
                foreach (int iRow in c1GridOrder.SelectedRows)
                {
                    string strSourceApp = "";
                    // Grid row numbers from SelectedRows are used directly as tblOrder row
                    // positions. Column 0 supplies the project passed to the mapped test.
                    strSourceApp = objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][0].ToString();
                    strSKU = objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][1].ToString();

                    string strFormattedSku = objMisc.format_string(strSKU, 1);
                    bool bStockSkuYES = objQuote.testForStockItem("Sku = '" + strFormattedSku + "'");
                    if (bStockSkuYES)
                    {
                        // A single stock or mapped row blocks the entire operation, even if the
                        // other selected rows would qualify.
                        bOKtoProceed = false;
                    }

                    if (objQuote.TestForMappedSku(strFormattedSku, strSourceApp))
                    {
                        bOKtoProceed = false;
                    }
                }

                if (bOKtoProceed == false)
                {
                    strMsg = "Cannot assign a Special Order Sku\nto Stock or Mapped records.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Modify records", false, false);
                    return;
                }


                //-- GET list Special Order Sku
                ArrayList arrSkus = new ArrayList();
                clsDB_SQL objDB = new clsDB_SQL();
                strSQL = "SELECT SOsku FROM tblProducts_SO";
                strSQL += " ORDER BY SOsku";
                // A failed load is reported, and the empty-list check that follows then cancels.
                if (!objDB.PopulateArray1D(strSQL, arrSkus))
                {
                    strMsg = "Error on PoP Array";
                    objMisc.displayMessage(strMsg, "F_Quote:ASOS", true, true);
                }
                if (arrSkus.Count == 0)
                {
                    strMsg = "No Special Order Sku exist.\nOperation Cancelled !";
                    objMisc.displayMessage(strMsg, "F_Quote:Modify records", false, false);
                    return;
                }

                strSpecialOrderSku = objMisc.displayListbox("Select Sku", arrSkus);
                if (string.IsNullOrEmpty(strSpecialOrderSku))
                {
                    return;
                }

                int iTempUID = 0;
                DataRow[] arrRows;

                foreach (int iRow in c1GridOrder.SelectedRows)
                {
                    // The row's UniqueID from column 51 is looked up again, so every row sharing
                    // that ID receives the new SKU.
                    iTempUID = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][51];
                    strExpr = "UniqueID = " + iTempUID;
                    arrRows = objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);

                    foreach (DataRow foundRows1 in arrRows)
                    {
                        foundRows1[1] = strSpecialOrderSku;
                    }
                }
                refreshGrid();
                //--------------------------
                c1GridOrder.SelectedRows.Clear();
                // The selection is cleared before the quote is flagged as modified.
                objQuote.QuoteModifiedYN = true;
                //--------------------------
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:ASOS", true, true);
            }
        }

        private void BindGrids()
        //---------------------
        {
            try
            {
                // The grid binds to tblOrder by table name inside dsQuote, so table edits show
                // once the grid is rebound or refreshed.
                c1GridOrder.SetDataBinding(objQuote.dsQuote, objQuote.dsQuote.Tables["tblOrder"].TableName, true);
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:Bind", true, true);
            }
        }

        /// <summary>
        /// Sets the cost-column choice in column 59 on all rows or on the selected rows, then asks
        /// objQuote.UpdateRecordPricing to reprice each changed row from the cost read at iCost.
        /// Here 1 reads column 58, 2 reads column 57 and 3 reads column 3, and any other value
        /// keeps column 3.
        /// </summary>
        private void ChangeCostColumn(int iCostCol, bool ModifyAllRecordsYN)
        //---------------------------
        {
            int iCost = 3;
            int iUniqueID = 0;

            ArrayList arrUID = new ArrayList();

            try
            {
                //-------------------
                //-- switch columns
                //-------------------
                switch (iCostCol)
                {
                    case 1:			//-- DT Cost
                        iCost = 58;
                        break;

                    case 2:			//-- Product Cost
                        iCost = 57;
                        break;

                    case 3:			//-- Mill Cost
                        iCost = 3;
                        break;
                }

                // In all-records mode there is no selection check, and serialize_tblOrder runs
                // before any row is changed.
                if (ModifyAllRecordsYN)
                {
                    //-------------------------------------
                    //-- MODIFY ALL RECORDS
                    //-------------------------------------

                    serialize_tblOrder();

                    foreach (DataRow foundRows2 in (objQuote.dsQuote.Tables["tblOrder"]).Rows)
                    {
                        iUniqueID = (int)foundRows2[51];
                        arrUID.Add(iUniqueID);

                        foundRows2[59] = iCostCol;
                    }
                }
                else
                {
                    // In selected mode, serialize_tblOrder runs only after the selection check
                    // passes.
                    if (c1GridOrder.SelectedRows.Count == 0)
                    {
                        strMsg = "No rows were selected.\nOperation Cancelled !";
                        objMisc.displayMessage(strMsg, "Change Cost Column", false, false);
                        return;
                    }

                    //-------------------------------------
                    //-- MODIFY SELECTED RECORDS ONLY
                    //-------------------------------------

                    serialize_tblOrder();

                    foreach (int iRow in c1GridOrder.SelectedRows)
                    {
                        iUniqueID = (int)objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][51];
                        arrUID.Add(iUniqueID);

                        objQuote.dsQuote.Tables["tblOrder"].Rows[iRow][59] = iCostCol;
                    }
                }

                //-- recalculate pricing of the modified records
                if (arrUID.Count > 0)
                {
                    // The UniqueIDs are collected first and each one is looked up again by filter.
                    // If no rows were collected, the totals, grid and modified flag are left
                    // untouched.
                    foreach (int intUID in arrUID)
                    {
                        strExpr = "UniqueID = " + intUID;
                        foundRows = (objQuote.dsQuote.Tables["tblOrder"]).Select(strExpr);

                        foreach (DataRow foundRows1 in foundRows)
                        {
                            double dblCost = (double)foundRows1[iCost];
                            objQuote.UpdateRecordPricing(intUID, iCost, iCostCol, dblCost);
                        }
                    }

                    displayTotals();
                    rebindGrid();
                    //--------------------
                    objQuote.QuoteModifiedYN = true;
                    //--------------------
                }
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:CCC", true, true);
            }
        }

        /// <summary>
        /// Resets the type-ahead state: it empties the filter list, hides the listbox and zeroes
        /// the key code, the grid column and the grid row. Because currentGridRow goes back to 0,
        /// ApplyCostSurcharge and AddComment afterwards take their project from the first row.
        /// </summary>
        private void ClearListbox()
        //------------------------
        {
            try
            {
                arrFilter.Clear();
                // TrimToSize releases the capacity the list grew to while filtering.
                arrFilter.TrimToSize();
                listTypeAhead.Visible = false;
                KeyAsciiValue = 0;
                currentGridCol = 0;
                currentGridRow = 0;
                // -1 marks that no character position is currently tracked.
                currentCharacterPostion = -1;
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "F_Quote:CLB", true, true);
            }
        }

		#endregion
		
	}
}
