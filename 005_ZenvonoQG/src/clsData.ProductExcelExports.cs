/*
 * Builds Excel workbooks of product rows in one fixed layout, and looks up single product fields.
 * Each export writes four red instruction rows, a red 28-column header at row index 4, then one
 * black data row per source record from index 5. It saves to a "Data" subfolder of
 * m_strSrcAppPath_DTools or to an Exports path under m_strPath_Data. Two exports read tblProducts,
 * one taking retail prices from the row and one from tblProductPrices; the third reads
 * tblLPakSkus. The lookups and exports share the class fields dsData, msg, strExpr, strSort and
 * foundRows, so each call overwrites the filter values of the one before.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using C1.C1Excel;
using Zenvono;

namespace Zenvono.QG
{
	public partial class clsData
	{
		/// <summary>
		/// Exports every tblProducts row, with retail prices read straight from row columns 5 to 9.
		/// If the table is empty it shows a message and returns before any file is made. The
		/// finally block still runs on that return, so Panel1 is cleared either way.
		/// </summary>
		public void ExportUserProductsToExcel(StatusBarPanel Panel1, bool ExportToDToolsFolderYN)
		{
			try
			{
				if (dsData.Tables["tblProducts"].Rows.Count == 0)
				{
					msg = "There are no Products to Export.\nOperation Cancelled !";
					classMisc.displayMessage(msg, "Data:Export", false, true);
					return;
				}

				// Set before the long loop, and reset only in the finally block, so an exception
				// cannot leave the wait cursor showing.
				Cursor.Current = Cursors.WaitCursor;
				Panel1.Text = "Exporting !";
			
				// Only the first sheet of the new workbook is written; every cell below goes to
				// this sheet.
				C1XLBook book = new C1XLBook();
				XLSheet sheet = book.Sheets[0];

				// s1 (red) marks the instruction and header rows, and s2 (black) marks data rows,
				// so a reader can tell layout rows from data.
				XLStyle s1 = new XLStyle(book);
				s1.Font = new Font("", 10F, FontStyle.Regular);
				s1.ForeColor = Color.Red;

				XLStyle s2 = new XLStyle(book);
				s2.Font = new Font("", 10F, FontStyle.Regular);
				s2.ForeColor = Color.Black;

				// Rows 0 to 3 hold instruction text in column 0. Row 2 tells users to keep the
				// first five rows, which is why data starts at row index 5.
				sheet[0,0].Value = "ProductUpdate"; sheet[0,0].Style = s1; 
				sheet[1,0].Value = "Zenvono Generic Layout (for LuxUpdater | QG)";	sheet[1,0].Style = s1; 
				sheet[2,0].Value = "Do NOT Modify Layout or Delete 1st 5 Rows"; sheet[2,0].Style = s1; 
				sheet[3,0].Value = "Numeric Columns require a value of 0 or greater. For x/16 Columns enter a Number between 0 to 15 (ie: 1/2in= 8/16 = 8)"; sheet[3,0].Style = s1; 
				
				// Header row index 4 names columns 0 to 27; each data row below must write its
				// values in this same column order.
				sheet[4,0].Value = "UserSku";  sheet[4,0].Style = s1; 
				sheet[4,1].Value = "Description"; sheet[4,1].Style = s1; 
				sheet[4,2].Value = "Unit"; sheet[4,2].Style = s1; 
				sheet[4,3].Value = "Category"; sheet[4,3].Style = s1; 
				sheet[4,4].Value = "Cost"; sheet[4,4].Style = s1; 
				sheet[4,5].Value = "Retail1"; sheet[4,5].Style = s1; 
				sheet[4,6].Value = "Retail2"; sheet[4,6].Style = s1; 
				sheet[4,7].Value = "Retail3"; sheet[4,7].Style = s1; 
				sheet[4,8].Value = "Retail4"; sheet[4,8].Style = s1; 
				sheet[4,9].Value = "Retail5"; sheet[4,9].Style = s1; 
				sheet[4,10].Value = "MfgSku"; sheet[4,10].Style = s1; 
				sheet[4,11].Value = "MfgID"; sheet[4,11].Style = s1; 
				sheet[4,12].Value = "RCost"; sheet[4,12].Style = s1; 
				sheet[4,13].Value = "MCost"; sheet[4,13].Style = s1; 
				sheet[4,14].Value = "ImageFileName"; sheet[4,14].Style = s1; 
				sheet[4,15].Value = "ImageFolder"; sheet[4,15].Style = s1; 
				sheet[4,16].Value = "Length Ft"; sheet[4,16].Style = s1; 
				sheet[4,17].Value = "Length In"; sheet[4,17].Style = s1; 
				sheet[4,18].Value = "Length /16"; sheet[4,18].Style = s1; 
				sheet[4,19].Value = "Width"; sheet[4,19].Style = s1; 
				sheet[4,20].Value = "Width /16"; sheet[4,20].Style = s1; 
				sheet[4,21].Value = "Thickness"; sheet[4,21].Style = s1; 
				sheet[4,22].Value = "Thickness /16"; sheet[4,22].Style = s1; 
				sheet[4,23].Value = "Height"; sheet[4,23].Style = s1; 
				sheet[4,24].Value = "Height /16"; sheet[4,24].Style = s1; 
				sheet[4,25].Value = "CuFt"; sheet[4,25].Style = s1; 
				sheet[4,26].Value = "SecondarySku"; sheet[4,26].Style = s1; 
				sheet[4,27].Value = "ComponentName"; sheet[4,27].Style = s1;

				// Sheet row of the next product; product n (counting from 0) lands on row 5 + n,
				// so three products fill rows 5, 6 and 7.
				int iCtr = 5; 

				// Filler values for columns that tblProducts does not supply, so every numeric
				// column holds 0, which meets the rule in instruction row 3.
				double myZero=0;
				string myBlank="";		
			
				string	myUserSku;
				string	myDescription;
				string	myUnit;
				string	myCategoryName;
				double	myCost;
				double	myRetail1;
				double	myRetail2;
				double	myRetail3;
				double	myRetail4;
				double	myRetail5;
				string	myMfgSku;
				string	myMfgID;
				double	myRCost;
				double	myMCost;
				double	myCuFt;

				// Fields are read by column position, not by name, so a change to the column order
				// of tblProducts shifts what lands in each sheet column. An unboxing cast on a
				// DBNull or non-double value throws InvalidCastException, which ends the export in
				// the catch block without saving.
				foreach (DataRow row in dsData.Tables["tblProducts"].Rows)
				{
					myZero = 0;
					myBlank = "";		

					// Positions used: 0 to 3 text, 4 cost, 5 to 9 retail, 11 and 12 text, 16 and
					// 17 costs, 20 cubic feet.
					myUserSku = row[0].ToString();			
					myDescription = row[1].ToString();	
					myUnit = row[2].ToString();			
					myCategoryName = row[3].ToString();	
					myCost = (double)row[4];				
					myRetail1 = (double)row[5];			
					myRetail2 = (double)row[6];			
					myRetail3 = (double)row[7];			
					myRetail4 = (double)row[8];			
					myRetail5 = (double)row[9];			
					myMfgSku = row[11].ToString();			
					myMfgID = row[12].ToString();			
					myRCost = (double)row[16];				
					myMCost = (double)row[17];				
					myCuFt = (double)row[20];
					
					// Text values pass through classMisc.testStringForCommas before they are
					// written; numeric values are written as read.
					myUserSku = classMisc.testStringForCommas(myUserSku);
					myDescription = classMisc.testStringForCommas(myDescription);
					myUnit = classMisc.testStringForCommas(myUnit);
					myCategoryName = classMisc.testStringForCommas(myCategoryName);
					myMfgSku = classMisc.testStringForCommas(myMfgSku);
					myMfgID = classMisc.testStringForCommas(myMfgID);

					// Columns 11, 14, 15, 26 and 27 get the blank string, and the dimension
					// columns 16 to 24 get zero.
					sheet[iCtr,0].Value = myUserSku;  sheet[iCtr,0].Style = s2; 
					sheet[iCtr,1].Value = myDescription; sheet[iCtr,1].Style = s2; 
					sheet[iCtr,2].Value = myUnit; sheet[iCtr,2].Style = s2; 
					sheet[iCtr,3].Value = myCategoryName; sheet[iCtr,3].Style = s2; 
					sheet[iCtr,4].Value = myCost; sheet[iCtr,4].Style = s2; 
					sheet[iCtr,5].Value = myRetail1; sheet[iCtr,5].Style = s2; 
					sheet[iCtr,6].Value = myRetail2; sheet[iCtr,6].Style = s2; 
					sheet[iCtr,7].Value = myRetail3; sheet[iCtr,7].Style = s2; 
					sheet[iCtr,8].Value = myRetail4; sheet[iCtr,8].Style = s2; 
					sheet[iCtr,9].Value = myRetail5; sheet[iCtr,9].Style = s2; 
					sheet[iCtr,10].Value = myMfgSku; sheet[iCtr,10].Style = s2; 
					sheet[iCtr,11].Value = myBlank; sheet[iCtr,11].Style = s2; 
					sheet[iCtr,12].Value = myRCost; sheet[iCtr,12].Style = s2; 
					sheet[iCtr,13].Value = myMCost; sheet[iCtr,13].Style = s2; 
					sheet[iCtr,14].Value = myBlank; sheet[iCtr,14].Style = s2; 
					sheet[iCtr,15].Value = myBlank; sheet[iCtr,15].Style = s2; 
					sheet[iCtr,16].Value = myZero; sheet[iCtr,16].Style = s2; 
					sheet[iCtr,17].Value = myZero; sheet[iCtr,17].Style = s2; 
					sheet[iCtr,18].Value = myZero; sheet[iCtr,18].Style = s2; 
					sheet[iCtr,19].Value = myZero; sheet[iCtr,19].Style = s2; 
					sheet[iCtr,20].Value = myZero; sheet[iCtr,20].Style = s2; 
					sheet[iCtr,21].Value = myZero; sheet[iCtr,21].Style = s2; 
					sheet[iCtr,22].Value = myZero; sheet[iCtr,22].Style = s2; 
					sheet[iCtr,23].Value = myZero; sheet[iCtr,23].Style = s2; 
					sheet[iCtr,24].Value = myZero; sheet[iCtr,24].Style = s2; 
					sheet[iCtr,25].Value = myCuFt; sheet[iCtr,25].Style = s2; 
					sheet[iCtr,26].Value = myBlank; sheet[iCtr,26].Style = s2; 
					sheet[iCtr,27].Value = myBlank; sheet[iCtr,27].Style = s2; 
					// Advanced once per product, so no row is skipped or overwritten.
					iCtr += 1;
				}

				// Plain concatenation with no separator added, so m_strPath_Data must already end
				// with a backslash for "Exports" to become a subfolder.
				string strPath = m_strPath_Data + "Exports\\UserSkusGP.xlsx";

				// The default path is replaced only when the flag is true and the Data folder
				// exists. If the folder is missing, the file quietly goes to the default path, and
				// the message shows which path was used.
				if (ExportToDToolsFolderYN == true)
				{
					if (Directory.Exists(m_strSrcAppPath_DTools + "\\Data") == true)
					{
						strPath = m_strSrcAppPath_DTools + "\\Data\\UserSkusGP.xlsx";
					}
				}

				// If Save throws, for example because a folder in the path is missing, control
				// goes to the catch block and the success message is not shown.
				book.Save(strPath);

				msg = "File Saved to " + strPath;
				MessageBox.Show(msg, "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				// Every failure inside the try block is reported here under the tag "Data:EUP
				// MSE", including cast errors from bad row data.
				classMisc.displayMessage(ex.Message,"Data:EUP MSE",true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				Panel1.Text = "";
			}
		}


		/// <summary>
		/// Same layout, paths and messages as ExportUserProductsToExcel, but the five retail
		/// columns come from tblProductPrices rows matched on UserSku instead of row columns 5 to
		/// 9.
		/// </summary>
		public void ExportUserProductsToExcel_NEW(StatusBarPanel Panel1, bool ExportToDToolsFolderYN)
		{
			try
			{
				if (dsData.Tables["tblProducts"].Rows.Count == 0)
				{
					msg = "There are no Products to Export.\nOperation Cancelled !";
					classMisc.displayMessage(msg, "Data:Export", false, true);
					return;
				}

				Cursor.Current = Cursors.WaitCursor;
				Panel1.Text = "Exporting !";

				DataRow[] rows;
				C1XLBook book = new C1XLBook();
				XLSheet sheet = book.Sheets[0];

				XLStyle s1 = new XLStyle(book);
				s1.Font = new Font("", 10F, FontStyle.Regular);
				s1.ForeColor = Color.Red;

				XLStyle s2 = new XLStyle(book);
				s2.Font = new Font("", 10F, FontStyle.Regular);
				s2.ForeColor = Color.Black;

				sheet[0,0].Value = "ProductUpdate"; sheet[0,0].Style = s1; 
				sheet[1,0].Value = "Zenvono Generic Layout (for LuxUpdater | QG)";	sheet[1,0].Style = s1; 
				sheet[2,0].Value = "Do NOT Modify Layout or Delete 1st 5 Rows"; sheet[2,0].Style = s1; 
				sheet[3,0].Value = "Numeric Columns require a value of 0 or greater. For x/16 Columns enter a Number between 0 to 15 (ie: 1/2in= 8/16 = 8)"; sheet[3,0].Style = s1; 
				
				sheet[4,0].Value = "UserSku";  sheet[4,0].Style = s1; 
				sheet[4,1].Value = "Description"; sheet[4,1].Style = s1; 
				sheet[4,2].Value = "Unit"; sheet[4,2].Style = s1; 
				sheet[4,3].Value = "Category"; sheet[4,3].Style = s1; 
				sheet[4,4].Value = "Cost"; sheet[4,4].Style = s1; 
				sheet[4,5].Value = "Retail1"; sheet[4,5].Style = s1; 
				sheet[4,6].Value = "Retail2"; sheet[4,6].Style = s1; 
				sheet[4,7].Value = "Retail3"; sheet[4,7].Style = s1; 
				sheet[4,8].Value = "Retail4"; sheet[4,8].Style = s1; 
				sheet[4,9].Value = "Retail5"; sheet[4,9].Style = s1; 
				sheet[4,10].Value = "MfgSku"; sheet[4,10].Style = s1; 
				sheet[4,11].Value = "MfgID"; sheet[4,11].Style = s1; 
				sheet[4,12].Value = "RCost"; sheet[4,12].Style = s1; 
				sheet[4,13].Value = "MCost"; sheet[4,13].Style = s1; 
				sheet[4,14].Value = "ImageFileName"; sheet[4,14].Style = s1; 
				sheet[4,15].Value = "ImageFolder"; sheet[4,15].Style = s1; 
				sheet[4,16].Value = "Length Ft"; sheet[4,16].Style = s1; 
				sheet[4,17].Value = "Length In"; sheet[4,17].Style = s1; 
				sheet[4,18].Value = "Length /16"; sheet[4,18].Style = s1; 
				sheet[4,19].Value = "Width"; sheet[4,19].Style = s1; 
				sheet[4,20].Value = "Width /16"; sheet[4,20].Style = s1; 
				sheet[4,21].Value = "Thickness"; sheet[4,21].Style = s1; 
				sheet[4,22].Value = "Thickness /16"; sheet[4,22].Style = s1; 
				sheet[4,23].Value = "Height"; sheet[4,23].Style = s1; 
				sheet[4,24].Value = "Height /16"; sheet[4,24].Style = s1; 
				sheet[4,25].Value = "CuFt"; sheet[4,25].Style = s1; 
				sheet[4,26].Value = "SecondarySku"; sheet[4,26].Style = s1; 
				sheet[4,27].Value = "ComponentName"; sheet[4,27].Style = s1;

				int iCtr = 5; 
			
				// Fills the price table only when it is empty, so later calls reuse it. If it is
				// still empty after populate_tblProductPrices, every product exports zero retail
				// prices.
				if (dsData.Tables["tblProductPrices"].Rows.Count == 0)
				{
					this.populate_tblProductPrices();
				}

				double	myZero;
				string	myBlank;
				string	myUserSku;
				string	myDescription;
				string	myUnit;
				string	myCategoryName;
				double	myCost;
				double	myRetail1;
				double	myRetail2;
				double	myRetail3;
				double	myRetail4;
				double	myRetail5;
				string	myMfgSku;
				string	myMfgID;
				double	myRCost;
				double	myMCost;
				double	myCuFt;
				int		key;

				foreach (DataRow row in dsData.Tables["tblProducts"].Rows)
				{
					myZero = 0;
					myBlank = "";		
					
					myUserSku = row[0].ToString();			
					myDescription = row[1].ToString();	
					myUnit = row[2].ToString();			
					myCategoryName = row[3].ToString();	
					myCost = (double)row[4];					//Cost

					// Reset for each product so prices from the previous product cannot carry
					// over; a retail slot with no price row stays 0.
					myRetail1 = 0; myRetail2 = 0; myRetail3 = 0; myRetail4 = 0; myRetail5 = 0;	//Gp Prices
					
					myMfgSku = row[11].ToString();			
					myMfgID = row[12].ToString();
				
					myRCost = (double)row[16];				
					myMCost = (double)row[17];				
					myCuFt = (double)row[20];
					
					myUserSku = classMisc.testStringForCommas(myUserSku);
					myDescription = classMisc.testStringForCommas(myDescription);
					myUnit = classMisc.testStringForCommas(myUnit);
					myCategoryName = classMisc.testStringForCommas(myCategoryName);
					myMfgSku = classMisc.testStringForCommas(myMfgSku);
					myMfgID = classMisc.testStringForCommas(myMfgID);

					// myUserSku is reassigned by classMisc.format_string, so the sheet's column 0
					// holds the formatted value used in the filter, not the raw row value.
					myUserSku = classMisc.format_string(myUserSku,1);
					// strExpr is a class field; the value goes between single quotes as a
					// DataTable.Select string literal.
					strExpr = "UserSku = '" + myUserSku + "'";
					rows = dsData.Tables["tblProductPrices"].Select(strExpr) ;
					// Column 0 of each price row is a key from 1 to 5 choosing the retail slot,
					// and column 1 is the price; any other key is ignored. If a key repeats, the
					// later row wins. For example, rows (2, 12.5) and (5, 20) give Retail2 = 12.5
					// and Retail5 = 20, with the other three at 0.
					foreach (DataRow rowPrice in rows)
					{
						// Unboxing needs column 0 to hold an Int32 and column 1 a Double;
						// otherwise InvalidCastException stops the export in the catch block.
						key = (int)rowPrice[0];
						switch ( key ) 
						{
							case 1:
								myRetail1 = (double)rowPrice[1];
								break;
							case 2:
								myRetail2 = (double)rowPrice[1];
								break;
							case 3:
								myRetail3 = (double)rowPrice[1];
								break;
							case 4:
								myRetail4 = (double)rowPrice[1];
								break;
							case 5:
								myRetail5 = (double)rowPrice[1];
								break;
							default:	
								break;
						}
					}

					sheet[iCtr,0].Value = myUserSku;  sheet[iCtr,0].Style = s2; 
					sheet[iCtr,1].Value = myDescription; sheet[iCtr,1].Style = s2; 
					sheet[iCtr,2].Value = myUnit; sheet[iCtr,2].Style = s2; 
					sheet[iCtr,3].Value = myCategoryName; sheet[iCtr,3].Style = s2; 
					sheet[iCtr,4].Value = myCost; sheet[iCtr,4].Style = s2; 
					sheet[iCtr,5].Value = myRetail1; sheet[iCtr,5].Style = s2; 
					sheet[iCtr,6].Value = myRetail2; sheet[iCtr,6].Style = s2; 
					sheet[iCtr,7].Value = myRetail3; sheet[iCtr,7].Style = s2; 
					sheet[iCtr,8].Value = myRetail4; sheet[iCtr,8].Style = s2; 
					sheet[iCtr,9].Value = myRetail5; sheet[iCtr,9].Style = s2; 
					sheet[iCtr,10].Value = myMfgSku; sheet[iCtr,10].Style = s2; 
					sheet[iCtr,11].Value = myBlank; sheet[iCtr,11].Style = s2; 
					sheet[iCtr,12].Value = myRCost; sheet[iCtr,12].Style = s2; 
					sheet[iCtr,13].Value = myMCost; sheet[iCtr,13].Style = s2; 
					sheet[iCtr,14].Value = myBlank; sheet[iCtr,14].Style = s2; 
					sheet[iCtr,15].Value = myBlank; sheet[iCtr,15].Style = s2; 
					sheet[iCtr,16].Value = myZero; sheet[iCtr,16].Style = s2; 
					sheet[iCtr,17].Value = myZero; sheet[iCtr,17].Style = s2; 
					sheet[iCtr,18].Value = myZero; sheet[iCtr,18].Style = s2; 
					sheet[iCtr,19].Value = myZero; sheet[iCtr,19].Style = s2; 
					sheet[iCtr,20].Value = myZero; sheet[iCtr,20].Style = s2; 
					sheet[iCtr,21].Value = myZero; sheet[iCtr,21].Style = s2; 
					sheet[iCtr,22].Value = myZero; sheet[iCtr,22].Style = s2; 
					sheet[iCtr,23].Value = myZero; sheet[iCtr,23].Style = s2; 
					sheet[iCtr,24].Value = myZero; sheet[iCtr,24].Style = s2; 
					sheet[iCtr,25].Value = myCuFt; sheet[iCtr,25].Style = s2; 
					sheet[iCtr,26].Value = myBlank; sheet[iCtr,26].Style = s2; 
					sheet[iCtr,27].Value = myBlank; sheet[iCtr,27].Style = s2; 
					iCtr += 1;
				}

				string strPath = m_strPath_Data + "Exports\\UserSkusGP.xlsx";

				if (ExportToDToolsFolderYN == true)
				{
					if (Directory.Exists(m_strSrcAppPath_DTools + "\\Data") == true)
					{
						strPath = m_strSrcAppPath_DTools + "\\Data\\UserSkusGP.xlsx";
					}
				}

				book.Save(strPath);

				msg = "File Saved to " + strPath;
				MessageBox.Show(msg, "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				classMisc.displayMessage(ex.Message,"Data:EUP MSE",true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				Panel1.Text = "";
			}
		}

		/// <summary>
		/// Exports tblLPakSkus rows using the same layout, with the header of column 0 set to
		/// "DTSku". There is no empty check, so with no rows the saved file holds only the five
		/// layout rows.
		/// </summary>
		public void ExportDToolProductsToExcel(StatusBarPanel Panel1)
		{
			try
			{
				// Refills the tables when either one is empty. This happens before the wait cursor
				// is set, so any delay here shows the normal cursor.
				if (dsData.Tables["tblLPakSkus"].Rows.Count == 0 || dsData.Tables["tblDToolsWoodTypes"].Rows.Count == 0)
				{
					this.PopulateDToolsData();
				}

				Cursor.Current = Cursors.WaitCursor;
				Panel1.Text = "Exporting !";
			
				C1XLBook book = new C1XLBook();
				XLSheet sheet = book.Sheets[0];

				XLStyle s1 = new XLStyle(book);
				s1.Font = new Font("", 10F, FontStyle.Regular);
				s1.ForeColor = Color.Red;

				XLStyle s2 = new XLStyle(book);
				s2.Font = new Font("", 10F, FontStyle.Regular);
				s2.ForeColor = Color.Black;

				sheet[0,0].Value = "ProductUpdate"; sheet[0,0].Style = s1; 
				sheet[1,0].Value = "Zenvono Generic Layout (for LuxUpdater | QG)";	sheet[1,0].Style = s1; 
				sheet[2,0].Value = "Do NOT Modify Layout or Delete 1st 5 Rows"; sheet[2,0].Style = s1; 
				sheet[3,0].Value = "Numeric Columns require a value of 0 or greater. For x/16 Columns enter a Number between 0 to 15 (ie: 1/2in= 8/16 = 8)"; sheet[3,0].Style = s1; 
				
				sheet[4,0].Value = "DTSku";  sheet[4,0].Style = s1; 
				sheet[4,1].Value = "Description"; sheet[4,1].Style = s1; 
				sheet[4,2].Value = "Unit"; sheet[4,2].Style = s1; 
				sheet[4,3].Value = "Category"; sheet[4,3].Style = s1; 
				sheet[4,4].Value = "Cost"; sheet[4,4].Style = s1; 
				sheet[4,5].Value = "Retail1"; sheet[4,5].Style = s1; 
				sheet[4,6].Value = "Retail2"; sheet[4,6].Style = s1; 
				sheet[4,7].Value = "Retail3"; sheet[4,7].Style = s1; 
				sheet[4,8].Value = "Retail4"; sheet[4,8].Style = s1; 
				sheet[4,9].Value = "Retail5"; sheet[4,9].Style = s1; 
				sheet[4,10].Value = "MfgSku"; sheet[4,10].Style = s1; 
				sheet[4,11].Value = "MfgID"; sheet[4,11].Style = s1; 
				sheet[4,12].Value = "RCost"; sheet[4,12].Style = s1; 
				sheet[4,13].Value = "MCost"; sheet[4,13].Style = s1; 
				sheet[4,14].Value = "ImageFileName"; sheet[4,14].Style = s1; 
				sheet[4,15].Value = "ImageFolder"; sheet[4,15].Style = s1; 
				sheet[4,16].Value = "Length Ft"; sheet[4,16].Style = s1; 
				sheet[4,17].Value = "Length In"; sheet[4,17].Style = s1; 
				sheet[4,18].Value = "Length /16"; sheet[4,18].Style = s1; 
				sheet[4,19].Value = "Width"; sheet[4,19].Style = s1; 
				sheet[4,20].Value = "Width /16"; sheet[4,20].Style = s1; 
				sheet[4,21].Value = "Thickness"; sheet[4,21].Style = s1; 
				sheet[4,22].Value = "Thickness /16"; sheet[4,22].Style = s1; 
				sheet[4,23].Value = "Height"; sheet[4,23].Style = s1; 
				sheet[4,24].Value = "Height /16"; sheet[4,24].Style = s1; 
				sheet[4,25].Value = "CuFt"; sheet[4,25].Style = s1; 
				sheet[4,26].Value = "SecondarySku"; sheet[4,26].Style = s1; 
				sheet[4,27].Value = "ComponentName"; sheet[4,27].Style = s1;

				int iCtr = 5; 

				DataRow[] rows;
				string	myBlank;		
				string	mySku;
				string	myDescription;
				string	myUnit;
				int		myType;
				string	myCategoryName;
				double	myCost;
				double	myZero;
				string	myMfgSku;
				string	myMultiSku;

				// Rows with an empty Sku are left out. The sort groups rows by Type, then
				// WoodTypeID, then Sku, all ascending; both strings are class fields.
				strExpr = "Sku <> ''";//copy out all items
				strSort = "Type Asc, WoodTypeID Asc, Sku Asc";

				rows = dsData.Tables["tblLPakSkus"].Select(strExpr, strSort) ;
				foreach (DataRow row in rows)
				{
					// Columns are read by position 0, 1, 2, 5, 11, 12 and 13; (int) on column 2
					// and (double) on column 12 throw on any other stored type.
					mySku = row[0].ToString();			
					myDescription = row[1].ToString();	
					myType = (int)row[2];			
					myMfgSku = row[5].ToString();
					myUnit = row[11].ToString();			
					myCost = (double)row[12];				
					myMultiSku = row[13].ToString();
					// Category follows Type: 2 gives "Other", anything above 2 gives "Disabled",
					// and any other value keeps "Lumber". For example, Type 1 gives Lumber and
					// Type 3 gives Disabled.
					myZero = 0;
					myCategoryName = "Lumber";
					myBlank = "";

					if (myType == 2) 
					{
						myCategoryName = "Other";
					}
					if (myType > 2) 
					{
						myCategoryName = "Disabled";
					}
		
					// Each text value passes through testStringForCommas and then
					// RemoveDoubleQuotes_BeginAndEnd, in that order.
					mySku = classMisc.testStringForCommas(mySku);
					mySku = classMisc.RemoveDoubleQuotes_BeginAndEnd(mySku);
					myDescription = classMisc.testStringForCommas(myDescription);
					myDescription = classMisc.RemoveDoubleQuotes_BeginAndEnd(myDescription);
					myMfgSku = classMisc.testStringForCommas(myMfgSku);
					myMfgSku = classMisc.RemoveDoubleQuotes_BeginAndEnd(myMfgSku);
					myMultiSku = classMisc.testStringForCommas(myMultiSku);
					myMultiSku = classMisc.RemoveDoubleQuotes_BeginAndEnd(myMultiSku);

					// A DBNull unit turns into an empty string through ToString, so it also falls
					// back to "EA".
					if (string.IsNullOrEmpty(myUnit))
					{
						myUnit = "EA";
					}
					else
					{
						myUnit = classMisc.testStringForCommas(myUnit);
						myUnit = classMisc.RemoveDoubleQuotes_BeginAndEnd(myUnit);
					}

					// In this mapping the table's cost is written under Retail1 (column 5) and the
					// Cost column gets zero. myMultiSku goes under ComponentName (column 27), and
					// every other numeric column gets zero.
					sheet[iCtr,0].Value = mySku;  sheet[iCtr,0].Style = s2; 
					sheet[iCtr,1].Value = myDescription; sheet[iCtr,1].Style = s2; 
					sheet[iCtr,2].Value = myUnit; sheet[iCtr,2].Style = s2; 
					sheet[iCtr,3].Value = myCategoryName; sheet[iCtr,3].Style = s2; 
					sheet[iCtr,4].Value = myZero; sheet[iCtr,4].Style = s2; 
					sheet[iCtr,5].Value = myCost; sheet[iCtr,5].Style = s2; 
					sheet[iCtr,6].Value = myZero; sheet[iCtr,6].Style = s2; 
					sheet[iCtr,7].Value = myZero; sheet[iCtr,7].Style = s2; 
					sheet[iCtr,8].Value = myZero; sheet[iCtr,8].Style = s2; 
					sheet[iCtr,9].Value = myZero; sheet[iCtr,9].Style = s2; 
					sheet[iCtr,10].Value = myMfgSku; sheet[iCtr,10].Style = s2; 
					sheet[iCtr,11].Value = myBlank; sheet[iCtr,11].Style = s2; 
					sheet[iCtr,12].Value = myZero; sheet[iCtr,12].Style = s2; 
					sheet[iCtr,13].Value = myZero; sheet[iCtr,13].Style = s2; 
					sheet[iCtr,14].Value = myBlank; sheet[iCtr,14].Style = s2; 
					sheet[iCtr,15].Value = myBlank; sheet[iCtr,15].Style = s2; 
					sheet[iCtr,16].Value = myZero; sheet[iCtr,16].Style = s2; 
					sheet[iCtr,17].Value = myZero; sheet[iCtr,17].Style = s2; 
					sheet[iCtr,18].Value = myZero; sheet[iCtr,18].Style = s2; 
					sheet[iCtr,19].Value = myZero; sheet[iCtr,19].Style = s2; 
					sheet[iCtr,20].Value = myZero; sheet[iCtr,20].Style = s2; 
					sheet[iCtr,21].Value = myZero; sheet[iCtr,21].Style = s2; 
					sheet[iCtr,22].Value = myZero; sheet[iCtr,22].Style = s2; 
					sheet[iCtr,23].Value = myZero; sheet[iCtr,23].Style = s2; 
					sheet[iCtr,24].Value = myZero; sheet[iCtr,24].Style = s2; 
					sheet[iCtr,25].Value = myZero; sheet[iCtr,25].Style = s2; 
					sheet[iCtr,26].Value = myBlank; sheet[iCtr,26].Style = s2; 
					sheet[iCtr,27].Value = myMultiSku; sheet[iCtr,27].Style = s2; 

					iCtr += 1;
				} 
				
				// Unlike the user exports there is no flag: the Data folder is used whenever it
				// exists, and otherwise the Exports path under m_strPath_Data.
				string strPath = "";
				if (Directory.Exists(m_strSrcAppPath_DTools + "\\Data") == true)
				{
					strPath = m_strSrcAppPath_DTools + "\\Data\\DToolSkusGP.xlsx";
				}
				else
				{
					strPath = m_strPath_Data + "Exports\\DToolSkusGP.xlsx";
				}
				book.Save(strPath);

				msg = "File Saved to " + strPath;
				MessageBox.Show(msg, "Export", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				// Reported under its own tag, "Data:EDTP MSE", to tell it apart from the user
				// export errors.
				classMisc.displayMessage(ex.Message,"Data:EDTP MSE",true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				Panel1.Text = "";
			}
		}


		/// <summary>
		/// Returns column 0 of a tblProducts row whose Description equals the formatted argument.
		/// It returns "" when nothing matches, and on an exception it shows a message and returns
		/// the value found so far.
		/// </summary>
		public string getStockSku(string strDescription)
		{
			string stockSku = "";
		
			try
			{	
				// The argument is formatted with the same format_string mode used on UserSku in
				// the price export before it goes into the filter literal.
				strDescription = classMisc.format_string(strDescription,1);
				strExpr = "Description = '" + strDescription + "'";
				foundRows = dsData.Tables["tblProducts"].Select(strExpr);
				// Each match overwrites stockSku, so with duplicate descriptions the last row
				// returned by Select wins; for two matching rows the second one's sku is returned.
				// foundRows is a class field and is replaced on every call.
				foreach ( DataRow dr in foundRows )
				{
					stockSku = dr[0].ToString();
				}
			}
			catch(Exception ex)
			{
				classMisc.displayMessage(ex.Message,"Data:Stock Sku",true, true);
			}

			return stockSku;
		}
	
	
		/// <summary>
		/// Filters tblProducts on a column named Sku and returns column 1 of the last matching row.
		/// It returns "" when nothing matches, and on an exception it shows the message tagged
		/// "Data:Product Description".
		/// </summary>
		public string getStockDescription(string strSku)
		{
			string stockDescription = "";

			try
			{	
				strSku = classMisc.format_string(strSku,1);
				strExpr = "Sku = '" + strSku + "'";
				foundRows = dsData.Tables["tblProducts"].Select(strExpr);
				foreach ( DataRow dr in foundRows )
				{
					stockDescription = dr[1].ToString();
				}
			}
			catch(Exception ex)
			{
				classMisc.displayMessage(ex.Message,"Data:Product Description",true, true);
			}
			
			return stockDescription;
		}
	
	
		/// <summary>
		/// Same lookup as getStockDescription, but returns column 2 of the last row whose Sku
		/// matches, or "" when none does. Errors are reported under "Data:Product UM".
		/// </summary>
		public string getStockUnit(string strSku)
		{
			string stockUnit = "";

			try
			{
				strSku = classMisc.format_string(strSku,1);
				strExpr = "Sku = '" + strSku + "'";
				foundRows = dsData.Tables["tblProducts"].Select(strExpr);
				foreach ( DataRow dr in foundRows )
				{
					stockUnit = dr[2].ToString();
				}
			}
			catch(Exception ex)
			{
				classMisc.displayMessage(ex.Message,"Data:Product UM",true, true);
			}
			
			return stockUnit;
		}
	}
}
