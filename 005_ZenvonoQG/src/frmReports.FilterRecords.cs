/*
 * Builds the row sets and screen state behind the quote report form. One method turns note text
 * into a band height, one fills the secondary-grouping list for a chosen report, one switches the
 * preview between full-width and side-panel layouts, and one renders the current report to PDF and
 * mails it. The four DataTable builders each start from a copy or a schema clone of the quote's
 * tblOrder table, add a Boolean SameSkuYN column, and then filter, rewrite or create rows. The
 * cabinet builders read tblQuoteKits, and they load tblKits or tblKitParts into the quote dataset
 * when those tables are empty. All of them reuse the form-level strExpr, strSort and foundRows
 * fields as scratch, so each step overwrites what the previous one left there. Every method traps
 * its own exceptions, reports them through classMisc.displayMessage and returns whatever it had
 * built so far, which can be null for a DataTable builder.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using C1.C1Report;
using C1.Win.C1Preview;
using C1.Win.C1TrueDBGrid;
using System.Data.SqlServerCe;
using System.Collections;

namespace Zenvono.QG
{
	public partial class frmReports : System.Windows.Forms.Form
	{
        #region "Functions"
        /// <summary>
        /// Returns a height for a block of notes as line count times a per-line spacing chosen from
        /// the font size. The spacing is 325 at size 14 or above, 250 at exactly 12, and 200 for
        /// every other size, including 13 and anything below 12. Text with two line breaks at size
        /// 12 gives 3 × 250 = 750, and an empty string still counts as one line, giving 200 at
        /// small sizes. If the body throws, for instance on a null string, the initial 300 is
        /// returned.
        /// </summary>
        private double calculateSectionHeight(string strNotes, double fontSize)
        {
            //for a space, we need to add extra to bump up
            //less spacing looks better
            //this is the best I can come up without reducing spacing
            double dSectionHeight = 300;
            double dSpaceHeight = 200;

            try
            {
                if(fontSize >= 14)
                {
                    dSpaceHeight = 325;
                }
                else if(fontSize == 12)
                {
                    dSpaceHeight = 250;
                }
                else
                {
                    dSpaceHeight = 200;
                }
                //count number of carriage returns
                int iCount = 1;
                // The loop jumps i to each newline it finds, and the loop's own increment then
                // steps past it, so each newline is counted once. After the last newline, IndexOf
                // returns -1 for every remaining position and the count no longer changes.
                for (int i = 0; i < strNotes.Length; i++)
                {
                    //check there is one more
                    int index = strNotes.IndexOf("\n", i);
                    if (index > -1)
                    {
                        iCount += 1;
                        i = index;
                    }
                }

                //multiply the line count by the spacing height
                dSectionHeight = iCount * dSpaceHeight;
            }
            catch (Exception exc)
            {
                classMisc.displayMessage(exc.Message, "Reports:calculateSectionHeight()", true, true);
            }
            return dSectionHeight;
        }
        /// <summary>
        /// Rebuilds the secondary grouping choices for report iID. The list is cleared first, so an
        /// iID with no case here, such as 3, leaves it empty. Every filled list starts with "No
        /// Grouping" followed by four of the five dimensions Category, CPhase, Manufacturer,
        /// Project and Usage, and each report leaves out a different one.
        /// </summary>
        private void Create2ndryGroupList(int iID)
        {
            try
            {
                this.cboGroups2ndry.Items.Clear();

                switch (iID)
                {
                    case 1:
                        //BOM-Parts Order, 2ndry Groups: Area, CPH, Mfg, Usage
                        this.cboGroups2ndry.Items.Add("No Grouping");
                        this.cboGroups2ndry.Items.Add("Category");
                        this.cboGroups2ndry.Items.Add("CPhase");
                        this.cboGroups2ndry.Items.Add("Manufacturer");
                        this.cboGroups2ndry.Items.Add("Usage");
                        break;
                    case 2:
                        //BOM-Purchasing, 2ndry Groups: CPH, Mfg, Project, Usage
                        this.cboGroups2ndry.Items.Add("No Grouping");
                        this.cboGroups2ndry.Items.Add("CPhase");
                        this.cboGroups2ndry.Items.Add("Manufacturer");
                        this.cboGroups2ndry.Items.Add("Project");
                        this.cboGroups2ndry.Items.Add("Usage");
                        break;
                    case 4:
                        //Complete BOM, 2ndry Groups: category, Mfg, Project, Usage
                        this.cboGroups2ndry.Items.Add("No Grouping");
                        this.cboGroups2ndry.Items.Add("Category");
                        this.cboGroups2ndry.Items.Add("Manufacturer");
                        this.cboGroups2ndry.Items.Add("Project");
                        this.cboGroups2ndry.Items.Add("Usage");
                        break;
                    case 5:
                        //Category Delivery, 2ndry Groups: Category, CPH, Project, Usage
                        this.cboGroups2ndry.Items.Add("No Grouping");
                        this.cboGroups2ndry.Items.Add("Category");
                        this.cboGroups2ndry.Items.Add("CPhase");
                        this.cboGroups2ndry.Items.Add("Project");
                        this.cboGroups2ndry.Items.Add("Usage");
                        break;
                    case 6:
                        //2020 Cabinet Boxes, 2ndry Groups: Category, CPH, Mfg, Project
                        this.cboGroups2ndry.Items.Add("No Grouping");
                        this.cboGroups2ndry.Items.Add("Category");
                        this.cboGroups2ndry.Items.Add("CPhase");
                        this.cboGroups2ndry.Items.Add("Manufacturer");
                        this.cboGroups2ndry.Items.Add("Project");
                        break;                    
                }
            }
            catch(Exception exc)
            {
                classMisc.displayMessage(exc.Message, "Reports:C2GL", true, true);
            }
        }
		/// <summary>
		/// With true, hides and disables the tab panel and the banner button, and moves the preview
		/// to x = 8 at 954 pixels wide so it takes the panel's place. With false, the preview goes
		/// back to 659 pixels wide at x = 309 and the tab panel is shown and enabled again.
		/// </summary>
		private void EnableDisableAllControls(bool DisableYN)
		{
			try
			{
				if(DisableYN)
				{
                    this.tabControl1.Enabled = false;
                    this.tabControl1.Visible = false;
                    this.ppvCustomerReports.Location = new Point(8, 46);
                    this.ppvCustomerReports.Size = new Size(954, 622);
                    this.tsBtnChangeBanner.Enabled = false;
                    this.tsBtnChangeBanner.Visible = false;
				}
				else
				{
					this.ppvCustomerReports.Size = new Size(659, 622);
					this.ppvCustomerReports.Location = new Point(309, 46);
					this.tabControl1.Enabled=true;
					this.tabControl1.Visible = true;
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "Reports:DAC", true, true);
			}
		}
		/// <summary>
		/// Renders the current report to Exports\QGreport.pdf under the data path and mails it as
		/// an attachment, collecting addresses and text through dialogs. An empty answer at any
		/// prompt ends the method without sending.
		/// </summary>
		private void EMailReport()
		{
			string strPath = "";
			string strToAddress = "";
			string strFromAddress = "";
            string strSubject = "";
            string strBody = "";

			try
			{
				// The old file is deleted before rendering so that the File.Exists check before
				// sending reflects this render, not a file left over from an earlier one.
				strPath = m_strPath_Data + "Exports\\QGreport.pdf";
				if(System.IO.File.Exists(strPath))
				{
					System.IO.File.Delete(strPath);
				}
				this.rptCustomerReports.RenderToFile(strPath, FileFormatEnum.PDF);

				// The company address is used as the sender when it is set. The user is asked only
				// when it is empty, and an answer that is still empty cancels the send.
				strFromAddress = objData.CompanyEmail;
				if(strFromAddress.Length == 0)
				{
                    strFromAddress = classMisc.displayStrDialogbox(strFromAddress, "Company/Sales Rep E-Mail", "Enter Address", strToAddress);
				}
				if(strFromAddress.Length == 0)
				{
					return;
                }

                // The recipient dialog is always shown, filled in with the quote's sold-to
                // address, so the user can confirm or replace it.
                strToAddress = objQuote.QuoteSoldToEmail;
                strToAddress = classMisc.displayStrDialogbox(strToAddress, "Customer E-Mail", "Enter Address", strToAddress);
                if (strToAddress.Length == 0)
				{
					return;
				}

                // When ModifyEMailYN is set, the stored subject and body are offered for editing,
                // and leaving either one empty cancels the send. Otherwise the stored values are
                // sent unchanged.
                if (objData.ModifyEMailYN == true)
                {
                    strSubject = objData.strEMailSubject;
                    strSubject = classMisc.displayStrDialogbox(strSubject, "E-Mail Subject", "Modify if necessary", strSubject);
                    if (strSubject.Length == 0)
                    {
                        return;
                    }

                    strBody = objData.strEMailBody;
                    strBody = classMisc.displayStrDialogbox(strBody, "E-Mail Body", "Modify if necessary", strBody);
                    if (strBody.Length == 0)
                    {
                        return;
                    }
                }
                else
                {
                    //Use Records for Subject and Body, no need to pester user
                    strSubject = objData.strEMailSubject;
                    strBody = objData.strEMailBody;
                }



				// The mail goes out only if the render produced the file. The server host, port,
				// authentication flag, user name and password all come from objData.
				if(System.IO.File.Exists(strPath))
				{
					clsEMail objEMail = new clsEMail();

					objEMail.strEMail_To = strToAddress;
					objEMail.strEMail_From = strFromAddress;
					objEMail.strEMail_Subject = strSubject;
					objEMail.strEMail_Body = strBody;
					objEMail.IncludeAttachmentYN = true;
					objEMail.strAttachedFile = strPath;


					objEMail.strHost = objData.strHost;
					objEMail.iPort = objData.iPort;
					objEMail.RequiresAuthenticationYN = objData.RequiresAuthenticationYN;
					objEMail.strUserName = objData.strUserName;
					objEMail.strUserPassword = objData.strUserPassword;

					objEMail.SEND();
				}
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "Reports:EMR", true, true);
			}
		}
		#endregion
		/// <summary>
		/// Builds a printable cabinet list from the quote's cabinet kits. Each cabinet gets one
		/// header row, then text rows describing its door and drawer pieces, then a blank spacer
		/// row. The table comes from a schema-only Clone of tblOrder, so none of the quote's order
		/// rows carry over. SameSkuYN is set false on every row at the end.
		/// </summary>
		private DataTable FilterRecords_2020Cabinets()
		{
            //filter boxes
            int iID = 1;

            //Arrays for rows
            DataRow[] foundOptionRows;
            DataRow objRow;
            DataColumn objColumn;
            DataTable tblGrouped = null;

			try
			{
                // tblKits is fetched from the database only when the dataset has no rows for it
                // yet. A failed fetch is reported but the method carries on, and the name lookups
                // below then find nothing, so header names stay empty.
                if (objQuote.dsQuote.Tables["tblKits"].Rows.Count == 0)
                {
                    clsDB_SQL objSQL = new clsDB_SQL();

                    string strSql = "SELECT * FROM tblKits";

                    if (!objSQL.PopulateTable(strSql, "tblKits", objQuote.dsQuote))
                    {
                        msg = "Error PoP Kits";
                        classMisc.displayMessage(msg, "Reports:FR 2020C", true, true);
                    }
                }

				//copy exisiting columns
				tblGrouped = objQuote.dsQuote.Tables["tblOrder"].Clone();

				//Add new column for determining same sku's for cost consolidation
				objColumn = new DataColumn();
				objColumn.DataType = System.Type.GetType("System.Boolean");
				objColumn.ColumnName = "SameSkuYN";
				tblGrouped.Columns.Add(objColumn);

                //Fields: [0]KitType, [1]KitSKU, [2]KitProduct, [3]PhaseID, [4]Qty,[5]Material, [6]Height, [7]Width

				strExpr = "KitType = 'Cabinet'";
				// Rows are appended in Select order, so sorting by CPhase keeps cabinets of the
				// same phase together in the output.
				strSort = "CPhase ASC";
				foundRows = objQuote.dsQuote.Tables["tblQuoteKits"].Select(strExpr, strSort);
                string strPhase = "";
                string strKitSKU = "";
                int iQty = 0;
                string strProductName = "";
                string strProductProcessed = "";

                //for each row in the filtered SPCRating (kit) table
                int sectionCount = 0;
                double H, W;
                string strCabMat, strCabDesc, strPartSpec, strDetailLine;
                int partQty;

                foreach (System.Data.DataRow kitRow in foundRows)
				{
					//Get KIT specifics
					strKitSKU = kitRow[0].ToString();
					iQty = (int)kitRow[4];
					strPhase = kitRow[3].ToString();

                    //Add Item Header; cabinet SKU, manufacturer, house style... no wait, put that off until name is retrieved from list since the house style is in there
                    strProductName = "";
                    // The SKU goes through classMisc.format_string before it is placed in the
                    // filter. If several tblKits rows match, the last one's name is kept, and with
                    // no match the name stays empty.
                    strProductProcessed = classMisc.format_string(strKitSKU, 1);
                    strExpr = "IdentifyingSku = '" + strProductProcessed + "'";
                    foundOptionRows = objQuote.dsQuote.Tables["tblKits"].Select(strExpr);
                    foreach (System.Data.DataRow objRow4 in foundOptionRows)
                    {
                        strProductName = objRow4[1].ToString();
                    }

                    // Header row: it holds the cabinet SKU and the looked-up name, the quantity in
                    // columns 8, 56 and 61, the phase in column 21, and iID in columns 23 and 51.
                    // Column 41 is set true, as it is on the rows the door builder creates.
                    objRow = tblGrouped.NewRow();
                    objRow[0] = "2020 Kitchen";
                    objRow[1] = strKitSKU;
                    objRow[2] = strProductName;
                    objRow[3] = 0;
                    objRow[4] = 0;
                    objRow[5] = 0;
                    objRow[6] = 0;
                    objRow[7] = "EA";
                    objRow[8] = iQty;
                    objRow[9] = 0;
                    objRow[10] = "";
                    objRow[11] = "";
                    objRow[12] = 0;
                    objRow[13] = "";
                    objRow[14] = "";
                    objRow[15] = 0;
                    objRow[16] = 0;
                    objRow[17] = 0;
                    objRow[18] = 0;
                    objRow[19] = 0;
                    objRow[20] = "";
                    objRow[21] = strPhase;
                    objRow[22] = false;
                    objRow[23] = iID;
                    objRow[24] = "";
                    objRow[25] = false;
                    objRow[26] = false;
                    objRow[27] = "";
                    objRow[28] = 0;
                    objRow[29] = "";
                    objRow[30] = "";
                    objRow[31] = "";
                    objRow[32] = "";
                    objRow[33] = "";
                    objRow[34] = false;
                    objRow[35] = false;
                    objRow[36] = false;
                    objRow[37] = false;
                    objRow[38] = 0;
                    objRow[39] = "";
                    objRow[40] = "";
                    objRow[41] = true;
                    objRow[42] = false;
                    objRow[43] = false;
                    objRow[44] = "";
                    objRow[45] = false;
                    objRow[46] = false;
                    objRow[47] = "";
                    objRow[48] = "";
                    objRow[49] = false;
                    objRow[50] = 0;
                    objRow[51] = iID;
                    objRow[52] = "";
                    objRow[53] = "";
                    objRow[54] = 0;
                    objRow[55] = 1;
                    objRow[56] = iQty;
                    objRow[57] = 0;
                    objRow[58] = 0;
                    objRow[59] = 0;
                    objRow[60] = "EA";
                    objRow[61] = iQty;
                    objRow[62] = true;
                    objRow[63] = 0;
                    objRow[64] = 0;
                    objRow[65] = 0;
                    objRow[66] = 0;

                    tblGrouped.Rows.Add(objRow);

                    //So, for this SKU-kit, we need door stlyes/sizes and widths
                    sectionCount = 1;

                    // Pieces are tied to the cabinet by KitSku_Parent matching the cabinet SKU as
                    // read, without the formatting applied to the name lookup.
                    strExpr = "(KitType = 'Door'OR KitType = 'Drawer') AND KitSku_Parent = '" + strKitSKU + "'";
                    foundOptionRows = objQuote.dsQuote.Tables["tblQuoteKits"].Select(strExpr);
                    foreach (DataRow pieceRow in foundOptionRows)
                    {
                        //Get KIT PART specifics
                        H = 0.00;
                        W = 0.00;
                        strCabMat = "";
                        strCabDesc = "";
                        strDetailLine = "";

                        partQty = 0;
                        strPartSpec = "";

                        strCabDesc = pieceRow[2].ToString();
                        // These direct casts require Qty to be stored as int and Height and Width
                        // as double. Any other stored type throws, and the catch then returns the
                        // rows built up to that point.
                        partQty = (int)pieceRow[4];
                        strCabMat = pieceRow[5].ToString();
                        H = (double)pieceRow[6];
                        W = (double)pieceRow[7];
                        strPartSpec = pieceRow[9].ToString();

                        // When the cabinet's looked-up name contains PANEL in any letter case,
                        // every piece of it is described as Panel instead of its own product text.
                        if (strProductName.ToUpper().Contains("PANEL") == true)
                        {
                            strCabDesc = "Panel";
                        }

                        // The single-piece branch and the first-piece branch write the same two
                        // lines: a style and finish line, then a size line such as "Door Size =
                        // 15W x 30H, Qty (per Cabinet) = 2". Later pieces add only the size line.
                        // Sizes use default double formatting, so 15.0 prints as 15.
                        if (foundOptionRows.Length == 1 )
                        {
                            //for each kit, add line
                            strDetailLine = "Style = " + strPartSpec + ", Finish = " + strCabMat;
                            AddCabinetDetailRecord(iID, strDetailLine, strPhase, tblGrouped);

                            strDetailLine = strCabDesc + " Size = " + W + "W x " + H + "H, Qty (per Cabinet) = " + partQty;
                            AddCabinetDetailRecord(iID, strDetailLine, strPhase, tblGrouped);
                        }
                        else if (sectionCount == 1)
                        {
                            //for each kit, add line
                            strDetailLine = "Style = " + strPartSpec + ", Finish = " + strCabMat;
                            AddCabinetDetailRecord(iID, strDetailLine, strPhase, tblGrouped);

                            strDetailLine = strCabDesc + " Size = " + W + "W x " + H + "H, Qty (per Cabinet) = " + partQty;
                            AddCabinetDetailRecord(iID, strDetailLine, strPhase, tblGrouped);
                        }
                        else
                        {
                            //for each kit, add line
                            strDetailLine = strCabDesc + " Size = " + W + "W x " + H + "H, Qty (per Cabinet) = " + partQty;
                            AddCabinetDetailRecord(iID, strDetailLine, strPhase, tblGrouped);
                        }

                        iID += 1;
                        sectionCount += 1;
                    }
                    // iID moves on once per piece, then once more before the blank spacer and once
                    // after it. For a cabinet whose header used 1 and which has two pieces, the
                    // first piece shares 1 with the header, the second piece uses 2, the spacer 4,
                    // and the next header 5.
                    iID += 1;
                    AddCabinetDetailRecord(iID, " ", strPhase, tblGrouped);

                    iID += 1;
				}
                
                // Every row ends with SameSkuYN false, headers and detail rows alike, because this
                // builder merges nothing.
                foreach (System.Data.DataRow viewRows in tblGrouped.Rows)
                {
                    viewRows["SameSkuYN"] = false;
                }
            }
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "Reports:FR 2020C", true, true);
			}

			return tblGrouped;
		}
		/// <summary>
		/// Lists every door and drawer piece in the quote as one row whose column 2 holds a size
		/// line such as "Door Size = 15W x 30H". It then merges rows with identical text into one
		/// row carrying the summed quantity, and sorts by that text. Pieces are not tied to a
		/// parent cabinet here, so identical doors from different cabinets end up in one row.
		/// </summary>
		private DataTable FilterRecords_2020CabinetDoors()
		{
						
            //filter boxes
            int iID = 1;

            //Arrays for rows
            DataRow[] foundOptionRows;
            DataRow objRow;
            DataColumn objColumn;
            DataTable tblGrouped = null;

			try
			{
                // Same load-on-empty of tblKits as the cabinet list. If the load fails, the PANEL
                // test below never matches.
                if (objQuote.dsQuote.Tables["tblKits"].Rows.Count == 0)
                {
                    clsDB_SQL objSQL = new clsDB_SQL();

                    string strSql = "SELECT * FROM tblKits";

                    if (!objSQL.PopulateTable(strSql, "tblKits", objQuote.dsQuote))
                    {
                        msg = "Error PoP Kits";
                        classMisc.displayMessage(msg, "Reports:FR 2020CD", true, true);
                    }
                }

                //copy exisiting columns
                tblGrouped = objQuote.dsQuote.Tables["tblOrder"].Clone();

				//Add new column for determining same sku's for cost consolidation
				objColumn = new DataColumn();
				objColumn.DataType = System.Type.GetType("System.Boolean");
				objColumn.ColumnName = "SameSkuYN";
				tblGrouped.Columns.Add(objColumn);

                //Fields: [0]KitType, [1]KitSKU, [2]KitProduct, [3]PhaseID, [4]Qty,[5]Material, [6]Height, [7]Width

                strExpr = "KitType = 'Door' OR KitType = 'Drawer'";
                foundRows = objQuote.dsQuote.Tables["tblQuoteKits"].Select(strExpr);
                int iQty = 0;
                double H, W;
                string strPartSKU, strProductName, strKitName, strDetailLine, strProductProcessed;
                strPartSKU = "";
                strProductProcessed = "";
                strProductName = "";
                
                foreach(System.Data.DataRow kitRow in foundRows)
				{
                    //Get KIT specifics
                    iQty = 0;
                    H = 0.00;
                    W = 0.00;
                    strKitName = "";
                    strProductName = "";
                    strDetailLine = "";

                    strPartSKU = kitRow[1].ToString();
                    strProductName = kitRow[2].ToString(); 
					iQty = (int)kitRow[4];
					H = (double)kitRow[6];
					W = (double)kitRow[7];

                    //get somewhat accurate 'name' for kit;
                    strExpr = "IdentifyingSku = '" + strPartSKU + "'";
                    foundOptionRows = objQuote.dsQuote.Tables["tblKits"].Select(strExpr);
                    foreach(System.Data.DataRow pieceRow in foundOptionRows)
                    {
                        strKitName = pieceRow[1].ToString();
                    }

                    if (strKitName.ToUpper().Contains("PANEL") == true)
                    {
                        strProductName = "Panel";
                    }
                    
                        //for each kit, add line
                        strDetailLine = strProductName + " Size = " + W + "W x " + H + "H";

                        // The SKU column is left blank and the size line goes into column 2, which
                        // is the text the merge step below compares. The quantity goes into
                        // columns 8, 56 and 61, and iID into 23 and 51.
                        objRow = tblGrouped.NewRow();
                        objRow[0] = "2020 Kitchen";
                        objRow[1] = "";
                        objRow[2] = strDetailLine;
                        objRow[3] = 0;
                        objRow[4] = 0;
                        objRow[5] = 0;
                        objRow[6] = 0;
                        objRow[7] = "EA";
                        objRow[8] = iQty;
                        objRow[9] = 0;
                        objRow[10] = "";
                        objRow[11] = "";
                        objRow[12] = 0;
                        objRow[13] = "";
                        objRow[14] = "";
                        objRow[15] = 0;
                        objRow[16] = 0;
                        objRow[17] = 0;
                        objRow[18] = 0;
                        objRow[19] = 0;
                        objRow[20] = "";
                        objRow[21] = "";
                        objRow[22] = false;
                        objRow[23] = iID;
                        objRow[24] = "";
                        objRow[25] = false;
                        objRow[26] = false;
                        objRow[27] = "";
                        objRow[28] = 0;
                        objRow[29] = "";
                        objRow[30] = "";
                        objRow[31] = "";
                        objRow[32] = "";
                        objRow[33] = "";
                        objRow[34] = false;
                        objRow[35] = false;
                        objRow[36] = false;
                        objRow[37] = false;
                        objRow[38] = 0;
                        objRow[39] = "";
                        objRow[40] = "";
                        objRow[41] = true;
                        objRow[42] = false;
                        objRow[43] = false;
                        objRow[44] = "";
                        objRow[45] = false;
                        objRow[46] = false;
                        objRow[47] = "";
                        objRow[48] = "";
                        objRow[49] = false;
                        objRow[50] = 0;
                        objRow[51] = iID;
                        objRow[52] = "";
                        objRow[53] = "";
                        objRow[54] = 0;
                        objRow[55] = 1;
                        objRow[56] = iQty;
                        objRow[57] = 0;
                        objRow[58] = 0;
                        objRow[59] = 0;
                        objRow[60] = "EA";
                        objRow[61] = iQty;
                        objRow[62] = true;
                        objRow[63] = 0;
                        objRow[64] = 0;
                        objRow[65] = 0;
                        objRow[66] = 0;

                        tblGrouped.Rows.Add(objRow);

                        iID += 1;
                }
                
                //Now tally similar SKUs and add-up the orders
                foreach (System.Data.DataRow viewRows in tblGrouped.Rows)
                {
                    viewRows["SameSkuYN"] = false;
                }

                // First pass: collect the column 2 texts that match more than one row. The text is
                // formatted with classMisc.format_string before it goes into the ProductName
                // filter, while the list stores the raw text.
                System.Collections.ArrayList sortedRows = new ArrayList();
                string usedSKU;
                foreach (DataRow viewRows in tblGrouped.Rows)
                {
                    usedSKU = viewRows[2].ToString();
                    strProductProcessed = classMisc.format_string(usedSKU, 1);

                    //if a sku was used in the original list more than once, flag it as to be changed
                    strExpr = "ProductName = '" + strProductProcessed + "'";
                    foundOptionRows = tblGrouped.Select(strExpr);
                    // A match count above one means the text repeats. The IndexOf check keeps each
                    // text in the list once, however many rows share it.
                    if (foundOptionRows.Length > 1)
                    {
                        int skuIndex = sortedRows.IndexOf(usedSKU);
                        if (skuIndex == -1)
                        {
                            sortedRows.Add(usedSKU);
                        }
                    }
                }
                //for each ArrayList value, find the orginal table rows
                foreach (string strRow in sortedRows)
                {
                    // Second pass: for each collected text, column 8 is summed over all of its
                    // rows in Select order. The last row receives the total in columns 8 and 61,
                    // and the earlier rows are flagged. For three rows holding 2, 1 and 4, the
                    // third row ends with 7 and the first two are flagged. The cast requires
                    // column 8 to be stored as double.
                    int c_qty = 1;
                    double totalQty = 0;
                    string processedSKU = strRow;
                    strProductProcessed = classMisc.format_string(processedSKU, 1);

                    strExpr = "ProductName = '" + strProductProcessed + "'";
                    foundRows = tblGrouped.Select(strExpr);
                    int recordCount = foundRows.Length;
                    //Update the last row with summed qty, and set all other rows to 'same'
                    foreach (DataRow matchRow in foundRows)
                    {
                        totalQty += (double)matchRow[8];

                        //if last record, update it with the sums
                        if(c_qty == recordCount)
                        {
                            matchRow[8] = totalQty;
                            matchRow[61] = totalQty;
                        }
                        else
                        {
                            matchRow["SameSkuYN"] = true;
                        }
                        c_qty += 1;
                    }
                }
                //delete all other records...
                strExpr = "SameSkuYN = True";
                foundRows = tblGrouped.Select(strExpr);
                //for each found row
                foreach (DataRow viewRows in foundRows)
                {
                    viewRows.Delete();
                }
                tblGrouped.AcceptChanges();

                //tidy up after the move...
                System.Data.DataTable myCopy = tblGrouped.Copy();
                strExpr = "ProductName <> ''";
                strSort = "ProductName Asc";
                foundRows = myCopy.Select(strExpr, strSort);
                if (foundRows.Length > 0)
                {
                    tblGrouped.Clear();

                    foreach (DataRow myRow in foundRows)
                    {
                        tblGrouped.ImportRow(myRow);
                    }
                }
            }
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "Reports:FR 2020CD", true, true);
			}

			return tblGrouped;
		}
		/// <summary>
		/// Returns a copy of the quote's order rows without delivery lines. In each non-comment
		/// row, the column 48 text is replaced by a value looked up in tblKitParts, and the rows
		/// are then sorted by Usage. Unlike the two cabinet builders, this one starts from Copy, so
		/// the existing order rows are kept.
		/// </summary>
		private DataTable FilterRecords_GroupBy2020KitParts()
		{
            DataRow[] optionRows;
            DataColumn objColumn;
            DataTable tblGrouped = null;

			try
			{
                // tblKitParts is loaded only when it is empty. If the load fails, the failure is
                // reported and every lookup below falls back to Material.
                if (objQuote.dsQuote.Tables["tblKitParts"].Rows.Count == 0)
                {
                    clsDB_SQL objSQL = new clsDB_SQL();

                    string strSql = "SELECT * FROM tblKitParts";

                    if (!objSQL.PopulateTable(strSql, "tblKitParts", objQuote.dsQuote))
                    {
                        msg = "Error PoP Kits";
                        classMisc.displayMessage(msg, "Reports:FR G2020KP", true, true);
                    }
                }

                tblGrouped = objQuote.dsQuote.Tables["tblOrder"].Copy();

                //Add new column for determining same sku's for cost consolidation
                objColumn = new DataColumn();
                objColumn.DataType = System.Type.GetType("System.Boolean");
                objColumn.ColumnName = "SameSkuYN";
                tblGrouped.Columns.Add(objColumn);

                // Only rows whose CPhase and Usage are both Delivery are removed. A row with just
                // one of the two set to Delivery stays.
                strExpr = "CPhase = 'Delivery' and Usage = 'Delivery'";
                foundRows = tblGrouped.Select(strExpr);
                foreach (DataRow viewRows in foundRows)
                {
                    viewRows.Delete();
                }
                tblGrouped.AcceptChanges();

                string strUsage;
                string strDesc;
                // Comment rows are skipped, so their column 48 keeps its current value.
                strExpr = "CommentRecordYN = False";
                foundRows = tblGrouped.Select(strExpr);
                foreach (DataRow viewRows in foundRows)
                {
                    strUsage = "";
                    // Column 48's current text, formatted, is the key matched against
                    // tblKitParts.Description. It is overwritten with column 5 of the last
                    // matching row, or with Material when nothing matches or the found value is
                    // empty.
                    strDesc = viewRows[48].ToString();
                    strDesc = classMisc.format_string(strDesc, 1);
                    strExpr = "Description = '" + strDesc + "'";
                    optionRows = objQuote.dsQuote.Tables["tblKitParts"].Select(strExpr);
                    foreach (DataRow objRow2 in optionRows)
                    {
                        strUsage = objRow2[5].ToString();
                    }

                    if (string.IsNullOrEmpty(strUsage))
                    {
                        strUsage = "Material";
                    }

                    viewRows[48] = strUsage;
                }

                foreach (DataRow viewRows in tblGrouped.Rows)
                {
                    viewRows["SameSkuYN"] = false;
                }

                // Rows with an empty ProductSku are dropped by this rebuild, unless no row has a
                // SKU, in which case the table is returned unsorted. The copy is read because
                // Clear empties tblGrouped first.
                System.Data.DataTable myCopy = tblGrouped.Copy();
                strExpr = "ProductSku <> ''";
                strSort = "Usage Asc";
                foundRows = myCopy.Select(strExpr, strSort);
                if (foundRows.Length > 0)
                {
                    tblGrouped.Clear();

                    foreach (DataRow myRow in foundRows)
                    {
                        tblGrouped.ImportRow(myRow);
                    }
                }
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "Reports:FR G2020KP", true, true);
			}

			return tblGrouped;
		}
		/// <summary>
		/// Produces the row set for the standard reports: a copy of tblOrder with rows removed for
		/// every project, category, phase, manufacturer and usage the user has unticked. Disabled
		/// rows are removed too, and so are comment rows unless comments are wanted. Group header
		/// and group total rows are exempt from the dimension filters but not from the disabled and
		/// comment filters. The quote's own table is unchanged because every deletion is made on
		/// the copy.
		/// </summary>
		private DataTable filteredReportRecords()
		{
			bool bIncludeNonListedGroupsYN = false;
            string strGroup_1 = "";
            DataColumn objColumn;
            DataRow[] foundRows3 = null;
            DataTable tblOrder = null;

			try
			{
                tblOrder = objQuote.dsQuote.Tables["tblOrder"].Copy();

                //Add new column for determining same sku's for cost consolidation
                objColumn = new DataColumn();
                objColumn.DataType = System.Type.GetType("System.Boolean");
                objColumn.ColumnName = "SameSkuYN";
                tblOrder.Columns.Add(objColumn);

                foreach (DataRow viewRows in tblOrder.Rows)
                {
                    viewRows["SameSkuYN"] = false;
                }

                //First, clean-up 'null' values found in the dataset
                string strFieldValue;
                // Empty values in columns 0, 10, 21, 30 and 48 become NA, so rows without a value
                // form an explicit NA group that the steps below can select. A DBNull reads as an
                // empty string here and is replaced as well. This must run before the NA
                // deletions.
                foreach (DataRow viewRows in tblOrder.Rows)
                {
                    strFieldValue = "";
                    strFieldValue = viewRows[0].ToString();
                    if (strFieldValue.Length == 0)
                    {
                        viewRows[0] = "NA";
                    }

                    strFieldValue = "";
                    strFieldValue = viewRows[10].ToString();
                    if (strFieldValue.Length == 0)
                    {
                        viewRows[10] = "NA";
                    }

                    strFieldValue = "";
                    strFieldValue = viewRows[21].ToString();
                    if (strFieldValue.Length == 0)
                    {
                        viewRows[21] = "NA";
                    }

                    strFieldValue = "";
                    strFieldValue = viewRows[30].ToString();
                    if (strFieldValue.Length == 0)
                    {
                        viewRows[30] = "NA";
                    }

                    strFieldValue = "";
                    strFieldValue = viewRows[48].ToString();
                    if (strFieldValue.Length == 0)
                    {
                        viewRows[48] = "NA";
                    }
                }

                // The combo text is compared with the dimension names below, and Manufacturer is
                // shortened to Mfg to match the manufacturer test.
                strGroup_1 = this.cboGroupsPrimary.Text;
                if (strGroup_1 == "Manufacturer")
                {
                    strGroup_1 = "Mfg";
                }

                //find the Report ID (primary key)
                strExpr = "ReportID = " + m_iReportID;
                foundRows = objReports.dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
                foreach (DataRow objRow4 in foundRows)
                {
                    bIncludeNonListedGroupsYN = Convert.ToBoolean(objRow4[32].ToString());
                }

                //delete Projects not selected
                //find all projects not selected and make an array, to keep track of which to delete
                strExpr = "IncludeYN = False";
                foundRows = objReports.dsReports.Tables["tblReportProjects"].Select(strExpr);
                //loop through the array and create a multi-faceted expression
                foreach (DataRow objRow7 in foundRows)
                {
                    string cProjectName = objRow7[0].ToString().Replace("'", "''");
                    strExpr = "ProjectName = '" + cProjectName + "' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    //array of matching rows
                    foundRows3 = tblOrder.Select(strExpr);
                    foreach (DataRow objRow6 in foundRows3)
                    {
                        objRow6.Delete();
                    }
                }
                // AcceptChanges commits each batch of deletions, so the returned table holds no
                // rows still marked Deleted.
                tblOrder.AcceptChanges();

                //delete all "NA" Projects if primary grouping is Project
                if (bIncludeNonListedGroupsYN == false && strGroup_1 == "Project")
                {
                    strExpr = "ProjectName = 'NA' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    //array of matching rows
                    foundRows = tblOrder.Select(strExpr);
                    //for each found row, delete it
                    foreach (DataRow objRow6 in foundRows)
                    {
                        objRow6.Delete();
                    }
                    tblOrder.AcceptChanges();
                }

                //delete Category not selected
                strExpr = "IncludeYN = False";
                foundRows = objReports.dsReports.Tables["tblReportCategories"].Select(strExpr);
                foreach (DataRow objRow7 in foundRows)
                {
                    string cArea = objRow7[0].ToString().Replace("'", "''");
                    strExpr = "Status = '" + cArea + "' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    foundRows3 = tblOrder.Select(strExpr);
                    foreach (DataRow objRow6 in foundRows3)
                    {
                        objRow6.Delete();
                    }
                }
                tblOrder.AcceptChanges();

                //delete all "NA" Category if primary grouping is Category
                if (bIncludeNonListedGroupsYN == false && strGroup_1 == "Category")
                {
                    strExpr = "Status = 'NA' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    //array of matching rows
                    foundRows = tblOrder.Select(strExpr);
                    //for each found row, delete it
                    foreach (DataRow objRow6 in foundRows)
                    {
                        objRow6.Delete();
                    }
                    tblOrder.AcceptChanges();
                }

                //delete CPhases not selected
                strExpr = "IncludeYN = False";
                // Unticked phases are matched against CPhase, with quotes doubled as above.
                foundRows = objReports.dsReports.Tables["tblReportCPhase"].Select(strExpr);
                foreach (DataRow objRow7 in foundRows)
                {
                    string cCPhase = objRow7[0].ToString().Replace("'", "''");
                    strExpr = "CPhase = '" + cCPhase + "' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    foundRows3 = tblOrder.Select(strExpr);
                    foreach (DataRow objRow6 in foundRows3)
                    {
                        objRow6.Delete();
                    }
                }
                tblOrder.AcceptChanges();

                //delete all "NA" CPhase if primary grouping is CPhase
                if (bIncludeNonListedGroupsYN == false && strGroup_1 == "CPhase")
                {
                    strExpr = "CPhase = 'NA' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    //array of matching rows
                    foundRows = tblOrder.Select(strExpr);
                    //for each found row, delete it
                    foreach (DataRow objRow6 in foundRows)
                    {
                        objRow6.Delete();
                    }
                    tblOrder.AcceptChanges();
                }

                //delete Mfgs not selected
                strExpr = "IncludeYN = False";
                foundRows = objReports.dsReports.Tables["tblReportMfg"].Select(strExpr);
                foreach (DataRow objRow7 in foundRows)
                {
                    string strMfg = objRow7[0].ToString().Replace("'", "''");
                    strExpr = "MfgID = '" + strMfg + "' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    foundRows3 = tblOrder.Select(strExpr);
                    foreach (DataRow objRow6 in foundRows3)
                    {
                        objRow6.Delete();
                    }
                }
                tblOrder.AcceptChanges();

                //delete all "NA" Mfgs if primary grouping is Mfg
                if (bIncludeNonListedGroupsYN == false && strGroup_1 == "Mfg")
                {
                    strExpr = "MfgID = 'NA' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    //array of matching rows
                    foundRows = tblOrder.Select(strExpr);
                    //for each found row, delete it
                    foreach (DataRow objRow6 in foundRows)
                    {
                        objRow6.Delete();
                    }
                    tblOrder.AcceptChanges();
                }

                //delete usages not selected
                strExpr = "IncludeYN = False";
                // Unticked usages are matched against the Usage column.
                foundRows = objReports.dsReports.Tables["tblReportUsage"].Select(strExpr);
                foreach (DataRow objRow7 in foundRows)
                {
                    string cUsage = objRow7[0].ToString().Replace("'", "''");
                    strExpr = "Usage = '" + cUsage + "' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    foundRows3 = tblOrder.Select(strExpr);
                    foreach (DataRow objRow6 in foundRows3)
                    {
                        objRow6.Delete();
                    }
                }
                tblOrder.AcceptChanges();

                //delete all "NA" Usage if primary grouping is Usage
                if (bIncludeNonListedGroupsYN == false && strGroup_1 == "Usage")
                {
                    strExpr = "Usage = 'NA' AND CommentType <> 'GroupHeader' AND CommentType <> 'GroupTotalPrice'";

                    //array of matching rows
                    foundRows = tblOrder.Select(strExpr);
                    //for each found row, delete it
                    foreach (DataRow objRow6 in foundRows)
                    {
                        objRow6.Delete();
                    }
                    tblOrder.AcceptChanges();
                }

                //delete disabled commentlines (items removed from quote via 'disable')
                strExpr = "DisabledYN = True";
                foundRows = tblOrder.Select(strExpr);
                foreach (DataRow objRow7 in foundRows)
                {
                    objRow7.Delete();
                }
                tblOrder.AcceptChanges();

                // add option: if commentrecord = false...delete these records
                if (checkAddComments.Checked == false)
                {
                    strExpr = "CommentRecordYN = True";
                    foundRows = tblOrder.Select(strExpr);
                    foreach (DataRow objRow7 in foundRows)
                    {
                        objRow7.Delete();
                    }
                    tblOrder.AcceptChanges();
                }
			}
			catch(Exception exc)
			{
				classMisc.displayMessage(exc.Message, "Reports:FRR", true, true);
			}

            return tblOrder;
		}
    }
}
