/*
 * Writes a quote's data out as files for four outside programs; each method takes a destination
 * folder and base file name, returns true on success, and returns false after showing the
 * exception message. The Mastercam export loads kit definitions into working tables of objDS,
 * totals quantities per kit path in tblCNC, and writes one INI-style list for cabinets plus one
 * per door/drawer finish. The Otto export writes a comma line per tblOtto row. The Eagle and
 * Activant exports write fixed-width text from tblExportRecords: header records built from the
 * quote's customer and the current date, then detail lines for rows not flagged disabled. Each
 * method shows the wait cursor while working, and its finally block restores the cursor and closes
 * any writer it opened, so a failure midway leaves the lines written so far in the file.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;

using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;

using System.Linq;

namespace Zenvono.QG
{
	public partial class clsExport
	{
		//*********************************************
		//Export to Mastercam  'nohup'
		//*********************************************
		private bool ExportToMastercam(string strDestinationFolder, string strFileName)
		{
			// Returns true once the cabinet and door files are written. currentProcess is bumped
			// before each stage, so an error message names the stage that failed; count numbers
			// the [PARTn] sections within a file.
			int currentProcess = 1;
			int count = 1;
			string strTxt = "";
			StreamWriter swMC1 = null;
			StreamWriter swMC2 = null;

			DataTable dtbl;
			DataRow[] mRows;
			DataRow nRow;
			clsDB_SQL objDB_SQL;

			string strCncPath, strIDsku;
			double dblDoorHt;
			double dblDoorWd;
			string strDestinationPath, strSku;

			ArrayList myFinishes;
			string strCurFinish;
			double dblCount;
			string strKIT;
			double dblQTY;

			int intQty;
			double qtyTotal, qtyCount;
			string strPrevFinish = "";

			bool blnReturn;

			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				objDB_SQL = new clsDB_SQL();

				//1. Make sure kits, kitprods and cnc dataTables exist and are empty
				if (objDS.Tables["tblKits"] == null)
				{
					// tblKits, tblKitProducts and tblCNC live on objDS between calls. An existing
					// table is cleared instead of recreated, so its columns stay and no rows carry
					// over from the previous export.
					dtbl = new DataTable("tblKits");
					dtbl.Columns.Add(new DataColumn("UID", typeof(System.Int32)));
					dtbl.Columns.Add(new DataColumn("Name", typeof(string)));
					dtbl.Columns.Add(new DataColumn("IdentifyingSku", typeof(string)));
					dtbl.Columns.Add(new DataColumn("KitType", typeof(string)));
					dtbl.Columns.Add(new DataColumn("StyleID", typeof(System.Int32)));
					dtbl.Columns.Add(new DataColumn("FinishID", typeof(System.Int32)));
					dtbl.Columns.Add(new DataColumn("KitCnCPath", typeof(string)));
					objDS.Tables.Add(dtbl);
				}
				else
				{
					objDS.Tables["tblKits"].Clear();
				}

				if (objDS.Tables["tblKitProducts"] == null)
				{
					dtbl = new DataTable("tblKitProducts");
					dtbl.Columns.Add(new DataColumn("KitID", typeof(System.Int32)));
					dtbl.Columns.Add(new DataColumn("CategoryKitID", typeof(System.Int32)));
					dtbl.Columns.Add(new DataColumn("KitYN", typeof(bool)));
					dtbl.Columns.Add(new DataColumn("Sku", typeof(string)));
					dtbl.Columns.Add(new DataColumn("Qty", typeof(double)));
					dtbl.Columns.Add(new DataColumn("AppRate", typeof(double)));
					objDS.Tables.Add(dtbl);
				}
				else
				{
					objDS.Tables["tblKitProducts"].Clear();
				}

				if (objDS.Tables["tblCNC"] == null)
				{
					// Columns of tblCNC are read by position below (0 sku, 1 path, 2 quantity, 3
					// height, 4 width), so any new column must go after these.
					dtbl = new DataTable("tblCNC");
					dtbl.Columns.Add(new DataColumn("KitSku", typeof(string)));
					dtbl.Columns.Add(new DataColumn("KitCncPath", typeof(string)));
					dtbl.Columns.Add(new DataColumn("Qty", typeof(double)));		//actually, drawer box qty
					dtbl.Columns.Add(new DataColumn("Ht", typeof(double)));			//door height --> rec Ht
					dtbl.Columns.Add(new DataColumn("Width", typeof(double)));		//door width --> rec Wd
					objDS.Tables.Add(dtbl);
				}
				else
				{
					objDS.Tables["tblCNC"].Clear();
				}

				//populate tblKits and tblKitProds
				currentProcess++;
				m_strSQL = "SELECT * FROM tblKits";
				// A failed load only shows a message and the export goes on; with no kit rows, no
				// CNC paths are found.
				if (!objDB_SQL.PopulateTable(m_strSQL, "tblKits", objDS))
				{
					strMsg = "Error on Process #" + currentProcess;
					objMisc.displayMessage(strMsg, "C_Export:Export MC", true, true);
				}

				currentProcess++;
				m_strSQL = "SELECT * FROM tblKitProducts";
				if (!objDB_SQL.PopulateTable(m_strSQL, "tblKitProducts", objDS))
				{
					strMsg = "Error on Process #" + currentProcess;
					objMisc.displayMessage(strMsg, "C_Export:Export MC", true, true);
				}

				currentProcess++;
				strExpr = "KitType = 'Cabinet'";
				strSort = "CPhase ASC";
				// Cabinet kits are read sorted by CPhase; when there are none, no _Cabinets.ini
				// file is created at all.
				foundRows = objQuote.dsQuote.Tables["tblQuoteKits"].Select(strExpr, strSort);
				if (foundRows.Length > 0)
				{
					swMC1 = new StreamWriter(strDestinationFolder + @"\" + strFileName + "_Cabinets.ini", false);

					foreach (DataRow myRow in foundRows)
					{
						strCncPath = "";
						strIDsku = myRow[0].ToString();
						// These are unboxing casts, so column 4 must hold an Int32; any other
						// stored type throws InvalidCastException, which the catch reports with
						// the current process number.
						intQty = (int)myRow[4];

						//convert special characters to XML (case matters for MC program!)
						strIDsku = objMisc.format_string(strIDsku, 1);

						strExpr = "IdentifyingSku = '" + strIDsku + "'";
						mRows = objDS.Tables["tblKits"].Select(strExpr);
						// When several kit rows share the sku, the last one's KitCnCPath wins;
						// with none, the path stays empty and this quote row is skipped.
						foreach (DataRow myRow2 in mRows)
						{
							strCncPath = myRow2[6].ToString();
						}

						//add to load list
						if (!String.IsNullOrEmpty(strCncPath))
						{
							strExpr = "KitSku = '" + strIDsku + "'";
							mRows = objDS.Tables["tblCNC"].Select(strExpr);
							// The first row for a cabinet sku takes its quoted quantity. Each
							// later row with that sku adds its quoted quantity to it.
							if (mRows.Length == 0)
							{
								nRow = objDS.Tables["tblCNC"].NewRow();
								nRow[0] = strIDsku;
								nRow[1] = strCncPath;
								nRow[2] = intQty;
								// Height and width stay 0 for cabinets, since cabinet rows are
								// merged by sku alone.
								nRow[3] = 0;
								nRow[4] = 0;
								objDS.Tables["tblCNC"].Rows.Add(nRow);
							}
							else
							{
								foreach (DataRow row in mRows)
								{
									dblCount = (double)row[2];
									dblCount = dblCount + intQty;
									row[2] = dblCount;
								}
							}
						}
					}

					// Writes one three-line section per tblCNC row in insertion order; a sku
					// quoted twice with qty 2 and 3 gives [PART1], PARTNAME=<kit path>,
					// QUANTITY=5.
					foreach (DataRow myRow in objDS.Tables["tblCNC"].Rows)
					{
						myRow[0].ToString();
						strKIT = myRow[1].ToString();
						dblQTY = (double)myRow[2];

						strTxt = "[PART" + count + "]";
						swMC1.WriteLine(strTxt);

						strTxt = "PARTNAME=" + strKIT;
						swMC1.WriteLine(strTxt);

						strTxt = "QUANTITY=" + dblQTY;
						swMC1.WriteLine(strTxt);

						count++;
					}
					if (swMC1 != null)
					{
						swMC1.Close();
						swMC1.Dispose();
					}
				}

				//Do Doors next
				currentProcess++;
				strPrevFinish = "";
				// A finish is skipped only when it equals the one just before it, so an order like
				// A, B, A lists A twice and rewrites its file with the same rows; empty finishes
				// are never listed, so their rows go into no door file.
				myFinishes = new ArrayList();
				strExpr = "KitType = 'Door' OR KitType = 'Drawer'";
				foundRows = objQuote.dsQuote.Tables["tblQuoteKits"].Select(strExpr);
				foreach (DataRow myRow in foundRows)
				{
					strCurFinish = myRow[5].ToString();
					if (!String.IsNullOrEmpty(strCurFinish) && strCurFinish != strPrevFinish)
					{
						myFinishes.Add(strCurFinish);
						strPrevFinish = strCurFinish;
					}
				}

				//foreach unique finish
				currentProcess++;
				foreach (string strFirst in myFinishes)
				{
					strExpr = "(KitType = 'Door' OR KitType = 'Drawer') AND Finish = '" + strFirst + "'";
					strSort = "CPhase ASC";
					foundRows = objQuote.dsQuote.Tables["tblQuoteKits"].Select(strExpr, strSort);
					if (foundRows.Length > 0)
					{
						count = 1;
						objDS.Tables["tblCNC"].Rows.Clear();
						swMC2 = new StreamWriter(strDestinationFolder + @"\" + strFileName + "_Doors_" + strFirst + ".ini", false);
						foreach (DataRow myRow in foundRows)
						{
							//define 'row'
							strDestinationPath = "";
							strSku = myRow[0].ToString();
							intQty = (int)myRow[4];
							// Columns 6 and 7 must hold Double values; they pick the .mcam file
							// and split the quantities.
							dblDoorHt = (double)myRow[6];
							dblDoorWd = (double)myRow[7];

							//convert special characters to XML (case matters for MC program!)
							strSku = objMisc.format_string(strSku, 1);

							strExpr = "IdentifyingSku = '" + strSku + "'";
							mRows = objDS.Tables["tblKits"].Select(strExpr);
							foreach (DataRow kitsRow in mRows)
							{
								strDestinationPath = kitsRow[6].ToString();
							}

							//build destination path (in case there is trailing backslash or not, if statement accounts for both)
							string strTest;
							// Width comes first in the file name: width 15 and height 30 under a
							// kit folder give folder\15X30.mcam, with or without a trailing
							// backslash on the folder. When no kit matched, the path is
							// "\15X30.mcam", which is not empty, so the row is still added.
							if (strDestinationPath.EndsWith(@"\"))
							{
								strTest = strDestinationPath;
								strDestinationPath = strTest + dblDoorWd.ToString() + "X" + dblDoorHt.ToString() + ".mcam";
							}
							else
							{
								strTest = strDestinationPath;
								strDestinationPath = strTest + @"\" + dblDoorWd.ToString() + "X" + dblDoorHt.ToString() + ".mcam";
							}

							//add to load list
							if (!String.IsNullOrEmpty(strDestinationPath))
							{
								// Rows merge only when sku, height and width all match, giving a
								// filter such as KitSku = 'D1' AND Ht = 30 AND Width = 15. Two D1
								// rows at 15x30 with qty 2 and 3 become one row of 5, while a
								// 15x24 D1 gets its own row.
								strExpr = "KitSku = '" + strSku + "' AND Ht = " + dblDoorHt + " AND Width = " + dblDoorWd;
								mRows = objDS.Tables["tblCNC"].Select(strExpr);
								if (mRows.Length == 0)
								{
									nRow = objDS.Tables["tblCNC"].NewRow();
									nRow[0] = strSku;
									nRow[1] = strDestinationPath;
									nRow[2] = intQty;
									nRow[3] = dblDoorHt;
									nRow[4] = dblDoorWd;
									objDS.Tables["tblCNC"].Rows.Add(nRow);
								}
								else
								{
									// Only the first match is updated; since rows are inserted
									// only when none match, there is at most one row per sku and
									// size.
									qtyCount = (double)mRows[0][2];
									mRows[0][2] = qtyCount + intQty;
								}
							}
						}
						//write to file
						foreach (DataRow myRow in objDS.Tables["tblCNC"].Rows)
						{
							myRow[0].ToString();
							strKIT = myRow[1].ToString();
							qtyTotal = (double)myRow[2];

							strTxt = "[PART" + count + "]";
							swMC2.WriteLine(strTxt);

							strTxt = "PARTNAME=" + strKIT;
							swMC2.WriteLine(strTxt);

							strTxt = "QUANTITY=" + qtyTotal;
							swMC2.WriteLine(strTxt);

							count++;
						}
						if (swMC2 != null)
						{
							swMC2.Close();
							swMC2.Dispose();
						}
					}
				}

				strMsg = "Export Files Saved to " + strDestinationFolder;
				// On success the folder is logged to the quote log instead of being shown.
				objQuote.addQuoteLogEntry(strMsg, "C_Export:MC", false);

				blnReturn = true;
			}
			catch (Exception ex)
			{
				strMsg = ex.Message + "\nError on process " + currentProcess;
				objMisc.displayMessage(strMsg, "C_Export:Export MC", true, true);
				blnReturn = false;
			}
			finally
			{
				// Restores the cursor and releases any writer still held, which covers a failure
				// while a file is open.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				if (swMC1 != null)
				{
					swMC1.Close();
					swMC1.Dispose();
				}

				if (swMC2 != null)
				{
					swMC2.Close();
					swMC2.Dispose();
				}
			}
			return blnReturn;
		}

		//*********************************************
		//Export to Otto Cut List
		//*********************************************
		private bool ExportToOtto(string strDestinationFolder, string strFileName)
		{
			long lngCounter = 0;
			string strLine = "";
			StreamWriter swOtto = null;
			string dId, dDesc, dMfg, dFinish;
			double dQty, dHt;
			int dCabQty, dKitQty;
			bool blnReturn;

			try
			{
				//test to see if there are CS Metal components in quote
				if (objQuote.dsQuote.Tables["tblOtto"] == null || objQuote.dsQuote.Tables["tblOtto"].Rows.Count == 0)
				{
					strMsg = "There are no CS Metal records to Export !";
					objMisc.displayMessage(strMsg, "C_Export:Export Otto", false,true);
					blnReturn = false;
				}
				else
				{
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

					//*** TEMP CODE: to identify records not in Changes Kit List **
					validateOttoSkus();

					swOtto = new StreamWriter(strDestinationFolder + @"\" + strFileName + ".otto", false);
					foreach (DataRow myRow in objQuote.dsQuote.Tables["tblOtto"].Rows)
					{
						//CSM, 729-6, 14x6x72-22.8, 14GA, 14x6x0.076, 22.8 ft., 3, 36, 42 in., 1154 in., 16 in., 32 in., SM Straight Angle
						dId = myRow[0].ToString();
						dDesc = myRow[1].ToString();
						dMfg = myRow[2].ToString();
						dFinish = myRow[3].ToString();
						// Columns 7 and 11 must hold Double values and columns 8 and 9 Int32
						// values for these unboxing casts.
						dQty = (double)myRow[7];
						dCabQty = (int)myRow[8];
						dKitQty = (int)myRow[9];
						dHt = (double)myRow[11];

						// Fields go out as id, description, mfg, finish, height, quantity, cabinet
						// qty, kit qty. "#0" rounds to a whole number, so a height of 22.8 is
						// written as 23.
						string oFormat = "{0},{1},{2},{3},{4:#0},{5:#0},{6:#0},{7:#0}";
						strLine = String.Format(oFormat, dId, dDesc, dMfg, dFinish, dHt, dQty, dCabQty, dKitQty);

						swOtto.WriteLine(strLine);

						lngCounter++;
					}

					strMsg = "Total Quote records = ";
					// The total counts tblExportRecords, not tblOtto, while lngCounter counts the
					// lines written.
					strMsg = strMsg + tblExportRecords.Rows.Count;
					strMsg = strMsg + ", Records written to file = " + lngCounter;
					strMsg = strMsg + ", Export file saved to " + strDestinationFolder + @"\" + strFileName + ".otto";
					objQuote.addQuoteLogEntry(strMsg, "C_Export:Export Otto", false);

					blnReturn = true;
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Export:Export Otto", true, true);
				blnReturn = false;
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				if (swOtto != null)
				{
					swOtto.Close();
					swOtto.Dispose();
				}
			}
			return blnReturn;
		}

		//*********************************************
		//Export to Eagle Legacy
		//*********************************************
		private bool ExportToEagleLegacy(string strDestinationFolder, string strFileName)
		{
			long lngCounter = 0;
			string strLine = "";
			StreamWriter swEagle = null;
			string strMonth, strDay, strYear;
			string strH1, strH2, strH3, strH4, strH5, strH6, strH7, strH8, strH9;
			bool blnCommentEntry;
			string cF;
			bool cH;
			bool blnReturn;

			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// array1D is a shared list; it is emptied here before the export, and TrimToSize
				// then drops its spare capacity.
				array1D.Clear();	//make sure we always start with a clean slate
				array1D.TrimToSize();

				swEagle = new StreamWriter(strDestinationFolder + @"\" + strFileName + ".txt", false);

				//******* create header first ********
				strMonth = "00";
				int curMonth = System.DateTime.Now.Month;
				// Month and day are zero-padded to two digits, so month 3 gives "03" and day 5
				// gives "05", and strH1 is always MMDDYYYY.
				if (curMonth < 10)
				{
					strMonth = "0" + curMonth;
				}
				else
				{
					strMonth = curMonth.ToString();
				}
				strDay = "00";
				int curDay = System.DateTime.Now.Day;
				if (curDay < 10)
				{
					strDay = "0" + curDay;
				}
				else
				{
					strDay = curDay.ToString();
				}
				strYear = System.DateTime.Now.Year.ToString();
				strH1 = strMonth + strDay + strYear;		//Date (MMDDYYYY)
				strH2 = "";				//Number
				strH3 = objQuote.QuoteSoldToCustomerID;			//Customer ID
				// An empty customer ID becomes six zeros; any other ID goes through
				// testStringLength with 6.
				if (strH3.Length == 0)
				{
					strH3 = "000000";
				}
				else
				{
					strH3 = objMisc.testStringLength(strH3, 6);
				}
				strH4 = "";				//Salesman ID
				strH5 = objMisc.testStringLength(objQuote.QuotePO, 12);				//P.O. Number
				strH6 = "000000000+";	//Freight In
				strH7 = "";				//Other Income
				strH8 = "000000000+";	//Invoice Amout
				strH9 = "";				//Filler
				// Negative alignment left-justifies and pads with spaces but never cuts. The
				// widths 1+8+7+6+26+12+10+3+10+398 make a 481-character header only while each
				// value fits its field.
				strLine = string.Format("H{0,-8}{1,-7}{2,-6}{3,-26}{4,-12}{5,-10}{6,-3}{7,-10}{8,-398}", strH1, strH2, strH3, strH4, strH5, strH6, strH7, strH8, strH9);
				swEagle.WriteLine(strLine);

				//******* done with Header ********

				//******* create detail records ********
				foreach (DataRow myRow in tblExportRecords.Rows)
				{
					// Column 25 holds the disabled flag as text for Convert.ToBoolean; a value
					// other than "True" or "False" text throws and ends the whole export.
					cH = System.Convert.ToBoolean(myRow[25].ToString());	//IsDisabled - false = don't ignore kit
					if (!cH)
					{
						string cI = myRow[1].ToString();		//Product SELECT kit sku
						string cJ = myRow[2].ToString();		//Description
						double cRC = (double)myRow[6];
						cF = myRow[7].ToString();		//UM
						double cQuoteQty = (double)myRow[61];
						blnCommentEntry = System.Convert.ToBoolean(myRow[22].ToString());	//IsComment - true is a comment

						cI = objMisc.testStringLength(cI, 14);
						cJ = objMisc.testStringLength(cJ, 32);
						cF = objMisc.testStringLength(cF, 2);

						if (blnCommentEntry)
						{
							// A comment row carries only the description: "D" plus 15, 32 and 49
							// padded characters, 97 in all, the same width as a detail line.
							strLine = string.Format("D{0,-15}{1,-32}{2,-49}", strH9, cJ, strH9);
						}
						else
						{
							// Quantity, rate and total are scaled by 1000 and written as
							// eight-digit zero-padded whole numbers. For example, qty 2.5 and rate
							// 12.34 give a total of 30.85, written as 00002500, 00012340 and
							// 00030850.
							double cTotal = cRC * cQuoteQty;
							double cQtyOut = cQuoteQty * 1000d;
							double cRateOut = cRC * 1000d;
							double cTotalOut = cTotal * 1000d;
							strLine = string.Format("D{0,-14}{1,-1}{2,-32}{3,-15}{4,-2}{5,0:00000000}{6,0:00000000}{7,0:00000000}{8,-8}", cI, strH9, cJ, strH9, cF, cQtyOut, cRateOut, cTotalOut, strH9);
						}
						swEagle.WriteLine(strLine);

						// Only written rows are counted, and the log sets this count beside the
						// table total.
						lngCounter++;
					}
				}

				//******** done with Details ********
				strMsg = "Total Quote records = ";
				strMsg = strMsg + tblExportRecords.Rows.Count;
				strMsg = strMsg + ", Records written to file = " + lngCounter;
				strMsg = strMsg + ", Export file saved to " + strDestinationFolder + @"\" + strFileName + ".txt";
				objQuote.addQuoteLogEntry(strMsg, "C_Export:Export Eagle Legacy", false);

				blnReturn = true;
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Export:Export Eagle Legacy", true, true);
				blnReturn = false;
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				if (swEagle != null)
				{
					swEagle.Close();
					swEagle.Dispose();
				}
			}
			return blnReturn;
		}

		//*********************************************
		//Export to Activant NDB
		//*********************************************
		private bool ExportToActivant(string strDestinationFolder, string strFileName, string strDestinationApp)
		{
			// Writes header records 1 and 2, then detail records to a file whose extension and
			// letter case depend on strDestinationApp. Falcon apps get a day-number order field
			// and a 20-wide sku field, and FALCON40 also uses a narrower comment layout.
			long lngCounter = 0;
			string strLine = "";
			string strExtension = ".BM6";
			StreamWriter swActivant = null;
			string cB, cC, cF, cG, cI, cJ;
			string cL;
			string strCMonth, strCDay;
			string strCH1, strCH2, strCH3, strCH4;
			string cBCID, cCompany, cAdd1, cCity, cStateZip;
			string cCustomerNum;
			DateTime curDate;
			TimeSpan curSpan;
			int intDayBase, intOrderDay;
			int iCount;
			bool blnReturn;
			string eTerritory;
			double dblAppRate, dblQuoteQty;
			bool blnIsComment;
			int intCalcType;
			double dblQuoteDimFt;
			string strNote;
			int iPos;
			clsLog objLog;
			bool blnDisabledYN;

			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				//setup file name and extension
				if (strDestinationApp.ToUpper() == "V2") { strExtension = ".BMW"; }
				if (strDestinationApp.ToUpper() == "ECS2") { strExtension = ".BMS"; }
				if (strDestinationApp.ToUpper() == "BMC") { strExtension = ".BMC"; }
				// The extension checks ignore case: V2 gives .BMW, ECS2 .BMS, BMC .BMC, and
				// anything else keeps .BM6. "DIMENSIONS US" writes the whole name in lower case;
				// every other app writes it in upper case.
				if (strDestinationApp.ToUpper() == "DIMENSIONS US")
				{
					swActivant = new StreamWriter(strDestinationFolder + @"\" + strFileName.ToLower() + strExtension.ToLower(), false);
				}
				else
				{
					swActivant = new StreamWriter(strDestinationFolder + @"\" + strFileName.ToUpper() + strExtension.ToUpper(), false);
				}

				//******* create header row ********
				cBCID = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 10);
				cCompany = objMisc.testStringLength(objQuote.QuoteShipToCompanyName, 30);
				cAdd1 = objMisc.testStringLength(objQuote.QuoteShipToAddress, 30);
				cCity = objMisc.testStringLength(objQuote.QuoteShipToCity, 30);
				string qState;
				qState = objQuote.QuoteShipToState;
				// A state of "NA" in any case is dropped, leaving a leading space before the zip,
				// for example " 12345".
				if (qState.ToUpper() == "NA")
				{
					qState = "";
				}
				cStateZip = qState + " " + objQuote.QuoteShipToZip;
				cStateZip = objMisc.testStringLength(cStateZip, 30);
				cCustomerNum = "";		//cAddnl1 (Activant Customer number)
				// Record 1 is "1" followed by six left-padded fields, 141 characters when each
				// value fits.
				strLine = string.Format("1{0, -10}{1, -10}{2, -30}{3, -30}{4, -30}{5, -30}", cBCID, cCustomerNum, cCompany, cAdd1, cCity, cStateZip);
				swActivant.WriteLine(strLine);

				strCMonth = "00";
				int cMonth = System.DateTime.Now.Month;
				if (cMonth < 10)
				{
					strCMonth = "0" + cMonth;
				}
				else
				{
					strCMonth = cMonth.ToString();
				}
				strCDay = "00";
				int cDay = System.DateTime.Now.Day;
				if (cDay < 10)
				{
					strCDay = "0" + cDay;
				}
				else
				{
					strCDay = cDay.ToString();
				}
				// strCH1 is MMDD plus the unpadded year, built the same way as the Eagle header
				// date.
				strCH1 = strCMonth + strCDay + System.DateTime.Now.Year;		//Order date
				strCH2 = objQuote.Quote_ID;				//Order number
				strCH3 = objQuote.Quote_Name;			//Add'l Info 1
				strCH4 = "";							//optional PO number to paste in
				//FALCON EXCEPTION: needs a day-based order date
				if (strDestinationApp.ToUpper() == "FALCON707" || strDestinationApp.ToUpper() == "FALCON40")
				{
					strCH4 = "";
					// The order day counts from 431 as days since 1 January plus one, so 1 January
					// gives 432 and 1 February gives 463; it is written as five zero-padded
					// digits.
					intDayBase = 431;
					curDate = new DateTime(System.DateTime.Today.Year, 1, 1);
					curSpan = System.DateTime.Today.Subtract(curDate);
					iCount = curSpan.Days;
					intOrderDay = intDayBase + iCount + 1;
					// Both forms of record 2 are 141 characters; the Falcon form spends 5 of the
					// 92 filler characters on the day number.
					strLine = string.Format("2{0, -8}{1, -10}{2, -30}{3:00000}{4, -87}", strCH1, strCH2, strCH3, intOrderDay, strCH4);
				}
				else
				{
					strCH4 = "";
					strLine = string.Format("2{0, -8}{1, -10}{2, -30}{3, -92}", strCH1, strCH2, strCH3, strCH4);
				}
				swActivant.WriteLine(strLine);

				//******* done with Header row ********

				//******* create detail records ********
				foreach (DataRow myRow in tblExportRecords.Rows)
				{
					// The flag is parsed as in the Eagle export, and disabled rows write nothing.
					blnDisabledYN = System.Convert.ToBoolean(myRow[25].ToString());		//IsDisabled - true means don't Export
					if (!blnDisabledYN)
					{
						cB = myRow[1].ToString();		//Fabcode = kit sku
						cC = myRow[2].ToString();		//Description
						dblQuoteDimFt = (double)myRow[3];
						dblAppRate = (double)myRow[6];		//AppRate
						cF = myRow[7].ToString();		//UM
						dblQuoteQty = (double)myRow[61];
						eTerritory = myRow[10].ToString();
						cI = myRow[21].ToString();		//Location
						blnIsComment = System.Convert.ToBoolean(myRow[22].ToString());	//IsComment, true = is a comment
						strNote = myRow[24].ToString();

						// This check is case-sensitive, unlike the extension choice, so only an
						// exact "ECS2" zeroes dimension and rate.
						if (strDestinationApp == "ECS2")
						{
							dblQuoteDimFt = 0d;
							dblAppRate = 0d;
						}

						cG = "";			//Price Level
						cJ = "";
						strCH4 = "";

						if (strDestinationApp.ToUpper() == "FALCON707")
						{
							// FALCON707 keeps 20 characters of sku and others keep 16, so
							// FALCON40's 16 characters are written into the 20-wide Falcon field
							// below.
							cB = objMisc.testStringLength(cB, 20);
						}
						else
						{
							cB = objMisc.testStringLength(cB, 16);
						}
						cC = objMisc.testStringLength(cC, 40);
						eTerritory = objMisc.testStringLength(eTerritory, 6);
						cI = objMisc.testStringLength(cI, 8);
						cF = objMisc.testStringLength(cF, 4);

						if (blnIsComment)
						{
							//***OB comment - comments don't need dimension calcs ***
							if (strDestinationApp.ToUpper() == "FALCON40")
							{
								strLine = string.Format("3*{0, 37}{1, -30}{2, 72}", strCH4, cC, strCH4);
							}
							else
							{
								strLine = string.Format("3*{0, 27}{1, -40}{2, 72}", strCH4, cC, strCH4);
							}
							swActivant.WriteLine(strLine);

							//*** done with OB Comment ***
						}
						else
						{
							// The calc type picks the dimension column: 3 reads column 58, 2 reads
							// column 57, and 1 or any other value keeps column 3. ECS2 still
							// forces the dimension to zero afterwards.
							intCalcType = (int)myRow[59];
							switch (intCalcType)
							{
								case 3:
									dblQuoteDimFt = (double)myRow[58];
									break;
								case 2:
									dblQuoteDimFt = (double)myRow[57];
									break;
								case 1:
								default:
									dblQuoteDimFt = (double)myRow[3];
									break;
							}
							if (strDestinationApp == "ECS2")
							{
								dblQuoteDimFt = 0d;
							}
							if (strDestinationApp.ToUpper() == "FALCON707" || strDestinationApp.ToUpper() == "FALCON40")
							{
								// Quantity is rounded into five digits, and rate and dimension
								// each take ten characters with two decimals, so qty 12 and rate
								// 12.5 give 00012 and 0000012.50. The empty price level, extra
								// field and PO still fill 10, 16 and 14 spaces, so a line is 141
								// characters, or 145 with the Falcon sku field.
								strLine = string.Format("3 {0, -20}{1, -6}{2:00000}{3, -40}{4, -4}{5:0000000.00}{6:0000000.00}{7, 10}{8, -8}{9, -16}{10, -14}",
										cB, eTerritory, dblQuoteQty, cC, cF, dblAppRate, dblQuoteDimFt, cG, cI, cJ, strCH4);
							}
							else
							{
								strLine = string.Format("3 {0, -16}{1, -6}{2:00000}{3, -40}{4, -4}{5:0000000.00}{6:0000000.00}{7, 10}{8, -8}{9, -16}{10, -14}",
										cB, eTerritory, dblQuoteQty, cC, cF, dblAppRate, dblQuoteDimFt, cG, cI, cJ, strCH4);
							}
							swActivant.WriteLine(strLine);

							//add note line(s)
							if (strNote.Length > 0)
							{
								if (strNote.Length <= 140)
								{
									strLine = string.Format("4{0, -140}", strNote);		// = Note
									swActivant.WriteLine(strLine);
								}
								else
								{
									// A long note is cut into 140-character pieces. iPos walks the
									// text, and at each multiple of 140 the piece ending there is
									// written. Once 140 or fewer characters remain, they go out as
									// the last line and iPos jumps to the end. A 300-character
									// note gives lines of 140, 140 and 20; one of exactly 280
									// gives two full lines.
									iPos = 0;
									iCount = 1;
									cL = "";
									do
									{
										if (iPos == (140 * iCount))
										{
											cL = "";
											if (iCount == 1)
											{
												cL = strNote.Substring(0, 140);
											}
											else
											{
												cL = strNote.Substring((140 * (iCount - 1)), 140);
											}
											strLine = string.Format("4{0, -140}", cL);		// = Note 
											swActivant.WriteLine(strLine);
											if (iPos + 1 > (140 * iCount) && strNote.Length - (140 * iCount) <= 140)
											{
												cL = strNote.Substring((140 * iCount), (strNote.Length - (140 * iCount)));
												strLine = string.Format("4{0, -140}", cL);		// = Note 
												swActivant.WriteLine(strLine);

												//stop do loop
												iPos = strNote.Length;
											}
											iCount++;
										}
										iPos++;
									} while (iPos < strNote.Length);
								}
							}
						}
					}
					// This count sits outside the disabled check, so it counts every row in the
					// table, whether written or not.
					lngCounter++;
				}

				//******** done with 4-5 Details ********
				strMsg = "Total Quote records = ";
				strMsg = strMsg + tblExportRecords.Rows.Count;
				strMsg = strMsg + ", Records written to file = " + lngCounter;
				strMsg += "(Note: Disabled Records do not get Exported !)";
				strMsg = strMsg + ", Export file saved to " + strDestinationFolder + @"\" + strFileName + strExtension;
				// Unlike the other exports, this summary goes to clsLog instead of the quote log.
				objLog = new clsLog();
				objLog.writeMessageToFile(strMsg, "C_Export:Export Activant", true);
				blnReturn = true;
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message, "C_Export:Export Activant", true, true);
				blnReturn = false;
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				if (swActivant != null)
				{
					swActivant.Close();
					swActivant.Dispose();
				}
			}
			return blnReturn;
		}
	}
}
