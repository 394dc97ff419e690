/*
 * Turns the rows of tblExportRecords, along with quote-level fields read from clsQuote, into
 * import files for several outside programs. These are a pipe-separated DTools update, a
 * pipe-separated DMSI order file with kit headers, a tilde-separated Falcon file, fixed-width
 * Profit Estimator and OGC files, and comma-based Profit Master or Yard Master lines. Each export
 * method opens its own StreamWriter, overwriting any file of that name, and walks the rows. On any
 * exception it shows the message through objMisc.displayMessage and returns false, and it closes
 * the writer in a finally block. The export table is created empty in the constructor and only
 * read here, so it must be filled before any export runs. CheckIfOSE separately tests whether the
 * quote's order rows meet a project and vendor rule.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Data;

namespace Zenvono.QG
{
	/// <summary>
	/// Writes the records of a quote to the import files of other applications.
	/// </summary>
	public partial class clsExport
	{
		private const string MSG_TITLE			= "C_Export";
		/// <summary>
		/// Written as the first line of update.txt by ExportToDTools, after the "VERSION|" prefix.
		/// </summary>
		private const string DTOOLS_VERSION		= "11.50.30";

		private bool              displayFrmExportYN;
		private string            appPath;
		private	string            subFolderExport;
		private string            m_strPath_Data;
		private string            strMsg;
		/// <summary>
		/// Scratch filter and sort expressions for DataTable.Select, shared by several methods and
		/// overwritten by each query.
		/// </summary>
		private string            strExpr;
		private string            strSort;
		private string            m_strSQL;
		//
		private	ArrayList         array1D;
		/// <summary>
		/// Shared result of the latest Select. In ExportToDMSI it is reassigned inside a foreach
		/// over it, but the loop keeps enumerating the array it started with, so the visited rows
		/// do not change.
		/// </summary>
		private	DataRow[]         foundRows;

		private DataTable         tblOrgQuote;
		/// <summary>
		/// Source rows for every export; columns are read both through the ExportTable enum and
		/// through raw indexes 3, 57, 58 and 59, so the column order must match both.
		/// </summary>
		private DataTable         tblExportRecords;
		private	StatusBarPanel    panel1; // used to display messages
		//
		private clsData           objData;
		private clsQuote          objQuote;
		private DataSet           objDS;
		private	Misc              objMisc;

		/// <summary>
		/// Create instance of clsExport
		/// </summary>
		/// <param name="objQuote">Quote to export</param>
		/// <param name="objData">Access to the pricing data</param>
		/// <param name="panel1">Status bar panel used to display messages</param>
		public clsExport(clsQuote objQuote, clsData objData, StatusBarPanel panel1)
		{
            //
            objMisc					= new Misc();
			this.panel1             = panel1; // used to display messages
            //
            array1D					= new ArrayList();
            // Created with no rows or columns; the export methods never add to it.
            tblExportRecords		= new DataTable();
			this.objQuote           = objQuote;
			this.objData            = objData;
            //
            objDS                   = new DataSet();
            //
            appPath					= Application.StartupPath;
			//
			SetPaths();
		}

		#region Check Quote if OSE

		/// <summary>
		/// Returns true only when every non-comment order row belongs to the ZENVONOTAKEOFF project
		/// and every enabled row names the vendor MVP, compared without regard to case. Returns
		/// false if any row breaks either rule, or if anything throws.
		/// </summary>
		private bool CheckIfOSE()
		{
			try
			{
				strExpr					= "CommentRecordYN = False AND ProjectName <> 'ZENVONOTAKEOFF'";
				foundRows				= objQuote.dsQuote.Tables["tblOrder"].Select(strExpr);
				if (foundRows.Length  > 0)
				{
					return false;
				}
				string vendorName;
				bool recordIsDisabled;
				foreach (DataRow dr in objQuote.dsQuote.Tables["tblOrder"].Rows )
				{
					vendorName			= dr[(int)fldOrder.SupplierName].ToString();
					// The flag is parsed from its string form, so an empty cell makes
					// Convert.ToBoolean throw; the catch then returns false.
					recordIsDisabled	= Convert.ToBoolean(dr[(int)fldOrder.DisabledYN].ToString());
					// ToUpper makes the vendor test ignore case, so "mvp" or "Mvp" pass as well.
					if ((recordIsDisabled == false) && (vendorName.ToUpper() != "MVP"))
					{
						return false;
					}
				}
				return true;
			}
			catch (Exception exc)
			{
				objMisc.displayMessage(exc.Message, MSG_TITLE + ":CIO", true, true);
				return false;
			}

		}		
		#endregion
		#region Export Methods

		#region Export - DTools version 11.50.30
		/// <summary>
		/// Always writes update.txt in the given folder, whatever the file name used by other
		/// exports. It writes a version line and then one line per export row, with no check of
		/// DisabledYN or HeaderYN, so every row is written.
		/// </summary>
		private bool ExportToDTools(string strDestinationFolder)
		{
			// Models longer than this are passed through testStringLength before writing.
			const int MAXCHARS_DTOOLS       = 20; // model#
			//
			long k                   = 0;
			string str1p             = "";
			string strModel          = "";
			double dQty              = 0;
			//
            StreamWriter swOut      = null;
			//
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                //
                swOut					        = new StreamWriter(strDestinationFolder + "\\update.txt", false);

                // write out dtools version #
                str1p					        = "VERSION|" + DTOOLS_VERSION;
                swOut.WriteLine(str1p);

                foreach (DataRow dr in tblExportRecords.Rows )
                {
                    strModel				    = dr[(int)ExportTable.Model].ToString();
                    // The cast needs the cell to hold a boxed double; a null cell or another
                    // numeric type throws, and the catch returns false with the lines written so
                    // far left in the file.
                    dQty					    = (double)dr[(int)ExportTable.TotalPPESellprice];
                    //
                     // make sure field length <= n
                     strModel				    = objMisc.testStringLength(strModel, MAXCHARS_DTOOLS);                    
					
					//Write(on same line): model number | value
					str1p			        = string.Format("{0}|{1:#.00}", strModel, dQty);
                    // Example: model AB-100 with 12.5 gives "AB-100|12.50"; a value of 0 gives
                    // "AB-100|.00" because "#.00" drops a zero integer part.
                    swOut.WriteLine(str1p);
                    k++;
                }
                //
				strMsg				= "Records read in from Update file = ";
				// Every row is written, so when this point is reached the read and written counts
				// in the message are equal.
				strMsg				+= tblExportRecords.Rows.Count.ToString();
				strMsg				= strMsg + ", Records written out to new Export file = " + k.ToString();
				strMsg				= strMsg + ", Export file saved to " + strDestinationFolder + "\\update.txt";

				//Log Message
				clsLog log			= new clsLog();
				// Unlike the DMSI, Falcon, OGC and Profit Master exports, this one logs through
				// clsLog rather than the quote's own log.
				log.writeMessageToFile(strMsg,"C_Export:Export DTools", true);
				return true;
                //
            }
            catch (Exception exc)
            {
                objMisc.displayMessage(exc.Message, MSG_TITLE + ":Export DTools", true, true);
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so the cursor is restored and the file handle
                // released even after an exception.
                Cursor.Current = Cursors.Default;
                if (swOut != null)
                {
                    swOut.Close();
                    swOut.Dispose();
                }
            }
        }

		#endregion
		#region Export - DMSI
		/// <summary>
		/// Writes strFileName.txt as 21 pipe-separated columns in three passes: enabled Project
		/// Header comment rows, then enabled order rows sorted by CPhase, then enabled Quote Footer
		/// rows with CPhase NA. Every line repeats the same quote reference, customer, ship-to, PO,
		/// job and date in its first seven columns, so those are set once before the passes.
		/// </summary>
		private bool ExportToDMSI(string strDestinationFolder, string strFileName)
		{
			long k				     = 0;
			// Vendor of the last kit header written; starts empty so the first door or window item
			// always gets a header.
			string prevVendor        = "";
			string str1p             = "";
			//
			string refNum;
			string strCustID;
			string strShipTo;
			string strCustPO;
			string strJob;
			string strHeaderMessage;
			string strDate;
			string strPrintFlag;
			//
			string strModel;
			string strTemplateItem;
			string strSize;
			string strDescription;
			double dQty;
			string strQtyUOM;
			string strBOMIdentifier;
			string strItemMessage;
			double dPrice;
			string strPriceUOM;
			string strProductCategory;
			string strVendor;
			string itemCategory;
			//
			StreamWriter swOut      = null;
			//
            try
            {
                Cursor.Current        = Cursors.WaitCursor;
				//
                array1D.Clear();
                array1D.TrimToSize();
				//
                swOut				        = new StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);

                // Write column headers	
                str1p				        = string.Format("Ref#|Cust ID|Ship To|Cust PO|Job|SO Header Message|tOrder Date|Item|Template Item|Size|Description|Quantity|Qty UOM|BOM Identifier|Print Flag|Item Message|Price|Price UOM|Detail Group Header|Detail Group|Category");
                // Column title line; the data lines below must keep the same 21 fields in this
                // order.
                swOut.WriteLine(str1p);
				//
				refNum			     = "1";
				strCustID		     = "";
				strShipTo		     = "";
				strCustPO		     = "";
				strJob			     = "";
				strHeaderMessage     = "";
				strDate			     = "";
				strPrintFlag         = "Y";

				// The quote's values replace the defaults assigned just above before any line is
				// written.
				refNum				 = objQuote.Quote_ID;
				strCustID		     = objQuote.QuoteSoldToCustomerID;
				strShipTo		     = objQuote.QuoteShipToCustomerID;
				strCustPO		     = objQuote.QuotePO;
				strJob			     = objQuote.Quote_Name;
				//
                // Write Quote comment records
				//
				// Date has to be DD/MM/YYYY 
				string strMonth     = "00";
				// Day and month are zero-padded by hand so day 7 becomes "07", giving the
				// DD/MM/YYYY form the comment above asks for.
				int iMonth			= DateTime.Now.Month;
				if (iMonth < 10)
				{
					strMonth        =  "0" + iMonth.ToString();
				}
				else
				{
					strMonth        =  iMonth.ToString();
				}
				string strDay		= "00";
				int iDay			= DateTime.Now.Day;
				if (iDay < 10)
				{
					strDay	        =  "0" + iDay.ToString();
				}
				else
				{
					strDay	        =  iDay.ToString();
				}
				strDate			    = strDay + "/" + strMonth + "/" + DateTime.Now.Year;
				//				

				strExpr			    = "DisabledYN = False AND CommentType = 'Project Header'";
				// These comment rows only supply Description, which lands in the SO Header Message
				// column; their quantity and price print as 0 via double.ToString.
				foundRows		    = tblExportRecords.Select(strExpr);

				foreach (DataRow dr in foundRows )
				{
					dQty				 = 0;
					dPrice				 = 0;
					//
					strModel             = "";
					strTemplateItem      = "";
					strSize              = "";
					strDescription       = "";
					strQtyUOM            = "";
					strBOMIdentifier     = "";
					strItemMessage	     = "";
					strPriceUOM          = "";
					strProductCategory   = "";
					strVendor            = "";
					itemCategory	     = "";
					//
					strHeaderMessage     = "";
					strHeaderMessage     = dr[(int)ExportTable.Description].ToString();
					//
					str1p                = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}|{16}|{17}|{18}|{19}|{20}",
						refNum, strCustID, strShipTo, strCustPO, strJob, strHeaderMessage, strDate, strModel, strTemplateItem, strSize, strDescription, dQty, strQtyUOM, strBOMIdentifier, strPrintFlag, strItemMessage, dPrice, strPriceUOM, strProductCategory, strVendor, itemCategory);
					swOut.WriteLine(str1p);
				}
          
				// now write the order records
				strExpr			    = "DisabledYN = False AND RecordID > 0";
				strSort				= "CPhase Asc";
				// RecordID > 0 keeps out rows with zero or negative IDs, and the CPhase sort puts
				// each phase's items together in the file.
				foundRows			= tblExportRecords.Select(strExpr, strSort);

              	foreach (DataRow dr in foundRows )
				{
					// Reset for each row because kit components below switch the flag to N.
					strPrintFlag     = "Y";
					bool  recordIsHeader = false;
					//
					dQty			 = 0;
					dPrice			 = 0;
					strModel         = "";
					strTemplateItem  = "";
					strSize          = "";
					strDescription   = "";
					strQtyUOM        = "";
					strBOMIdentifier = "";
					strItemMessage   = "";
					strPriceUOM      = "";
					strProductCategory = "";
					strVendor        = "";
					itemCategory     = "";
					//
					recordIsHeader = Convert.ToBoolean(dr[(int)ExportTable.HeaderYN].ToString());
					if (recordIsHeader == true)
					{
						string commentType   = "";
						commentType          = dr[(int)ExportTable.CommentType].ToString();
						if (commentType == "Associated Product")
						{
							strHeaderMessage = "";
							strHeaderMessage = dr[(int)ExportTable.Description].ToString();
							str1p            = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}|{16}|{17}|{18}|{19}|{20}",
								refNum, strCustID, strShipTo, strCustPO, strJob, strHeaderMessage, strDate, strModel, strTemplateItem, strSize,
								strDescription, dQty, strQtyUOM, strBOMIdentifier, strPrintFlag, strItemMessage, dPrice, strPriceUOM,
								strProductCategory, strVendor, itemCategory);
							swOut.WriteLine(str1p);
						}
					}
					else
					{
						strModel			= dr[(int)ExportTable.Model].ToString();
						strDescription		= dr[(int)ExportTable.Description].ToString();
						// TotalPPESellprice and EffQty must hold boxed doubles, or the cast throws
						// and the export stops in the catch.
						dPrice				= (double)dr[(int)ExportTable.TotalPPESellprice];
						strQtyUOM			= dr[(int)ExportTable.Uom].ToString();
						itemCategory		= dr[(int)ExportTable.ItemCategory].ToString();
						strVendor			= dr[(int)ExportTable.VendorName].ToString();
						strItemMessage		= dr[(int)ExportTable.ItemMessage].ToString();
						strSize				= dr[(int)ExportTable.Size].ToString();
						strProductCategory	= dr[(int)ExportTable.ProductCategory].ToString();
						dQty				= (double)dr[(int)ExportTable.EffQty];

						// Price UOM always mirrors the quantity UOM for item lines.
						strPriceUOM			= strQtyUOM;
						
						//
						strHeaderMessage	= "";
						// The lookup uses the model as changed by format_string; when tblProducts
						// has no matching Sku, the unchanged model is also put in the Template
						// Item column.
						string itemModel	= objMisc.format_string(strModel, 1);
						strExpr				= "Sku = '" + itemModel + "'";
						foundRows			= objQuote.objData.dsData.Tables["tblProducts"].Select(strExpr);
						if (foundRows.Length == 0)
						{ //Model does not exist in pricing database - could be other vendor or special item
							strTemplateItem = strModel;
						}

						// A kit header is considered only when the vendor differs from the last
						// header's vendor, so consecutive door or window items of one vendor share
						// a single header.
						if (prevVendor != strVendor)
						{
							// write Doorkit, or Windowkit text header
							bool isDK			 = false;
							double dummyQty      = 1; // DK and WK header item is dummy record used for catagorizing all subsequent line items, and must have a quatity of 1, otherwise doesn't work right
							double price         = 0;
							string itemKit       = "";
							string kitDG		 = "";
							// In the line below, "P" lands in the BOM Identifier column, "Unit" in
							// Qty UOM, and the item's own UOM in Price UOM; the vendor fills
							// Detail Group.
							string priceUOM      = "P";
							string itemUOM       = "Unit";
							string itemPriceUOM  = strQtyUOM;
							//
							if (strProductCategory.Contains("Door"))
							{
								itemKit                  = "DK";
								kitDG                    = "Door Kit - " + strVendor;
								isDK					 = true;
							}
							// Contains is case-sensitive, and this test runs after the Door test,
							// so a category naming both Door and Window yields a WK header.
							if (strProductCategory.Contains("Window"))
							{
								itemKit                  = "WK";
								kitDG                    = "Window Kit - " + strVendor;
								isDK					 = true;
							}
							if (isDK)
							{
								str1p                    = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}|{16}|{17}|{18}|{19}|{20}",
									refNum, strCustID, strShipTo, strCustPO, strJob, strHeaderMessage, strDate, itemKit, "", "", kitDG, dummyQty, itemUOM, 
									priceUOM, strPrintFlag, "", price, itemPriceUOM, "", strVendor, "");
								swOut.WriteLine(str1p);
							}

							// prevVendor is kept only when a kit header is written, so a door or
							// window item that follows a non-kit item still gets its own header.
							prevVendor          = isDK ? strVendor : "";
						}
						//
						if (strProductCategory.Contains("Window") || strProductCategory.Contains("Door"))
						{
							// Door and window items become kit components: BOM identifier O, blank
							// Detail Group Header and print flag N; other items keep an empty BOM
							// identifier and flag Y.
							strBOMIdentifier     = "O";
							strProductCategory   = "";
							strPrintFlag = "N"; // kit components not for printing
							//
						}
						str1p	                = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}|{16}|{17}|{18}|{19}|{20}",
							refNum, strCustID, strShipTo, strCustPO, strJob, strHeaderMessage, strDate, strModel, strTemplateItem, strSize, strDescription, dQty, strQtyUOM, strBOMIdentifier, strPrintFlag, strItemMessage, dPrice, 
							strPriceUOM, strProductCategory, strVendor, itemCategory);
					
						swOut.WriteLine(str1p);
						// k counts only item lines; title, comment, kit header and footer lines
						// are not included in the logged total.
						k++;
					}
				}
               
				// lastly, write Quote Footer (item that's designed for after all the other export items have been exported)
				strExpr			        = "DisabledYN = False AND CommentType = 'Quote Footer' AND CPhase = 'NA'";
				// Footer rows need both the Quote Footer type and CPhase NA; footer rows in any
				// other phase are left out.
				foundRows		        = tblExportRecords.Select(strExpr);
				// Restored because the last item may have left the flag at N.
				strPrintFlag            = "Y";

				foreach (DataRow dr in foundRows )
				{
					dQty				 = 0;
					dPrice				 = 0;
					//
					strModel             = "";
					strTemplateItem      = "";
					strSize              = "";
					strDescription       = "";
					strQtyUOM            = "";
					strBOMIdentifier     = "";
					strItemMessage	     = "";
					strPriceUOM          = "";
					strProductCategory   = "";
					strVendor            = "";
					itemCategory	     = "";
					//
					strHeaderMessage     = "";
					strHeaderMessage     = dr[(int)ExportTable.Description].ToString();
					//
					str1p                = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}|{11}|{12}|{13}|{14}|{15}|{16}|{17}|{18}|{19}|{20}",
						refNum, strCustID, strShipTo, strCustPO, strJob, strHeaderMessage, strDate, strModel, strTemplateItem, strSize, strDescription, dQty, strQtyUOM, strBOMIdentifier, strPrintFlag, strItemMessage, dPrice, strPriceUOM, strProductCategory, strVendor, itemCategory);
					swOut.WriteLine(str1p);
				}

                //
               strMsg				= "Total Quote records = ";
               strMsg				= strMsg + tblExportRecords.Rows.Count.ToString();
               strMsg				= strMsg + ", Records written to file = " + k.ToString();
               strMsg				= strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";
			   // Logged to the quote rather than through clsLog, so the entry travels with the
			   // quote data.
			   objQuote.addQuoteLogEntry(strMsg, MSG_TITLE + ":DMSI", false);

               return true;
            }
			catch (Exception exc)
			{
				objMisc.displayMessage(exc.Message, MSG_TITLE + ":DMSI", true, true);
				return false;
			}
			finally
			{
				if (swOut != null)
				{
					swOut.Close();
					swOut.Dispose();
				}
				Cursor.Current = Cursors.Default;
			}
        }

		#endregion
		#region Export - Falcon DoQuickHit2000
		/// <summary>
		/// Writes strFileName.$$$ with one tilde-separated line per enabled row, header or item.
		/// Header rows become "Header~" plus their description, and item rows carry model,
		/// description, quantity, UOM, sell price and a price chosen by the row's price level.
		/// </summary>
		private bool ExportFalconDQ2K(string strDestinationFolder, string strFileName)
		{
			long k				     = 0;
			string str1p             = "";
			//
			StreamWriter swOut      = null;
			//
			int priceLevel          = 3; // assume it's a Mark item, but if it's NOT, will get set in the foreach loop
			string model			= "";
			string description		= "";
			double price			= 0;
			double salesOrder		= 0;
			string uom				= "";
			double qty				= 0;
			bool recordIsHeader     = false;
			//
			try
			{
				Cursor.Current		= Cursors.WaitCursor;
				//
				array1D.Clear();
				array1D.TrimToSize();
				//
				swOut				= new StreamWriter(strDestinationFolder + "\\" + strFileName + ".$$$", false);
				//
				foreach (DataRow dr in tblExportRecords.Rows )
				{
					// Disabled rows are skipped entirely and not counted in k.
					bool recordIsDisabled	= Convert.ToBoolean(dr[(int)ExportTable.DisabledYN].ToString());
					if (recordIsDisabled == false)
					{
						//
						priceLevel			= 3;
						model				= "";
						description			= "";
						price				= 0;
						salesOrder			= 0;
						uom					= "";
						qty					= 0;
						recordIsHeader		= false;
						//
						recordIsHeader		= Convert.ToBoolean(dr[(int)ExportTable.HeaderYN].ToString());
						if (recordIsHeader == true)
						{
							description		= dr[(int)ExportTable.Description].ToString();
							str1p			= string.Format("Header~{0}", description);
						}
						else
						{
							//
							model			= dr[(int)ExportTable.Model].ToString();
							description		= dr[(int)ExportTable.Description].ToString();
							// The sell price column goes into the fifth field; the level-based
							// price goes last.
							salesOrder		= (double)dr[(int)ExportTable.TotalPPESellprice];
							uom				= dr[(int)ExportTable.Uom].ToString();
							qty				= (double)dr[(int)ExportTable.EffQty];
							//
							// price level table columns
							const int COL_LUX_INDEX			  = 57;
							const int COL_MARK_INDEX		  = 58;
							const int COL_NPL_INDEX			  = 59;
							//
							// net price column
							const int COL_NON_LUX_NET		  = 3;

							// The unboxing cast needs column 59 to hold an int exactly; another
							// type throws and ends the export. Level 3 reads column 58, level 2
							// reads column 57, and any other value, 1 or 0 included, falls back to
							// column 3.
							priceLevel						  = (int)dr[COL_NPL_INDEX];
							switch(priceLevel)
							{
								case 3:
									price = (double)dr[COL_MARK_INDEX];
									break;
								case 2:
									price = (double)dr[COL_LUX_INDEX];
									break;
								default: // otherwise use the NetPrice column
									price = (double)dr[COL_NON_LUX_NET];
									break;
							}
							
							// Example: quantity 2.7, sell 12.5 and price 9 give
							// "...~3~EA~12.50~9.00"; an alignment of 0 adds no padding, and the
							// "0" format rounds quantity to a whole number.
							str1p			= string.Format("{0}~{1}~{2,0:0}~{3}~{4,0:0.00}~{5,0:0.00}",
							model, description, qty, uom, salesOrder, price);
						}
						swOut.WriteLine(str1p);
						// k counts header lines as well as items.
						k++;		
					}
				}
				strMsg				= "Total Quote records = " + tblExportRecords.Rows.Count.ToString();
				strMsg				= strMsg + ", Records written to file = " + k.ToString();
				strMsg				= strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".$$$";
				objQuote.addQuoteLogEntry(strMsg, MSG_TITLE + ":FalconDQ2K", false);
				return true;
				//
			}
			catch (Exception exc)
			{
				objMisc.displayMessage(exc.Message, MSG_TITLE + ":FalconDQ2K", true, true);
				return false;
			}
			finally
			{
				Cursor.Current			= Cursors.Default;
				if (swOut != null)
				{
					swOut.Close();
					swOut.Dispose();
				}
			}
        }

		#endregion
		#region Export - Profit Estimator
		/// <summary>
		/// Always writes prices.pe7 in the destination folder as fixed-width lines, one for each
		/// enabled row, without separating header rows from items. Every enabled row therefore has
		/// its price columns read and cast.
		/// </summary>
		private bool ExportToPE(string strDestinationFolder, string strFileName)
		{
			long k				    = 0;
			string description	    = "";
			string strModel		    = "";
			string strUOM		    = "";
			string itemCategory     = "";
			string str1p		    = "";
			//
			StreamWriter swOut      = null; 
			//
			try
			{
				Cursor.Current		= Cursors.WaitCursor;
				//
				//       
				swOut				= new StreamWriter(strDestinationFolder + "\\prices.pe7", false);
				//
				foreach (DataRow dr in tblExportRecords.Rows )
				{
					bool  recordIsDisabled = Convert.ToBoolean(dr[(int)ExportTable.DisabledYN].ToString());
					if (recordIsDisabled == false)
					{
						//
						strModel = dr[(int)ExportTable.Model].ToString();
						description = dr[(int)ExportTable.Description].ToString();
						// NetPrice goes in the last column; the five list prices before it come
						// from RegularPrice and Net1Price through Net4Price.
						double price = (double)dr[(int)ExportTable.NetPrice];
						strUOM = dr[(int)ExportTable.Uom].ToString();
						itemCategory = dr[(int)ExportTable.ItemCategory].ToString();
						double regularprice = (double)dr[(int)ExportTable.RegularPrice];
						double littlereglarprice = (double)dr[(int)ExportTable.Net1Price];
						double EIP = (double)dr[(int)ExportTable.Net2Price];
						double littleEIP = (double)dr[(int)ExportTable.Net3Price];
						double lastEIP = (double)dr[(int)ExportTable.Net4Price];
						//
						itemCategory	    = objMisc.testStringLength(itemCategory, 10);
						strModel		    = objMisc.testStringLength(strModel, 20);
						description		    = objMisc.testStringLength(description, 50);
						strUOM			    = objMisc.testStringLength(strUOM, 10);

						//Regular > Net1 > Net2 > Net3 > Net4
						//If Net1 is not defined it takes value from Regular
						//If Net2 is not defined it takes value from Net1
						//If Net3 is not defined it takes value from Net2
						//If Net4 is not defined it takes value from Net3
						if(littlereglarprice == 0)
						{
							// The checks run in this order so each level can inherit a value
							// already filled in. Example: Regular 10, Net1 0, Net2 8, Net3 0, Net4
							// 0 gives 10, 10, 8, 8, 8.
							littlereglarprice = regularprice;
						}

						if(EIP == 0)
						{
							EIP = littlereglarprice;
						}

						if(littleEIP == 0)
						{
							littleEIP = EIP;
						}

						if(lastEIP == 0)
						{
							lastEIP = littleEIP;
						}

						// Text fields are padded on the right and the six prices are right-aligned
						// in 10 characters, so a line is 150 characters while no price needs more
						// than 10. "#.00" prints 0 as ".00".
						str1p = string.Format("{0,-10}{1,-20}{2,-50}{3,-10}{4,10:#.00}{5,10:#.00}{6,10:#.00}{7,10:#.00}{8,10:#.00}{9,10:#.00}",
							itemCategory, strModel, description, strUOM, regularprice, littlereglarprice, EIP, littleEIP, lastEIP, price);
						//
						swOut.WriteLine(str1p);
						k++;
					}
				}
				//
				//
				strMsg				= "Records read in from Update file = ";
				strMsg				+= tblExportRecords.Rows.Count.ToString();
				strMsg				= strMsg + ", Records written out to new Export file = " + k.ToString();
				strMsg				= strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".pe7";
				//Log Message
				clsLog log			= new clsLog();
				log.writeMessageToFile(strMsg,"C_Export:Export PE", true);
				return true;
				//
			}
			catch (Exception exc)
			{
				objMisc.displayMessage(exc.Message, MSG_TITLE + ":Export PE", true, true);
				return false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				if (swOut != null)
				{
					swOut.Close();
					swOut.Dispose();
				}
			}
		}

		#endregion
		#region Export - OGC (Builders First Source)
		/// <summary>
		/// Writes strFileName.es1: a sold-to header line, a second line from the quote description,
		/// then one pipe-separated line per enabled row. Header rows use the same layout as items,
		/// with blank UOM and model and zero numbers.
		/// </summary>
		private bool ExportToOGC(string strDestinationFolder, string strFileName)
		{
            // Width limits for header descriptions, item descriptions, UOM and the model
            // (reference) field; they match the widths in the item line format below.
            const int MAXCHARS_JOB	= 30;
            const int MAXCHARS_DESC	= 33;
            const int MAXCHARS_UOM	= 3;
            const int MAXCHARS_RF_PR = 15;
            //
			long k				    = 0;
			string description	    = "";
			double dPrice		    = 0;
			string strModel		    = "";
			string strUOM		    = "";
			string str1p		    = "";
			//
			StreamWriter swOut      = null; 
			//
			try
			{
				Cursor.Current		= Cursors.WaitCursor;
				//
				array1D.Clear();
				array1D.TrimToSize();
				//
				swOut				= new StreamWriter(strDestinationFolder + "\\" + strFileName + ".es1", false);
				//
				//Header 1
				string preBuildID       = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 8);
				string builderName      = objMisc.testStringLength(objQuote.QuoteSoldToCompanyName, 60);
				string contact          = objMisc.testStringLength(objQuote.QuoteSoldToFirstName, 30);
				string soldTo           = objMisc.testStringLength(objQuote.QuoteSoldToLastName, 30);
				string addr             = objMisc.testStringLength(objQuote.QuoteSoldToAddress, 30);
				string city             = objMisc.testStringLength(objQuote.QuoteSoldToCity, 30);
				string state            = objMisc.testStringLength(objQuote.QuoteSoldToState, 30);
				string zip              = objMisc.testStringLength(objQuote.QuoteSoldToZip, 8);
				// Non-digit characters are stripped before the cut, so only the first 10 digits of
				// the phone number are kept.
				string phone            = objMisc.removeNonNumericCharacters(objQuote.QuoteSoldToPhone);
				phone                   = objMisc.testStringLength(phone, 10);
				string priceZone        = "";
				string fax              = objMisc.testStringLength(objQuote.QuoteSoldToFax, 10);
				fax                     = objMisc.testStringLength(fax, 10); //Fax Number
				// Only the first character of the customer price level is kept, matching the
				// one-character last field of the header line.
				string priceCode        = objMisc.testStringLength(objQuote.Quote_CustomerPriceLevel.ToString(), 1); // Nat'l  
				string arName           = "";
				// With no company name, the account name falls back to first and last name joined
				// by a space; if both are empty it is a single space.
				if (builderName.Length == 0)
				{
					arName              = contact + " " + soldTo;
				}
				else
				{
					arName              = builderName;
				}
				// Each value is left-aligned and padded to its width (60, 30, 30, 30, 8, 10, 1,
				// 10, 8, 1), and priceZone is always empty here.
				str1p                   = string.Format("{0,-60}|{1,-30}|{2,-30}|{3,-30}|{4,-8}|{5,-10}|{6,-1}|{7,-10}|{8,-8}|{9,-1}", 
					arName, addr, city, state, zip, phone, priceZone, fax, preBuildID, priceCode);
				swOut.WriteLine(str1p);
				//
				//Header 2
				string submitDate       = objMisc.testStringLength(objQuote.Quote_Description, 33);
				// The second header holds the quote description, cut and padded to 33 characters.
				str1p                   = string.Format("{0,-33}", submitDate); 
				swOut.WriteLine(str1p);
				//
				foreach (DataRow dr in tblExportRecords.Rows )
				{
					bool  recordIsDisabled = Convert.ToBoolean(dr[(int)ExportTable.DisabledYN].ToString());
					if (recordIsDisabled == false)
					{
						//
						const int COL_TYPE_NA			= 3;
						//
						bool itemIsHeader				= false;
						int typeOfCodeFromForm			= COL_TYPE_NA;
						int roundUpCeiling				= 0;
						//
						dPrice				 = 0;
						double unitPriceFromForm = 0;
						double netDecimalQty = 0;
						//
						strModel             = "";
						description          = "";
						strUOM				 = "";
						//
						itemIsHeader = Convert.ToBoolean(dr[(int)ExportTable.HeaderYN].ToString());
						if (itemIsHeader == true)
						{
							description		 = dr[(int)ExportTable.Description].ToString();
							// Header rows only keep a description cut to 30; their quantity, price
							// and model stay at the zero and empty values set above.
							description = objMisc.testStringLength(description, MAXCHARS_JOB);
						}
						else
						{
							strModel      = dr[(int)ExportTable.Model].ToString();
							description   = dr[(int)ExportTable.Description].ToString();
							unitPriceFromForm = (double)dr[(int)ExportTable.TotalPPESellprice];
							strUOM		  = dr[(int)ExportTable.Uom].ToString();

							// sample excel file for OGC implementation said to round up Qty (i.e. 2.3 should be 3 even)
							netDecimalQty = (double)dr[(int)ExportTable.EffQty];
							// Quantities are rounded up to whole numbers, so 2.3 becomes 3 and 2.0
							// stays 2; zero or negative quantities leave 0 in the file.
							if (netDecimalQty > 0)
							{
								roundUpCeiling		  = (int)(Math.Ceiling(netDecimalQty));
							}

							// price level table columns
							const int COL_LUX_INDEX			  = 57;
							const int COL_MARK_INDEX		  = 58;
							const int COL_NPL_INDEX			  = 59;
							//
							// net price column
							const int COL_NON_LUX_NET		  = 3;

							// choose the price column by the item's price level
							typeOfCodeFromForm        = (int)dr[COL_NPL_INDEX];
							// Same column choice as the Falcon export: level 3 reads column 58,
							// level 2 reads column 57, any other level reads column 3; column 59
							// must hold an int.
							switch(typeOfCodeFromForm)
							{
								case 3:
									dPrice = (double)dr[COL_MARK_INDEX];
									break;
								case 2:
									dPrice = (double)dr[COL_LUX_INDEX];
									break;
								default: // otherwise use the NetPrice column
									dPrice = (double)dr[COL_NON_LUX_NET];
									break;
							}

							strModel		  = objMisc.testStringLength(strModel, MAXCHARS_RF_PR);
							description		  = objMisc.testStringLength(description, MAXCHARS_DESC);
							strUOM			  = objMisc.testStringLength(strUOM, MAXCHARS_UOM);
						}
						// Example: quantity 3, sell 12.5 and price 9 give "...|  3|    3|
						// 12.50|<model padded to 15>|   9.00"; a header row prints "    0" and "
						// .00" in the numeric fields.
						str1p				  = string.Format("{0,-33}|{1,-3}|{2,5:####0}|{3,7:#.00}|{4,-15}|{5,7:#.00}", 
							description, strUOM, roundUpCeiling, unitPriceFromForm, strModel, dPrice);
						swOut.WriteLine(str1p);
						// k counts header lines as well as items.
						k++;
					}
				}
				//
				strMsg				= "Total Quote records = " + tblExportRecords.Rows.Count.ToString();
				strMsg				= strMsg + ", Records written to file = " + k.ToString();
				strMsg				= strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".es1";
				objQuote.addQuoteLogEntry(strMsg, MSG_TITLE + ":Export OGC", false);
				return true;
			}
			catch (Exception exc)
			{
				objMisc.displayMessage(exc.Message, MSG_TITLE + ":Export OGC", true, true);
				return false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				if (swOut != null)
				{
					swOut.Close();
					swOut.Dispose();
				}
			}
        }

		#endregion
		#region Export - Profit Master & Yard Master
		/// <summary>
		/// Writes strFileName.txt for Profit Master or, when strDestinationApp is YARDMASTER in any
		/// case, for Yard Master. It writes a fixed preamble and then one "02,0," line per enabled
		/// row. The two targets differ only in the model width, 15 for Yard Master and 10
		/// otherwise.
		/// </summary>
		private bool ExportToProfitMaster(string strDestinationFolder, string strFileName, string strDestinationApp)
		{
			const int YM_SKU_MAXCHARS	= 15;
			const int PM_SKU_MAXCHARS	= 10;
			const int HEADER_DESC_MAXCHARS	= 30;
			const int PM_DESC_MAXCHARS	= 35;
			const int PM_UOM_MAXCHARS	= 3;
            //
			long k				= 0;
			//
			string description	= "";
			double dQty			= 0;
			double dPrice		= 0;
			string strUOM		= "";
			string str1p		= "";
			double dWeight		= 0;	
			//
			StreamWriter swOut  = null;
			//
			try
			{
				Cursor.Current		= Cursors.WaitCursor;
				//
				array1D.Clear();
				array1D.TrimToSize();
				//
				swOut				= new StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);
				//
				swOut.WriteLine(",,,,");
				for (int i = 1; i < 11; i++)
				{
					swOut.WriteLine("");
				}
				//
				foreach (DataRow dr in tblExportRecords.Rows )
				{
					bool  recordIsDisabled = Convert.ToBoolean(dr[(int)ExportTable.DisabledYN].ToString());
					if (recordIsDisabled == false)
					{
						const int COL_TYPE_NA			= 3;
						//
						int typeOfCodeFromForm		= COL_TYPE_NA;
						string itemModel			= "";
						description					= "";
						dPrice						= 0;
						dWeight						= 0;
						double unitPriceFromForm	= 0;
						strUOM						= "";
						dQty						= 0;
						//
						bool itemIsHeader			= false;
						itemIsHeader = Convert.ToBoolean(dr[(int)ExportTable.HeaderYN].ToString());
						if (itemIsHeader == true)
						{
							description		= dr[(int)ExportTable.Description].ToString();
							// Header rows keep only a description cut to 30 and are written in the
							// item layout with blank model and UOM and zero numbers.
							description		= objMisc.testStringLength(description, HEADER_DESC_MAXCHARS);
						}
						else
						{
							itemModel		= dr[(int)ExportTable.Model].ToString();
							description		= dr[(int)ExportTable.Description].ToString();
							// Weight per UOM must be a boxed double; it becomes the last field.
							dWeight			= (double)dr[(int)ExportTable.Weight_PPuom];
							unitPriceFromForm = (double)dr[(int)ExportTable.TotalPPESellprice];
							strUOM			= dr[(int)ExportTable.Uom].ToString();
							dQty			= (double)dr[(int)ExportTable.EffQty];
							//
							// price level table columns
							const int COL_LUX_INDEX			  = 57;
							const int COL_MARK_INDEX		  = 58;
							const int COL_NPL_INDEX			  = 59;
							
							// net price column
							const int COL_NON_LUX_NET		  = 3;

							// choose the price column by the item's price level
							typeOfCodeFromForm				  = (int)dr[COL_NPL_INDEX];
							// Same price-level choice as the other exports: 3 reads column 58, 2
							// reads column 57, anything else reads column 3.
							switch(typeOfCodeFromForm)
							{
								case 3:
									dPrice = (double)dr[COL_MARK_INDEX];
									break;
								case 2:
									dPrice = (double)dr[COL_LUX_INDEX];
									break;
								default: // otherwise use the NetPrice column
									dPrice = (double)dr[COL_NON_LUX_NET];
									break;
							}
							//
							if (strDestinationApp.ToUpper() == "YARDMASTER")
							{
								// Any destination name other than YARDMASTER, ignoring case, gets
								// the 10-character Profit Master model limit.
								itemModel			= objMisc.testStringLength(itemModel, YM_SKU_MAXCHARS);
							}
							else
							{
								itemModel			= objMisc.testStringLength(itemModel, PM_SKU_MAXCHARS);
							}
							description		= objMisc.testStringLength(description, PM_DESC_MAXCHARS);
							strUOM			= objMisc.testStringLength(strUOM, PM_UOM_MAXCHARS);
						}

						// Example: quantity 3.5, unit price 12.5, price 9 and weight 0.25 give
						// "00003.50", "000012.50", "000009.00" and ".250". The UOM is cut to 3 but
						// padded to 4, and the description is padded to 35.
						if (strDestinationApp.ToUpper() == "YARDMASTER")
						{
							str1p			= string.Format("02,0,{0,-15},{1,-35},{2,0:00000.00},{3,-4},{4,0:000000.00},{5,0:000000.00},{6,0:.000}",
								itemModel, description, dQty, strUOM, unitPriceFromForm, dPrice, dWeight);
						}
						else
						{
							str1p			= string.Format("02,0,{0,-10},{1,-35},{2,0:00000.00},{3,-4},{4,0:000000.00},{5,0:000000.00},{6,0:.000}",
								itemModel, description, dQty, strUOM, unitPriceFromForm, dPrice, dWeight);
						}
						//
						swOut.WriteLine(str1p);
						// k counts header lines as well as items.
						k++;
					}
				}
				//
				strMsg				= "Total Quote records = " + tblExportRecords.Rows.Count.ToString();
				strMsg				= strMsg + ", Records written to file = " + k.ToString();
				strMsg				= strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";
				objQuote.addQuoteLogEntry(strMsg, MSG_TITLE + ":Profit Master", false);
				return true;
				
			}
			catch (Exception exc)
			{
				objMisc.displayMessage(exc.Message, MSG_TITLE + ":Profit Master", true, true);
				return false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				if (swOut != null)
				{
					swOut.Close();
					swOut.Dispose();
				}
			}
        }

			#endregion

		#endregion

 
	}
}
