/*
 * Holds one quote's state: header, sold-to, ship-to, imported-customer and order fields behind
 * plain get/set properties, plus the DataSet dsQuote, whose tblOrder table carries the quote lines
 * in positional columns. The constructor takes the status bar panels and the shared data objects
 * from the main form, then builds the dataset. The private methods here edit tblOrder: they insert
 * associated-product comment rows after matching design-tool lines, append extra products read
 * from a database query, relink comment rows to a parent UID, and reprice every line of one SKU at
 * a new price level. They share the scratch fields strExpr, strSort and foundRows, so each call
 * overwrites the filter and matches left by the previous one. Each of these methods catches its
 * own exceptions and shows them through classMisc.displayMessage with a short method tag instead
 * of rethrowing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using C1.Win.C1TrueDBGrid;
using Zenvono;

namespace Zenvono.QG
{
	public partial class clsQuote
	{
		private const string MSG_TITLE = "C_Quote";
		private const double QB_QUOTE_VERSION = 3.2;

		protected string msg;
		protected string appPath;
		protected string subFolderDesignTools;
		protected string subFolderExport;
		protected string subFolderImages;
		protected string subFolderQGquotes;
		protected string subFolderSchema;

		/// <summary>
		/// Shared DataTable.Select filter and sort strings; every method rewrites them before use,
		/// so after a call they only reflect that call's last query.
		/// </summary>
		protected string strExpr;
		protected string strSort;
		/// <summary>
		/// SQL text built by AddExtraProductsToImport and handed to PopulateTable.
		/// </summary>
		protected string m_strSQL;

		protected ArrayList array1D;

		protected System.Data.DataRow gridRow;
		/// <summary>
		/// Result of the most recent Select; it is reassigned by several methods, so it must not be
		/// relied on across calls.
		/// </summary>
		protected System.Data.DataRow[] foundRows;

		/// <summary>
		/// Set to true once AddDToolMetSkinCommentRecords or AddExtraProductsToImport finishes;
		/// from outside it can only be written, through QuoteModifiedYN.
		/// </summary>
		protected bool ModifiedYN = false;
		protected bool m_LoadingSavedQuoteYN = false;
		protected bool m_ImportedFrom3rdPartyAppYN = false;

		protected int QuoteLength = 0;

		protected string FileName;
		protected string m_strFileFullPath;
		protected string CreationDate;
		protected string ModificationDate;
		protected string ExpiryDate;
		protected string Status;
		protected string QuoteID;
		protected string QuoteName;
		protected string QuoteNotes;
		protected string EstimateCreator;
		protected string EstimatorName;
		protected string EstimatorNotes;

		protected string StoreID;
		protected string StoreName;
		protected string CurrentLoginUser;
		protected string LastLoginUser;
		protected string SoldToCustomerID;
		protected string SoldToCompanyName;
		protected string SoldToFirstName;
		protected string SoldToLastName;
		protected string SoldToAddress;
		protected string SoldToCity;
		protected string SoldToCounty;
		protected string SoldToState;
		protected string SoldToZip;
		protected string SoldToCountry;
		protected string SoldToPhone1;
		protected string SoldToPhone1Extension;
		protected string SoldToPhone2;
		protected string SoldToPhone2Extension;
		protected string SoldToFax;
		protected string SoldToEmail;
		protected string ShipToCustomerID;
		protected string ShipToCompanyName;
		protected string ShipToFirstName;
		protected string ShipToLastName;
		protected string ShipToAddress;
		protected string ShipToCity;
		protected string ShipToState;
		protected string ShipToZip;
		protected string ShipToCountry;
		protected string ShipToPhone1;
		protected string ShipToPhone1Extension;
		protected string ShipToPhone2;
		protected string ShipToPhone2Extension;
		protected string ShipToFax;
		protected string ShipToEmail;

		protected string ImportedCustomerID;
		protected string ImportedCompanyName;
		protected string ImportedFirstName;
		protected string ImportedLastName;
		protected string ImportedAddress;
		protected string ImportedCity;
		protected string ImportedState;
		protected string ImportedZip;
		protected string ImportedCountry;
		protected string ImportedPhone;
		protected string ImportedFax;
		protected string ImportedEmail;

		protected string PO;
		protected string OrderNum;
		protected string OrderDate;
		protected string InvoiceNum;
		protected string InvoiceDate;
		protected string DeliveryDate;

		/// <summary>
		/// Only readable from outside, through Quote_CustomerPriceLevel, which has no setter.
		/// </summary>
		protected int CustomerPriceLevel;
		protected string CallingApp;
		protected string SourceApp;
		protected string SourceFile;
		protected string DestinationApp;
		protected string DestinationFolder;

		//local member variables for several variables
		private string m_strImage1;                 // quote image 1
		private string m_strImage2;                 // quote image 2
		private int m_iMisc1;                       // quote miscellaneous variable 
		private int m_iMisc2;                       // quote miscellaneous variable 
		private double m_dMisc1;                    // quote miscellaneous variable 
		private double m_dMisc2;                    // quote miscellaneous variable 
		private string m_strMisc1;                  // quote miscellaneous variable 
		private string m_strMisc2;                  // quote miscellaneous variable 

		/// <summary>
		/// These three start as empty strings, while most other string fields have no initializer.
		/// </summary>
		protected string m_strGroupSortOption_SortParameter = "";
		protected string m_strGroupSortOption_GroupBy = "";
		protected string m_strGroupSortOption_SortBy = "";

		protected FileStream objFS;
		protected XmlTextReader objXMLTR;

		protected StatusBarPanel panel1;
		protected StatusBarPanel panel2;

		private Misc classMisc;
		private clsGlobal objGlobal;

		/// <summary>
		/// Taken from the parent form, so the quote reads the same product tables and option flags
		/// the form holds.
		/// </summary>
		public clsData objData;
		public DataSet dsQuote;

		public DataTable tblRecordsNotDisplayed;

		/// <summary>
		/// Sets nothing up: classMisc, dsQuote and objData stay null, and every method here
		/// dereferences them.
		/// </summary>
		public clsQuote()
		{
		}

		//constructor
		public clsQuote(frmMain parent)
		{
			// appPath and classMisc are assigned before SetPaths and the later setup calls run.
			appPath = Application.StartupPath;
			classMisc = new Misc();
			SetPaths();

			// Status bar panels are borrowed from the form that creates the quote.
			panel1 = parent.sbPanel1;
			panel2 = parent.sbPanel2;

			objData = parent.objData;
			objGlobal= parent.objGlobal;

			// The dataset and list are created before createDsTables and ClearMembers, which run
			// on this instance immediately after.
			dsQuote = new DataSet();
			array1D = new ArrayList();

			createDsTables();

			ClearMembers();

		}

		public int iMisc1 	// define: quote iMisc1 
		{
			get { return m_iMisc1; }
			set { m_iMisc1 = value; }
		}
		public int iMisc2 	// define: quote iMisc2 
		{
			get { return m_iMisc2; }
			set { m_iMisc2 = value; }
		}
		public double dMisc1 	// define: quote dMisc1 
		{
			get { return m_dMisc1; }
			set { m_dMisc1 = value; }
		}
		public double dMisc2 	// define: quote dMisc2 
		{
			get { return m_dMisc2; }
			set { m_dMisc2 = value; }
		}
		public string strMisc1 
		{ 
			get { return m_strMisc1; } 
			set { m_strMisc1 = value; } 
		}
		public string strMisc2 
		{ 
			get { return m_strMisc2; } 
			set { m_strMisc2 = value; } 
		}
		public string strImage1 
		{ 
			get { return m_strImage1; } 
			set { m_strImage1 = value; } 
		}
		public string strImage2 
		{ 
			get { return m_strImage2; } 
			set { m_strImage2 = value; } 
		}

		public string QuoteCallingApp
		{
			get { return CallingApp; }
			set { CallingApp = value; }
		}
		public string QuoteSourceApp
		{
			get { return SourceApp; }
			set { SourceApp = value; }
		}
		public string QuoteSourceFile
		{
			get { return SourceFile; }
			set { SourceFile = value; }
		}
		public string QuoteDestinationApp
		{
			get { return DestinationApp; }
			set { DestinationApp= value; }
		}
		public string QuoteDestinationFolder
		{
			get { return DestinationFolder; }
			set { DestinationFolder= value; }
		}
		public string QuoteFileName
		{
			get { return FileName; }
			set { FileName= value; }
		}
		public string QuoteFileFullPath
		{
			get { return m_strFileFullPath; }
			set { m_strFileFullPath= value; }
		}
		public string QuoteCreationDate // property access to quote creation date
		{
			get { return CreationDate; }
			set { CreationDate= value; }
		}
		public string QuoteModificationDate // property access to quote modification date
		{
			get { return ModificationDate; }
			set { ModificationDate= value; }
		}
		public string QuoteExpiryDate
		{
			get { return ExpiryDate; }
			set { ExpiryDate= value; }
		}
		public string Quote_ID
		{
			get { return QuoteID ; }
			set { QuoteID = value ; }
		}
		/// <summary>
		/// No setter, so outside code cannot change the price level through this property.
		/// </summary>
		public int Quote_CustomerPriceLevel
		{
			get { return CustomerPriceLevel ; }
		}
		public string Quote_StoreID
		{
			get { return StoreID; }
			set { StoreID = value; }
		}
		public string Quote_StoreName
		{
			get { return StoreName ; }
			set { StoreName= value; }
		}
		public string Quote_Name // property access to quote name
		{
			get { return QuoteName ; }
			set { QuoteName = value ; }
		}
		public string Quote_Description // property access to quote description
		{
			get { return QuoteNotes ; }
			set { QuoteNotes = value ; }
		}
		public string QuoteStatus // property access to quote status
		{
			get { return Status ; }
			set { Status = value ; }
		}
		public string QuoteEstimatorName
		{
			get { return EstimatorName ; }
			set { EstimatorName = value ; }
		}
		public string QuoteEstimatorNotes
		{
			get { return EstimatorNotes ; }
			set { EstimatorNotes = value ; }
		}
		public int QuoteValidationLength 
		{
			get { return QuoteLength; }
			set { QuoteLength = value; }
		}
		/// <summary>
		/// Write-only; the flag is read only inside the class.
		/// </summary>
		public bool QuoteModifiedYN
		{
			set { ModifiedYN = value; }
		}
		public bool Quote_LoadingSavedQuoteYN
		{
			get { return m_LoadingSavedQuoteYN ; }
			set { m_LoadingSavedQuoteYN = value ; }
		}
		public bool Quote_ImportedFrom3rdPartyAppYN
		{ 
			get { return m_ImportedFrom3rdPartyAppYN ; } 
			set { m_ImportedFrom3rdPartyAppYN = value ; }
		}
		public string QuoteSoldToCustomerID 
		{
			get { return SoldToCustomerID ; } 
			set { SoldToCustomerID = value ; } 
		}
		public string QuoteSoldToCompanyName 
		{
			get { return SoldToCompanyName ; } 
			set { SoldToCompanyName = value ; } 
		}
		public string QuoteSoldToFirstName 
		{
			get { return SoldToFirstName ; } 
			set { SoldToFirstName = value ; } 
		}
		public string QuoteSoldToLastName 
		{
			get { return SoldToLastName ; } 
			set { SoldToLastName = value ; } 
		}
		public string QuoteSoldToAddress 
		{
			get { return SoldToAddress ; } 
			set { SoldToAddress = value ; } 
		}
		public string QuoteSoldToCity 
		{
			get { return SoldToCity ; } 
			set { SoldToCity = value ; } 
		}
		public string QuoteSoldToCounty 
		{
			get { return SoldToCounty ; } 
			set { SoldToCounty = value ; } 
		}
		public string QuoteSoldToState 
		{
			get { return SoldToState ; } 
			set { SoldToState = value ; } 
		}
		public string QuoteSoldToZip 
		{
			get { return SoldToZip ; } 
			set { SoldToZip = value ; } 
		}
		public string QuoteSoldToCountry 
		{
			get { return SoldToCountry ; } 
			set { SoldToCountry = value ; } 
		}
		/// <summary>
		/// Maps to the first phone field, SoldToPhone1.
		/// </summary>
		public string QuoteSoldToPhone 
		{
			get { return SoldToPhone1 ; } 
			set { SoldToPhone1 = value ; } 
		}
		public string QuoteSoldToFax 
		{
			get { return SoldToFax ; } 
			set { SoldToFax = value ; } 
		}
		public string QuoteSoldToEmail 
		{
			get { return SoldToEmail ; } 
			set { SoldToEmail = value ; } 
		}
		public string QuoteShipToCustomerID 
		{
			get { return ShipToCustomerID ; } 
			set { ShipToCustomerID = value ; } 
		}
		public string QuoteShipToCompanyName 
		{
			get { return ShipToCompanyName ; } 
			set { ShipToCompanyName = value ; } 
		}
		public string QuoteShipToFirstName 
		{
			get { return ShipToFirstName ; } 
			set { ShipToFirstName = value ; } 
		}
		public string QuoteShipToLastName 
		{
			get { return ShipToLastName ; } 
			set { ShipToLastName = value ; } 
		}
		public string QuoteShipToAddress 
		{
			get { return ShipToAddress ; } 
			set { ShipToAddress = value ; } 
		}
		public string QuoteShipToCity 
		{
			get { return ShipToCity ; } 
			set { ShipToCity = value ; } 
		}
		public string QuoteShipToState 
		{
			get { return ShipToState ; } 
			set { ShipToState = value ; } 
		}
		public string QuoteShipToZip 
		{
			get { return ShipToZip ; } 
			set { ShipToZip = value ; } 
		}
		public string QuoteShipToCountry 
		{
			get { return ShipToCountry ; } 
			set { ShipToCountry = value ; } 
		}
		public string QuoteShipToPhone 
		{
			get { return ShipToPhone1 ; } 
			set { ShipToPhone1 = value ; } 
		}
		public string QuoteShipToFax 
		{
			get { return ShipToFax ; } 
			set { ShipToFax = value ; } 
		}
		public string QuoteShipToEmail 
		{
			get { return ShipToEmail ; } 
			set { ShipToEmail = value ; } 
		}
		public string QuoteImportCustomerID 
		{
			get { return ImportedCustomerID ; } 
			set { ImportedCustomerID = value ; } 
		}
		public string QuoteImportCompanyName 
		{
			get { return ImportedCompanyName ; } 
			set { ImportedCompanyName = value ; } 
		}
		public string QuoteImportFirstName 
		{
			get { return ImportedFirstName ; } 
			set { ImportedFirstName = value ; } 
		}
		public string QuoteImportLastName 
		{
			get { return ImportedLastName ; } 
			set { ImportedLastName = value ; } 
		}
		public string QuoteImportAddress 
		{
			get { return ImportedAddress ; } 
			set { ImportedAddress = value ; } 
		}
		public string QuoteImportCity 
		{
			get { return ImportedCity ; } 
			set { ImportedCity = value ; } 
		}
		public string QuoteImportState 
		{
			get { return ImportedState ; } 
			set { ImportedState = value ; } 
		}
		public string QuoteImportZip 
		{
			get { return ImportedZip ; } 
			set { ImportedZip = value ; } 
		}
		public string QuoteImportCountry 
		{
			get { return ImportedCountry ; } 
			set { ImportedCountry = value ; } 
		}
		public string QuoteImportPhone 
		{
			get { return ImportedPhone ; } 
			set { ImportedPhone = value ; } 
		}
		public string QuoteImportFax 
		{
			get { return ImportedFax ; } 
			set { ImportedFax = value ; } 
		}
		public string QuoteImportEmail 
		{
			get { return ImportedEmail ; } 
			set { ImportedEmail = value ; } 
		}
		public string QuotePO 
		{
			get { return PO ; } 
			set { PO = value ; } 
		}
		public string QuoteInvoiceNum 
		{
			get { return InvoiceNum ; } 
			set { InvoiceNum = value ; } 
		}
		public string QuoteInvoiceDate 
		{
			get { return InvoiceDate ; } 
			set { InvoiceDate = value ; } 
		}
		public string QuoteOrderNum 
		{
			get { return OrderNum ; } 
			set { OrderNum = value ; } 
		}
		public string QuoteOrderDate 
		{
			get { return OrderDate ; } 
			set { OrderDate = value ; } 
		}
		public string QuoteDeliveryDate 
		{
			get { return DeliveryDate; } 
			set { DeliveryDate = value; } 
		}

		public string GroupSortOption_SortParameter
		{
			get { return m_strGroupSortOption_SortParameter; }
			set { m_strGroupSortOption_SortParameter = value; }
		}
		public string GroupSortOption_GroupBy
		{
			get { return m_strGroupSortOption_GroupBy; }
			set { m_strGroupSortOption_GroupBy = value; }
		}
		public string GroupSortOption_SortBy
		{
			get { return m_strGroupSortOption_SortBy; }
			set { m_strGroupSortOption_SortBy = value; }
		}

		/// <summary>
		/// For each design-tool metskin row, finds the matching non-comment line in tblOrder, opens
		/// a gap in RecordID right after it and inserts an associated-product comment row there
		/// that links back to that line's UID.
		/// </summary>
		private void AddDToolMetSkinCommentRecords()
		{
			int iParentRecID = 0;
			int iNewUID = 0;
			string strParentSku = "";
			string strParentSkuDesc = "";
			// allow access to order table
			string strTable = "tblOrder";

			try
			{
				// don't allow executing this subroutine; if there are no design tools
				if (dsQuote.Tables["tblDT_Metskins"].Rows.Count==0) return;

				foreach (DataRow drMet in dsQuote.Tables["tblDT_Metskins"].Rows)
				{
					// Stays -1 when no order line matches, which is what prevents a comment row
					// from being added for this metskin.
					int iLastMetchildRecID = -1;
					int iLastMetchildUID = 0;
					iParentRecID =0;
					iNewUID = 0;
					double dMetBoxQty = 0;
					double dMetPPBU = 0;
					double dMetToolQty = 0;
					string strMetParentSku = "NA";
					string strMetParentSkuDesc = "NA";
					string strMetCommentSku = "NA";
					string strMetCommentQtyUnits = "";
					string strMetCommentSku2 = "NA";
					string strMetCommentSku3 = "NA";
					string strMetAsType = "Zenvono DesignTools";
					strParentSku = "";
					strParentSkuDesc = "";
					strMetCommentQtyUnits = "";
					// Metskin columns read: 0 SKU, 1 description, 7 box quantity, 8 pieces beyond
					// full boxes, 11 tool quantity, 14 unit; the casts require columns 7, 8 and 11
					// to hold doubles.
					strParentSku = drMet[0].ToString();
					strParentSkuDesc = drMet[1].ToString();
					dMetBoxQty = (double)drMet[7];
					dMetPPBU = (double)drMet[8];
					dMetToolQty = (double)drMet[11];
					strMetCommentQtyUnits = drMet[14].ToString();
					double dToolTotQty = dMetToolQty;
					// For LF the order quantity is rebuilt from boxes and pieces. With box 2,
					// pieces 5, tool qty 3: rounding on gives (2+1)*3 = 9; rounding off gives 2*3
					// = 6 plus Ceiling(15/12) = 2, so 8.
					if (strMetCommentQtyUnits.ToUpper()=="LF")
					{
						if (objData.RndLFlengthsYN)
						{
							if (dMetPPBU > 0) { dToolTotQty = (dMetBoxQty + 1) * (dMetToolQty); }
								else { dToolTotQty = (dMetBoxQty) * dMetToolQty; }
						}
						else
						{
							double dPartialBox = dMetBoxQty * dMetToolQty;
							double dPartialPiece = (dMetPPBU * dMetToolQty);
							double dPartialBoxesToPieces = 0;
							if (dPartialPiece > 0) dPartialBoxesToPieces = System.Math.Ceiling(dPartialPiece / 12);
							double dToolTotQty2 = dPartialBox + dPartialBoxesToPieces;
							dToolTotQty = dToolTotQty2;
						}
					}
					// For LI, boxes are turned into pieces at 12 each: ((2*12)+5)*3 = 87 with the
					// numbers above.
					if (strMetCommentQtyUnits.ToUpper()=="LI")
					{ dToolTotQty = ((dMetBoxQty * 12) + dMetPPBU) * dMetToolQty; }
					// Both strings are escaped for the Select filter before being placed between
					// single quotes.
					strMetParentSku = classMisc.format_string(strParentSku,1);
					strMetParentSkuDesc = classMisc.format_string(strParentSkuDesc,1);
					// Matches only non-comment order lines with the same SKU, description and
					// exact computed quantity; the quantity is written into the filter using the
					// double's default text form.
					strExpr = "LPakSku = '" + strMetParentSku + "' AND LPakSkuDescription = '" + strMetParentSkuDesc +
						"' AND Qty = " + dToolTotQty + " AND CommentRecordYN = false";						
					foundRows = dsQuote.Tables[strTable].Select(strExpr);

					if (foundRows.Length>0)
					{
						// When several lines match, the values from the last one are the ones
						// kept.
						foreach (DataRow drParent in foundRows)
						{
							iParentRecID = (int) drParent[23] ;
							// The comment row will take the slot directly after its parent line.
							iParentRecID += 1 ;
							iLastMetchildRecID = iParentRecID;
							iLastMetchildUID = (int)drParent[51];
							strMetCommentSku = drParent[10].ToString();
							strMetCommentQtyUnits = drParent[21].ToString();
							strMetCommentSku3 = drParent[30].ToString();
							strMetCommentSku2 = drParent[48].ToString();
						}
						// Every row at or after that slot moves down by one, so the new row's
						// RecordID does not collide with an existing one.
						strExpr = "RecordID >= " + iParentRecID;
						strSort = "RecordID Asc";
						DataRow[] foundRows2 = dsQuote.Tables[strTable].Select(strExpr, strSort) ;
						// increment order of records to accomodate new comment rows
						foreach(DataRow drGrid in foundRows2)
						{
							iParentRecID = (int)drGrid[23];
							drGrid[23] = iParentRecID+1;
						}
					}					
					// Only reached with a value above -1 when a parent line was found above.
					if (iLastMetchildRecID>-1)
					{
						// The new row gets its own UID; column 54 below stores the parent's UID so
						// the comment can be tied back to its line.
						iNewUID = ASSIGN_UNIQUE_ID();
						gridRow = dsQuote.Tables[strTable].NewRow() ;
						gridRow[0] = strMetAsType;
						gridRow[1] = "";
						gridRow[2] = strParentSkuDesc;
						gridRow[3] = 0;
						gridRow[4] = 0;	// margin
						gridRow[5] = 0;	// markup
						gridRow[6] = 0;	// retail
						gridRow[7] = "";
						gridRow[8] = 0;
						gridRow[9] = 0;	// total
						gridRow[10] = strMetCommentSku;	
						gridRow[11] = "";	// color2						
						gridRow[12] = 0;		// material type						
						gridRow[13] = strMetAsType;		// assoc product type						
						gridRow[14] = "";		// assoc product description						
						gridRow[15] = 0;		// assoc product cost						
						gridRow[16] = 0;		// assoc product margin						
						gridRow[17] = 0;		// assoc product markup						
						gridRow[18] = 0;		// assoc product retail						
						gridRow[19] = 0;		// assoc product discount						
						gridRow[20] = "C";		// assoc price level factor						
						gridRow[21] = strMetCommentQtyUnits;	// product unit of measure 	
						// Columns 22 and 35 are true for this inserted row.
						gridRow[22] = true;			
						gridRow[23] = iLastMetchildRecID;			
						gridRow[24] = "";			
						gridRow[25] = false;			
						gridRow[26] = false;			
						gridRow[27] = "";			
						gridRow[28] = 0;			
						gridRow[29] = "";			
						gridRow[30] = strMetCommentSku3;			
						gridRow[31] = "";			
						gridRow[32] = "";			
						gridRow[33] = "";			
						gridRow[34] = false;			
						gridRow[35] = true;			
						gridRow[36] = false;			
						gridRow[37] = false;			
						gridRow[38] = 0;			
						gridRow[39] = "";			
						gridRow[40] = "";			
						gridRow[41] = false;			
						gridRow[42] = false;			
						gridRow[43] = false;			
						gridRow[44] = "";			
						gridRow[45] = false;			
						gridRow[46] = false;			
						gridRow[47] = "";			
						gridRow[48] = strMetCommentSku2;			
						gridRow[49] = false;			
						gridRow[50] = 0;			
						gridRow[51] = iNewUID;			
						// Column 52 holds the comment type; AssignIDs_AssociatedProductComments
						// selects rows by this exact text.
						gridRow[52] = "Associated Product";		// assoc product comment type				
						gridRow[53] = strMetAsType;			
						gridRow[54] = iLastMetchildUID;			
						gridRow[55] = 1;		
						gridRow[56] = 0;	
						gridRow[57] = 0;	
						gridRow[58] = 0;	
						gridRow[59] = 1;		
						gridRow[60] = "";
						gridRow[61] = 0;			
						gridRow[62] = true;	
						gridRow[63] = 0;
						gridRow[64] = 1;		// parent UseAsQuantity
						gridRow[65] = 0;			
						gridRow[66] = 0;			
						gridRow[67] = 0;			
						gridRow[68] = 0;			
						gridRow[69] = 0;			
						gridRow[70] = 0;			
						gridRow[71] = 0;			
						gridRow[72] = 0;
						gridRow[73] = 0;
						gridRow[74] = 0;
						gridRow[75] = 0;
						gridRow[76] = 0;
						gridRow[77] = "";
						gridRow[78] = "";
						gridRow[79] = "";
						gridRow[80] = "";
						gridRow[81] = "";
						gridRow[82] = "";
						// add new grid row to form's grid
						dsQuote.Tables[strTable].Rows.Add(gridRow);
						// Called after each insertion, so every later metskin searches a table
						// that already contains the earlier comment rows.
						UpdateQuoteRecordIDs() ;
					}
				}
				// Set whenever the metskin table had rows, even if no order line matched and
				// nothing was inserted.
				ModifiedYN = true ;
			}
			catch (Exception e)
			{
				// Errors are shown with the AMC tag; rows already inserted before the failure stay
				// in the table.
				classMisc.displayMessage(e.Message, "C_Quote:AMC", true, true) ;
			}
		}

		/// <summary>
		/// For every associated-product comment row, writes into column 54 its own UID from column
		/// 51 minus one; for example, UID 41 gives 40.
		/// </summary>
		private void AssignIDs_AssociatedProductComments()
		{
			string strTable = "tblOrder";

			try
			{
				// get associated product comments
				strExpr = "CommentRecordYN = True AND CommentType = 'Associated Product'";
				// The filter requires both the comment flag and the exact type text "Associated
				// Product".
				foundRows = dsQuote.Tables[strTable].Select(strExpr) ;

				foreach (DataRow dr in foundRows)
				{
					int iParentRecordID = (int) dr[51];
					dr[54] = iParentRecordID-1;    // ParentUID
				}
			}
			catch (Exception e)
			{
				classMisc.displayMessage(e.Message, "C_Quote:AID APC", true, true) ;
			}
		}

		/// <summary>
		/// Reads the extra SKUs and quantities stored for strProjectName, looks each one up in
		/// tblProducts and appends it to tblOrder as a new line after the last original record,
		/// with its own RecordID and UID.
		/// </summary>
		private void AddExtraProductsToImport(string strProjectName)
		{
			int iGridTableRecID = 1;
			int iGridTableUID = -1;

			double dProductQty = 0;
			double dProductCost = 0;
			double dProductRetail = 0;
			double dProductMargin = 0;
			double dProductMarkup = 0;

			string strProductSku = "";
			string strProductDescription = "";
			string strProductColor = "";

			string strWithParent = "Misc";
			string strAsType = "Misc";
			string strTable = "tblOrder";

			try
			{
				clsDB_SQL oDBSql = new clsDB_SQL();

				// Cleared first so rows from an earlier import do not get appended a second time.
				dsQuote.Tables["tblImportExtraProducts"].Rows.Clear();
				m_strSQL = "SELECT sku, Qty";
				m_strSQL = m_strSQL + " FROM tblImportExtraProducts";
				// A null project name becomes empty, and single quotes are doubled so the name
				// stays inside the SQL string literal.
				m_strSQL = m_strSQL + " WHERE AppName = '" + (strProjectName ?? "").Replace("'", "''") + "'";
				// run query and get a dataset
				bool bOk = oDBSql.PopulateTable(m_strSQL, "tblImportExtraProducts", dsQuote);
				// A failed query or an empty result leaves the order table unchanged and
				// ModifiedYN untouched.
				if ( bOk  == false ) return;

				if (dsQuote.Tables["tblImportExtraProducts"].Rows.Count==0) return;

				// get last record id in grid table
				strExpr = "RecordID >= 0";
				//This next expression is in descending order
				strSort = "RecordID Desc";
				// Rows sorted by descending RecordID, so the first row is the highest one; its
				// column 1 is the value read next.
				DataRow[] foundRows2 = dsQuote.Tables["tblOriginalOrderIDs"].Select(strExpr, strSort) ;
				// get record from order table
				if (foundRows2.Length>0)
				{
					iGridTableRecID = (int) foundRows2[0][1];
				}
	
				// New lines start one past that value; if tblOriginalOrderIDs is empty, the first
				// extra line gets RecordID 2.
				iGridTableRecID += 1 ;
				// Only one UID is requested; later rows take the next integers by the increment at
				// the end of the loop.
				iGridTableUID = ASSIGN_UNIQUE_ID();

				foreach (DataRow drShip in dsQuote.Tables["tblImportExtraProducts"].Rows)
				{
					strProductSku = drShip[0].ToString();
					// The Qty column must hold a double for this cast.
					dProductQty = (double)drShip[1];
					string strFormattedSku = classMisc.format_string(strProductSku, 1) ;
					strExpr = "Sku = '" + strFormattedSku +"'";
					strProductDescription = "";
					strProductColor = "";
					dProductCost = 0;
					strWithParent = "Misc";
					strAsType = "Misc";
					// If the SKU is not in tblProducts, the line is still added with an empty
					// description and color and a cost of 0.
					foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr);
					foreach (DataRow drProduct in foundRows)
					{
						strProductDescription = drProduct[1].ToString() ;
						strProductColor = drProduct[2].ToString();
						dProductCost = (double)drProduct[4];
					}
					
					// Retail is set equal to cost, and margin and markup are computed from that
					// pair.
					dProductRetail = dProductCost;
					dProductMargin = this.calculateMargin(dProductCost, dProductRetail);
					dProductMarkup = this.calculateMarkup(dProductCost, dProductRetail);

					// Only for this project name are delivery, load and offload items grouped as
					// Delivery; every other item stays in Misc.
					if (strProjectName=="20-20 Kitchen") 
					{
						if ((strProductDescription.ToUpper()=="DELIVERY")
							|| (strProductDescription.ToUpper()=="LOAD")
							|| (strProductDescription.ToUpper()=="OFFLOAD"))
						{ strWithParent = "Delivery"; strAsType = "Delivery"; }
					}
					gridRow = dsQuote.Tables[strTable].NewRow() ;
					gridRow[0] = strProjectName;
					gridRow[1] = strProductSku;	
					gridRow[2] = strProductDescription;	
					gridRow[3] = dProductCost;	
					gridRow[4] = dProductMargin;	
					gridRow[5] = dProductMarkup;	
					gridRow[6] = dProductRetail;	
					gridRow[7] = strProductColor;	 
					gridRow[8] = dProductQty;			
					gridRow[9] = dProductQty * dProductRetail;			
					gridRow[10] = "Extra Product";	
					gridRow[11] = "Black";	
					gridRow[12] = 0;
					gridRow[13] = "";		
					gridRow[14] = "";		
					gridRow[15] = 0;		
					gridRow[16] = 0;		
					gridRow[17] = 0;		
					gridRow[18] = 0;		
					gridRow[19] = 0;		
					gridRow[20] = "C";		
					gridRow[21] = strWithParent;	 
					gridRow[22] = false;			
					gridRow[23] = iGridTableRecID;			
					gridRow[24] = "";			
					gridRow[25] = false;			
					gridRow[26] = false;			
					gridRow[27] = "";			
					gridRow[28] = 0;			
					gridRow[29] = "";			
					gridRow[30] = "";			
					gridRow[31] = "";			
					gridRow[32] = "";			
					gridRow[33] = "";			
					gridRow[34] = false;			
					gridRow[35] = true;			
					gridRow[36] = false;			
					gridRow[37] = false;			
					gridRow[38] = 0;			
					gridRow[39] = "";			
					gridRow[40] = "";			
					gridRow[41] = false;			
					// Tax flags come from the current option settings in objData.
					gridRow[42] = objData.OptionApplyTax1RateYN;			
					gridRow[43] = objData.OptionApplyTax2RateYN;			
					gridRow[44] = "";			
					gridRow[45] = false;			
					gridRow[46] = false;			
					gridRow[47] = "";			
					gridRow[48] = strAsType;			
					gridRow[49] = objData.OptionApplyTax3RateYN;			
					gridRow[50] = 0;			
					gridRow[51] = iGridTableUID;			
					gridRow[52] = "";		
					gridRow[53] = "";		
					gridRow[54] = 0;		
					gridRow[55] = 1;		
					gridRow[56] = 1;	
					gridRow[57] = dProductCost;	
					gridRow[58] = dProductCost;	
					gridRow[59] = 1;		
					gridRow[60] = strProductColor;		
					gridRow[61] = dProductQty;			
					gridRow[62] = true;	
					gridRow[63] = 0;	
					gridRow[64] = 1;			
					gridRow[65] = 0;	
					gridRow[66] = 0;	
					gridRow[67] = 0;	
					gridRow[68] = 0;	
					gridRow[69] = 0;	
					gridRow[70] = 0;	
					gridRow[71] = 0;	
					gridRow[72] = 0;	
					gridRow[73] = 0;	
					gridRow[74] = 0;	
					gridRow[75] = 0;	
					gridRow[76] = 0;	
					gridRow[77] = "";	
					gridRow[78] = "";	
					gridRow[79] = "";	
					gridRow[80] = "";	
					gridRow[81] = "";
					gridRow[82] = "";
					// add new grid row to form's grid
					dsQuote.Tables[strTable].Rows.Add(gridRow);
					// RecordID and UID both advance by one per imported row.
					iGridTableRecID += 1 ;
					iGridTableUID += 1 ;
				}
				// Run only after all extra rows are in place.
				UpdateQuoteRecordIDs() ;
				UpdateShippingQty();
				ModifiedYN = true ;
			}
			catch (Exception e)
			{
				classMisc.displayMessage(e.Message, "C_Quote:AEPTI", true, true) ;
			}
		}

		/// <summary>
		/// Reprices every tblOrder line with the given SKU at newPriceLevel, recomputing margin,
		/// markup and total. It returns true when that level's retail was zero and a lower level
		/// had to be used, and false when the SKU is not in tblProducts.
		/// </summary>
		private bool calculateNewRetail(int newPriceLevel, string strSkuToUpdate)
		{
			bool bForcedPriceLevelDown = false;
			double dCost = 0 ;
			double dMargin = 0 ;
			double dMarkup = 0 ;
			double dNewRetail = 0 ;
			double dProductQty = 1 ;
			double dDiscount = 0;
			double dProductTotal = 0 ;

			try
			{
				// must surround with two single quotes when apostrophes is encountered within the Sku string
				if (classMisc.testStringForSingleDoubleQuotes(strSkuToUpdate)) strSkuToUpdate = classMisc.format_string(strSkuToUpdate,1);

				// this finds the row in the tblProducts table associated with the grid row
				strExpr = "Sku = '" + strSkuToUpdate + "'";
				foundRows = objData.dsData.Tables["tblProducts"].Select(strExpr) ;
				// don't update if the sku is not included in our database; this implies the PO has been imported
				if (foundRows.Length==0) 
					return false ;

				foreach (DataRow drProduct in foundRows)
				{
					// build column name where price resides
					string strColume = "Retail" + newPriceLevel.ToString() ;
					// retrieve the price for column accessed above
					dNewRetail = (double)drProduct[strColume];

					//	determine if default retail equals zero -- if so use the last available retail value
					if (dNewRetail==0 && newPriceLevel>1)
					{
						// Steps down one level at a time until it finds a nonzero retail or
						// reaches level 1. If Retail3 and Retail2 are 0 and Retail1 is 12, the
						// loop ends at level 1 with retail 12 and returns true. Level 1 is used
						// even if it is also zero.
						while (dNewRetail==0 && newPriceLevel!=1)
						{
							// decrease price level and assemble column name
							newPriceLevel -= 1;
							strColume = "Retail" + newPriceLevel.ToString() ;
							// retrieve the price for column accessed above
							dNewRetail = (double)drProduct[strColume]; 
							// force a change to the apparent price level
							bForcedPriceLevelDown = true;
						}
					}
				}
				// step 2. change all matching rows to new retail field and corresponding margins and markups
				// this finds the row in the grid
				strExpr = "ProductSku = '" + strSkuToUpdate + "'";
				// Every order line with this SKU gets the same new retail, whatever its quantity
				// or unit.
				foundRows = dsQuote.Tables["tblOrder"].Select(strExpr) ;
				foreach (DataRow drGrid in foundRows)
				{
					int iCurrentUnit = 1;
					int iMostAccurateInteger = 3;
					dCost = 0;
					dDiscount = 0;
					dProductQty = 1;
					iCurrentUnit = (int)drGrid[59];
					// The unit in column 59 selects which cost column is used for margin and
					// markup: unit 1 reads column 3, unit 2 reads 57 and unit 3 reads 58; any
					// other unit keeps column 3.
					switch (iCurrentUnit)
					{
						case 1:
							iMostAccurateInteger = 3;
							break;
						case 2:
							iMostAccurateInteger = 57;
							break;
						case 3:
							iMostAccurateInteger = 58;
							break;
					}
					dCost = (double)drGrid[iMostAccurateInteger];
					// The existing discount is applied to this new total before column 50 is
					// cleared below.
					dDiscount = (double)drGrid[50];
					dProductQty = (double)drGrid[61];
					// assign new retail
					drGrid[6] = dNewRetail;
					dMargin = calculateMargin(dCost, dNewRetail);
					// assign new margin
					drGrid[4] = dMargin;
					dMarkup = calculateMarkup(dCost, dNewRetail);
					// assign new markup
					drGrid[5] = dMarkup;
					dProductTotal = calculateProductTotal(dProductQty, dNewRetail, dDiscount);
					// update total
					drGrid[9] = dProductTotal;
					// "C" is kept unless tblPriceLevelFactorValues has a row whose UID equals the
					// final, possibly lowered, level; if several match, the last one wins.
					string strPLF = "C";
					strExpr = "UID = " + newPriceLevel;
					// Reassigning foundRows here does not disturb the enclosing foreach, which
					// keeps iterating the array it captured when it started.
					foundRows = objData.dsData.Tables["tblPriceLevelFactorValues"].Select(strExpr) ;
					foreach(DataRow drPriceLevelFactor in foundRows)
					{
						strPLF = drPriceLevelFactor[1].ToString();
					}
					drGrid[20] = strPLF;
					// The discount is cleared after use, so a later repricing of the same line
					// computes its total with no discount.
					drGrid[50] = 0;
				}
			}
			catch (Exception e)
			{
				classMisc.displayMessage(e.Message, "C_Quote:CNR", true, true) ;
			}
			// After an exception the flag is returned as it stood when the error occurred.
			return bForcedPriceLevelDown;
		}
	}
}
