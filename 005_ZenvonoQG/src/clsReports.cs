/*
 * Keeps the report designer's settings in an in-memory DataSet and moves them between that DataSet
 * and XML files under the data folder. The constructor resolves the data folder and builds every
 * table with a fixed column order, and Save, SingleReportExport and the validators read cells by
 * that order. OpenFileXML fills the persisted tables from QGreports.xml, and Save writes them all
 * back through a temporary file. SingleReportExport writes one report's rows to its own file, and
 * SingleReportImport reads such a file, checks its version and appends its rows under a fresh
 * ReportID. Most methods catch their own exceptions and show them through Misc.displayMessage, so
 * a caller sees failure only as a false or empty result where one is returned.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Xml;

namespace Zenvono.QG
{
	/// <summary>
	/// One instance owns dsReports and its tables. The constructor only creates empty tables, so
	/// OpenFileXML has to run before callers read, edit, validate or save report settings.
	/// </summary>
	public class clsReports
	{
		/// <summary>
		/// Group codes stored in RD_tblReportDetailOptions (column 14 for the primary group,
		/// column 37 for the secondary), as the Report Designer writes them.
		/// </summary>
		public enum GroupProperties
		{
			/// <summary>
			/// Zero is also the value validateOptions writes into the primary group column when it
			/// finds a negative code there.
			/// </summary>
			GroupNone = 0,
			GroupProject = 1,
			GroupCategory = 2,
			GroupList = 3,
			GroupCPhase = 4,
			GroupManufacturer = 5,
			GroupUsage = 6
		}

		#region Variables

		/// <summary>
		/// Every error message title starts with this text plus a short suffix, such as ":Op" or
		/// ":Sv", that tells which method caught the exception.
		/// </summary>
		private const string MSG_TITLE = "Reports";
		/// <summary>
		/// Save and SingleReportExport write this as the Version element. SingleReportImport
		/// refuses any file whose Version is not exactly equal to it, so changing it makes every
		/// earlier single-report export unimportable.
		/// </summary>
		private const double QB_REPORTS_VERSION = 2.5;

		/// <summary>
		/// Scratch text for message boxes, built up in pieces and overwritten by each method that
		/// reports something.
		/// </summary>
		private string msg;
		/// <summary>
		/// strExpr, strSort and foundRows are scratch state shared by every method that calls
		/// DataTable.Select. Each method assigns them just before its Select, so no value is meant
		/// to carry over from one call to the next.
		/// </summary>
		private string strExpr;
		private string strSort;

		private string appPath;
		/// <summary>
		/// Root of the data folder. The schema path is appended with no leading separator, so the
		/// value has to end with a backslash, as the default in SetPaths does; the data file paths
		/// add their own "\\Data\\" segment.
		/// </summary>
		private string m_strPath_Data;

		private DataRow[] foundRows;

		/// <summary>
		/// Created before SetPaths and createDsTables run, because both report their errors through
		/// it.
		/// </summary>
		private Misc classMisc;
		/// <summary>
		/// Supplies the company logo and banner settings that SingleReportImport and
		/// validateOptions check before keeping a header choice that needs a picture.
		/// </summary>
		private clsData objData;

		/// <summary>
		/// False after construction. Within this class only OpenFileXML sets it to true, when it
		/// seeds default MVP rows that the file lacked; Save does not reset it.
		/// </summary>
		public bool DataModifiedYN;

		/// <summary>
		/// Public so that callers can bind to and edit the tables directly. Code that indexes
		/// columns by number depends on the column order fixed in createDsTables.
		/// </summary>
		public DataSet dsReports;

		#endregion

		/// <summary>
		/// The order of the steps matters: the message helper first, then the DataSet, then paths,
		/// then the tables that go into the DataSet.
		/// </summary>
		public clsReports()
		{
			classMisc = new Misc();
			dsReports = new DataSet();

			// Only the folder is resolved here; no file is read, so every table stays empty until
			// OpenFileXML runs.
			SetPaths();

			objData = new clsData();

			// Needs dsReports from above, since every table is added to it.
			createDsTables();
			DataModifiedYN = false;
		}

		/// <summary>
		/// Adds fifteen tables to dsReports. Column order is part of the contract: Save,
		/// SingleReportExport, SingleReportImport and both validators read cells by ordinal, so
		/// inserting a column anywhere except at the end of a table shifts every later index they
		/// use. Calling this a second time on the same DataSet would fail on the first duplicate
		/// table name, and the catch would only show the message.
		/// </summary>
		private void createDsTables()
		{
			// If any step throws, the tables added before it stay in place and the rest are
			// missing. Later lookups by name then return null, and the methods that use those
			// tables fail inside their own catch blocks.
			try
			{
				// tblReportProjects ----------------------------------
				DataColumn dCol;
				// The first group of tables pairs a name column with an IncludeYN flag. No method
				// in this class loads or saves them, but clearDsTable can empty any of them by
				// name.
				DataTable dt = new DataTable("tblReportProjects");

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "ProjectName";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "Job";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// tblReportCategories ----------------------------------
				dt = new DataTable("tblReportCategories");

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "CategoryName";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeYN";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// tblReportCPhase ----------------------------------
				dt = new DataTable("tblReportCPhase");

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "Name";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeYN";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// tblReportUsage ----------------------------------
				dt = new DataTable("tblReportUsage");

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "Name";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeYN";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// tblReportMfg ----------------------------------
				dt = new DataTable("tblReportMfg");

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "Name";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeYN";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// tblGroups ----------------------------------
				dt = new DataTable("tblGroups");

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "GroupID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "GroupName";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);
				// tblGroupByFilter ---------------------------------
				dt = new DataTable("tblGroupByFilter");

				// Rows are keyed by ReportID alone, so one report can own several Group rows. Save
				// and the export write them as they are, and the import rewrites only the
				// ReportID.
				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "ReportID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "Group";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// tblMVPreports -------------------------------
				dt = new DataTable("tblMVPreports");

				// When OpenFileXML seeds the defaults, ReportID and SortID both get the loop
				// index, so the seeded reports sort in the order in which they are created.
				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "ReportID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "ReportName";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "ActiveYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "QuickPrintYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "SortID";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// RD_tblReportDetailOptions -------------------------------
				dt = new DataTable("RD_tblReportDetailOptions");

				// Column ordinals that the writers and validators rely on: HeaderID 1, GroupID 14,
				// CompanyHeaderSectionHeight 21, ExternalFile 25, GroupBySortID 30, GroupID_2ndry
				// 37, and IncludeTotalCostYN last at 40.
				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "ReportID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				// Header code read as (int) by validateOptions and SingleReportImport. The import
				// treats 1 as font only, 2 as logo and text and 3 as banner, and validateOptions
				// resets invalid codes to 0.
				dCol.ColumnName = "HeaderID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeCustInfoYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeNotesYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeTaxsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeDisclaimerYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeQuoteDateYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "PrintPdfYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "PrintRtfYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "PrintHtmlYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "SortProjectYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "SortCategoryYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "SortProductSkuYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "SortProductNameYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				// Ordinal 14, the primary group code. validateOptions unboxes it with (int), so a
				// null cell there makes validation stop in its catch.
				dCol.ColumnName = "GroupID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeSubTotalsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "CombineSimilarProductsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeLPakDetailsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "FilterRecordsCentralStatesYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "SortCPhaseYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeQuoteTotalsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				// Ordinal 21, unboxed with a direct (double) cast when written. A null cell raises
				// InvalidCastException and ends Save or the export in the catch.
				dCol.DataType = System.Type.GetType("System.Double");
				dCol.ColumnName = "CompanyHeaderSectionHeight";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "DisplayProductRecordsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeDToolsSummaryYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeDToolsImagesYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "ExternalFile";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeCustSignature";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeEstSignature";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "HideDisplayRecordsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeCommentsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "GroupBySortID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "UseDefaultExtFileYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeNonListedGroupsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeGrandTotalYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeCustomerShipToYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeTotalWeightYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeEstimateDetailsYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				// Ordinal 37, the secondary group code. Save writes it as text with no range
				// check.
				dCol.ColumnName = "GroupID_2ndry";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "SortByQuoteGridYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "Display2020CabinetsOnlyYN";
				dt.Columns.Add(dCol);

				// Ordinal 40 and the last detail column written. A new detail column has to be
				// added after this one, and its writer code added after this one's, to keep the
				// ordinals already in use stable.
				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeTotalCostYN";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// RD_tblReportLayoutOptions -------------------------------
				dt = new DataTable("RD_tblReportLayoutOptions");

				// validateReportLayout reads PortraitYN at ordinal 1 and the left and right
				// margins at ordinals 4 and 5 to compute the usable page width.
				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "ReportID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "PortraitYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "MarginTop";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "MarginBtm";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "MarginLft";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "MarginRht";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.String");
				dCol.ColumnName = "HeaderFont";
				dt.Columns.Add(dCol);

				// Written with the culture converter, like the other double columns.
				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "HeaderFontSize";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.String");
				dCol.ColumnName = "HeaderFontStyle";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.String");
				dCol.ColumnName = "BodyFont";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "BodyFontSize";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.String");
				dCol.ColumnName = "BodyFontStyle";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// RD_GRID_tblReport -------------------------------
				dt = new DataTable("RD_GRID_tblReport");

				// The report list. validateOptions walks these rows, and SingleReportImport takes
				// the next ReportID from the highest value found here.
				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "ReportID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "ReportName";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "ReportTitle";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "ActiveYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "Seq";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				// Ordinals 5 and 6 hold ProgramReportYN and BomReportYN. SingleReportImport fills
				// them from columns 5 and 6 of the imported tblReport row.
				dCol.ColumnName = "ProgramReportYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Boolean");
				dCol.ColumnName = "BomReportYN";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// RD_tblReportLayout ---------------------------------
				dt = new DataTable("RD_tblReportLayout");

				// One row per report column. validateReportLayout adds up ColumnWidth (ordinal 6)
				// plus ColumnSpacing (ordinal 8) for each row whose IncludeYN (ordinal 2) is true.
				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "ReportID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "Column";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.String");
				dCol.ColumnName = "ColumnName";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Int32");
				dCol.ColumnName = "Seq";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.String");
				dCol.ColumnName = "Alignment";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "ColumnWidth";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "ColumnHeight";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "ColumnSpacing";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "WrapTextYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "ColumnStartLocation";
				dt.Columns.Add(dCol);
				
				dsReports.Tables.Add(dt);

				// RD_GRID_tblReportLayout ---------------------------------
				dt = new DataTable("RD_GRID_tblReportLayout");

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "Column";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.String");
				dCol.ColumnName = "ColumnName";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Int32");
				dCol.ColumnName = "Seq";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.String");
				dCol.ColumnName = "Alignment";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "ColumnWidth";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "ColumnHeight";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "ColumnSpacing";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "WrapTextYN";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Double");
				dCol.ColumnName = "ColumnStartLocation";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// RD_tblCategory -------------------------------
				dt = new DataTable("RD_tblCategory");

				// Category choices per report, keyed by ReportID. OpenFileXML loads these rows
				// only when the file has a tblCategory table.
				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.Int32");
				dCol.ColumnName = "ReportID";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "CategoryName";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeYN";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);

				// RD_GRID_tblCategory -------------------------------
				dt = new DataTable("RD_GRID_tblCategory");

				dCol = new DataColumn();
				dCol.DataType = System.Type.GetType("System.String");
				dCol.ColumnName = "CategoryName";
				dt.Columns.Add(dCol);

				dCol = new DataColumn();
				dCol.DataType = Type.GetType("System.Boolean");
				dCol.ColumnName = "IncludeYN";
				dt.Columns.Add(dCol);

				dsReports.Tables.Add(dt);
			}
			catch (Exception ex)
			{
				// A failure is shown as a message, and the constructor goes on to clear
				// DataModifiedYN as if the tables had been built.
				classMisc.displayMessage(ex.Message, MSG_TITLE + ":CT", true, true);
			}
		}

		/// <summary>
		/// Empties the detail, layout and group tables. tblMVPreports,
		/// RD_GRID_tblReport and RD_tblCategory keep their rows.
		/// </summary>
		public void clearTables()
		{
			try
			{
				dsReports.Tables["RD_tblReportDetailOptions"].Rows.Clear();
				dsReports.Tables["RD_tblReportLayoutOptions"].Rows.Clear();
				dsReports.Tables["RD_tblReportLayout"].Rows.Clear();
				dsReports.Tables["tblGroupByFilter"].Rows.Clear();
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, MSG_TITLE + ":Clr TS", true, true);
			}
		}

		/// <summary>
		/// The Tables indexer returns null for an unknown name, so a misspelt or missing table is
		/// skipped silently instead of raising.
		/// </summary>
		public void clearDsTable(string TableName)
		{
			try
			{
				if (dsReports.Tables[TableName] != null)
				{
					dsReports.Tables[TableName].Rows.Clear();
				}
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, MSG_TITLE + ":Clr T", true, true);
			}
		}

		/// <summary>
		/// Replaces the contents of the seven persisted tables with the data in QGreports.xml and
		/// returns true on success. It can also return true after filling the MVP list with
		/// defaults, and then DataModifiedYN is set so that the caller knows the data differs from
		/// the file.
		/// </summary>
		public bool OpenFileXML()
		{
			string strQuoteDataPath = "";
			DataSet dsTemp = new DataSet();
			DataRow myRow;
			int i;
			bool MvpActiveYN, QuickPrintYN;
			string ReportName = "";

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// All seven tables are emptied before anything is read. If the read fails
				// part-way, they hold only the rows imported before the error, not the previous
				// data.
				clearTables();
				dsReports.Tables["RD_GRID_tblReport"].Rows.Clear();
				dsReports.Tables["tblMVPreports"].Rows.Clear();
				dsReports.Tables["RD_tblCategory"].Rows.Clear();
				strQuoteDataPath = m_strPath_Data + "\\Data\\QGreports.xml";
				clsUpdateXML objUpdXML = new clsUpdateXML();
				// Runs before the schema and data are read, on the file named by the two node
				// names passed here.
				objUpdXML.ValidateXML("QGreports", "QGreports");  // Starting Node Name, Ending Node Name
				// The schema is loaded first so that ReadXml with IgnoreSchema maps elements into
				// those typed tables and discards any element that has no matching table or
				// column. That typing is why "1" and "0" arrive as booleans and why the later
				// (double) and (bool) casts work.
				dsTemp.ReadXmlSchema(m_strPath_Data + "Schemas\\QGreport.xsd");
				dsTemp.ReadXml(strQuoteDataPath, XmlReadMode.IgnoreSchema);

				XmlDataDocument xmldoc;

				xmldoc = new XmlDataDocument(dsTemp);
				
				foreach (DataRow dRow in dsTemp.Tables["QGreports"].Rows)
				{
					double rptVer = (double)dRow[0];
				}
				
				// ImportRow copies values into columns of the same name, so the file's tblReport
				// columns land in the RD_GRID_tblReport columns that share their names. A column
				// the file lacks stays DBNull, and Save later rejects it.
				foreach (DataRow dRow in dsTemp.Tables["tblReport"].Rows)
				{
					dsReports.Tables["RD_GRID_tblReport"].ImportRow(dRow);
				}
				// tblReport, the two option tables, tblReportLayout and tblGroupByFilter are used
				// without a null check, so a schema that did not define one of them would raise
				// here and end in the catch.
				foreach (DataRow dRow in dsTemp.Tables["tblReportDetailOptions"].Rows)
				{
					dsReports.Tables["RD_tblReportDetailOptions"].ImportRow(dRow);
				}
				foreach (DataRow dRow in dsTemp.Tables["tblReportLayoutOptions"].Rows)
				{
					dsReports.Tables["RD_tblReportLayoutOptions"].ImportRow(dRow);
				}
				foreach (DataRow dRow in dsTemp.Tables["tblReportLayout"].Rows)
				{
					dsReports.Tables["RD_tblReportLayout"].ImportRow(dRow);
				}
				foreach (DataRow dRow in dsTemp.Tables["tblGroupByFilter"].Rows)
				{
					dsReports.Tables["tblGroupByFilter"].ImportRow(dRow);
				}
				// tblCategory is optional: when the schema or file has none, RD_tblCategory simply
				// stays empty.
				if (dsTemp.Tables["tblCategory"] != null)
				{
					foreach (DataRow dRow in dsTemp.Tables["tblCategory"].Rows)
					{
						dsReports.Tables["RD_tblCategory"].ImportRow(dRow);
					}
				}

				// When the file has no MVP list, or an empty one, a default list of 22 reports is
				// built instead of importing.
				if (dsTemp.Tables["tblMVPreports"] == null || dsTemp.Tables["tblMVPreports"].Rows.Count == 0)
				{
					// Update REPORTS XML
					for (i = 1; i <= 22; i++)
					{
						// Every seeded report starts active and excluded from quick print.
						MvpActiveYN = true;
						QuickPrintYN = false;

						switch (i)
						{
							case 1: ReportName = "MVP Summary"; break;
							case 2: ReportName = "MVP Interior Door Units"; break;
							case 3: ReportName = "MVP Interior Door Units NO Pricing"; break;
							case 4: ReportName = "MVP Interior Door Parts List"; break;
							case 5: ReportName = "MVP Interior Special Order Door Units"; break;
							case 6: ReportName = "MVP Weatherstrip Door Units"; break;
							case 7: ReportName = "MVP Weatherstrip Door Units NO Pricing"; break;
							case 8: ReportName = "MVP Weatherstrip Door Parts List"; break;
							case 9: ReportName = "MVP Weatherstrip Special Order Door Units"; break;
							case 10: ReportName = "MVP Interior Trim Consolidated"; break;
							case 11: ReportName = "MVP Interior Trim Consolidated NO Pricing"; break;
							case 12: ReportName = "MVP Interior Trim by Location"; break;
							case 13: ReportName = "MVP Interior Trim by Location NO Pricing"; break;
							case 14: ReportName = "MVP Hardware"; break;
							case 15: ReportName = "MVP Hardware NO Pricing"; break;
							case 16: ReportName = "MVP Lumber"; break;
							case 17: ReportName = "MVP Lumber NO Pricing"; break;
							case 18: ReportName = "MVP Stairs"; break;
							case 19: ReportName = "MVP Stairs NO Pricing"; break;
							case 20: ReportName = "MVP Miscellaneous"; break;
							case 21: ReportName = "MVP Miscellaneous NO Pricing"; break;
							case 22: ReportName = "MVP Special Order (non Door) Items"; break;
						}

						// tblMVPreports
						myRow = dsReports.Tables["tblMVPreports"].NewRow();
						// Writes by ordinal into ReportID, ReportName, ActiveYN, QuickPrintYN and
						// SortID, matching the column order set in createDsTables.
						myRow[0] = i;
						myRow[1] = ReportName;
						myRow[2] = MvpActiveYN;
						myRow[3] = QuickPrintYN;
						myRow[4] = i;
						dsReports.Tables["tblMVPreports"].Rows.Add(myRow);
					}
					// Marks the data as changed because the seeded rows exist only in memory until
					// Save writes them.
					DataModifiedYN = true;
				}
				else
				{

					// A non-empty list is taken as it is, with no check on its count or names.
					foreach (DataRow dRow in dsTemp.Tables["tblMVPreports"].Rows)
					{
						dsReports.Tables["tblMVPreports"].ImportRow(dRow);
					}
				}
				return (true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, MSG_TITLE + ":Op", true, true);
				return false;
			}
			finally
			{
				// The temporary DataSet is disposed and the cursor restored on both success and
				// failure.
				dsTemp.Dispose();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Writes all seven persisted tables to QGreports.xml, in the order tblReport,
		/// tblReportDetailOptions, tblReportLayoutOptions, tblReportLayout, tblCategory,
		/// tblGroupByFilter and tblMVPreports, using the element names OpenFileXML reads back.
		/// Booleans are written as "1" or "0" and doubles through clsCultural. Returns true only
		/// after the completed temporary file has been copied over the reports file.
		/// </summary>
		public bool Save()
		{
			XmlTextWriter writer = null;
			clsCultural objCulture;
			bool returnYN;
			string strTempPath = "";
			double dDouble = 0;
			bool bolValue = false;

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				objCulture = new clsCultural();

				// A null encoding makes XmlTextWriter write UTF-8. The output goes to a temporary
				// file, which replaces the reports file only once it is complete.
				strTempPath = m_strPath_Data + "\\Data\\QGreports.xml.tmp";
				writer = new XmlTextWriter(strTempPath, null);
				writer.Formatting = Formatting.Indented;

				// Save in xml format
				writer.WriteStartDocument();
				// The root element puts its children, as WriteElementString writes them, into this
				// namespace as the default namespace.
				writer.WriteStartElement("QGreports", "http://www.zenvono.com/QGreport.xsd");

				// Version & Mod Date
				writer.WriteElementString("Version", objCulture.Convert_DoubleToString(QB_REPORTS_VERSION));
				// Uses the current culture's default date format. Nothing in this class reads the
				// value back.
				writer.WriteElementString("ModificationDate", DateTime.Now.ToString());

				// RD_GRID_tblReport
				foreach (DataRow dRow in dsReports.Tables["RD_GRID_tblReport"].Rows)
				{
					writer.WriteStartElement("tblReport");
					writer.WriteElementString("ReportID", dRow[0].ToString());
					writer.WriteElementString("ReportName", dRow[1].ToString());
					writer.WriteElementString("ReportTitle", dRow[2].ToString());

					// bool.ToString gives "True" or "False", which Convert.ToBoolean parses. A
					// DBNull cell gives an empty string, which raises FormatException, so the save
					// stops in the catch and the reports file is left unchanged.
					bolValue = Convert.ToBoolean(dRow[3].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("ActiveYN", "1");
					}
					else
					{
						writer.WriteElementString("ActiveYN", "0");
					}
					writer.WriteElementString("Seq", dRow[4].ToString());
 					bolValue = Convert.ToBoolean(dRow[5].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("ProgramReportYN", "1");
					}
					else
					{
						writer.WriteElementString("ProgramReportYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[6].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("BomReportYN", "1");
					}
					else
					{
						writer.WriteElementString("BomReportYN", "0");
					}

					writer.WriteEndElement();
				}

				// RD_tblReportDetailOptions
				foreach (DataRow dRow in dsReports.Tables["RD_tblReportDetailOptions"].Rows)
				{
					writer.WriteStartElement("tblReportDetailOptions");
					writer.WriteElementString("ReportID", dRow[0].ToString());
					writer.WriteElementString("HeaderID", dRow[1].ToString());
					bolValue = Convert.ToBoolean(dRow[2].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeCustInfoYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeCustInfoYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[3].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeNotesYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeNotesYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[4].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeTaxsYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeTaxsYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[5].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeDisclaimerYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeDisclaimerYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[6].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeQuoteDateYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeQuoteDateYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[7].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("PrintPdfYN", "1");
					}
					else
					{
						writer.WriteElementString("PrintPdfYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[8].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("PrintRtfYN", "1");
					}
					else
					{
						writer.WriteElementString("PrintRtfYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[9].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("PrintHtmlYN", "1");
					}
					else
					{
						writer.WriteElementString("PrintHtmlYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[10].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("SortProjectYN", "1");
					}
					else
					{
						writer.WriteElementString("SortProjectYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[11].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("SortCategoryYN", "1");
					}
					else
					{
						writer.WriteElementString("SortCategoryYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[12].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("SortProductSkuYN", "1");
					}
					else
					{
						writer.WriteElementString("SortProductSkuYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[13].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("SortProductNameYN", "1");
					}
					else
					{
						writer.WriteElementString("SortProductNameYN", "0");
					}
					// Group codes are written as plain integer text, unlike the double columns,
					// which go through clsCultural.
					writer.WriteElementString("GroupID", dRow[14].ToString());
					bolValue = Convert.ToBoolean(dRow[15].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeSubTotalsYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeSubTotalsYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[16].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("CombineSimilarProductsYN", "1");
					}
					else
					{
						writer.WriteElementString("CombineSimilarProductsYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[17].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeLPakDetailsYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeLPakDetailsYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[18].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("FilterRecordsCentralStatesYN", "1");
					}
					else
					{
						writer.WriteElementString("FilterRecordsCentralStatesYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[19].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("SortCPhaseYN", "1");
					}
					else
					{
						writer.WriteElementString("SortCPhaseYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[20].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeQuoteTotalsYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeQuoteTotalsYN", "0");
					}
					// A direct unboxing cast, so the cell has to hold a double; the column type
					// set in createDsTables ensures that for any value that is not null.
					dDouble = (double)dRow[21];
					writer.WriteElementString("CompanyHeaderSectionHeight", objCulture.Convert_DoubleToString(dDouble));
					bolValue = Convert.ToBoolean(dRow[22].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("DisplayProductRecordsYN", "1");
					}
					else
					{
						writer.WriteElementString("DisplayProductRecordsYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[23].ToString());
					// From this element onward each detail element carries xmlns="", which takes
					// it out of the root's default namespace. These elements are therefore
					// unqualified while the earlier ones are not, and that split has to match what
					// QGreport.xsd declares for OpenFileXML to read them back.
					writer.WriteStartElement("IncludeDToolsSummaryYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[24].ToString());
					writer.WriteStartElement("IncludeDToolsImagesYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					// WriteString escapes characters such as & and <, so any file path text
					// survives the round trip.
					writer.WriteStartElement("ExternalFile");
					writer.WriteAttributeString("xmlns", "");
					writer.WriteString(dRow[25].ToString());
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[26].ToString());
					writer.WriteStartElement("IncludeCustSignature");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[27].ToString());
					writer.WriteStartElement("IncludeEstSignature");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[28].ToString());
					writer.WriteStartElement("HideDisplayRecordsYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[29].ToString());
					writer.WriteStartElement("IncludeCommentsYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					// Written as raw text, so a null cell produces an empty element rather than an
					// error.
					writer.WriteStartElement("GroupBySortID");
					writer.WriteAttributeString("xmlns", "");
					writer.WriteString(dRow[30].ToString());
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[31].ToString());
					writer.WriteStartElement("UseDefaultExtFileYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[32].ToString());
					writer.WriteStartElement("IncludeNonListedGroupsYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[33].ToString());
					writer.WriteStartElement("IncludeGrandTotalYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[34].ToString());
					writer.WriteStartElement("IncludeCustomerShipToYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[35].ToString());
					writer.WriteStartElement("IncludeTotalWeightYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[36].ToString());
					writer.WriteStartElement("IncludeEstimateDetailsYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					writer.WriteStartElement("GroupID_2ndry");
					writer.WriteAttributeString("xmlns", "");
					writer.WriteString(dRow[37].ToString());
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[38].ToString());
					writer.WriteStartElement("SortByQuoteGridYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[39].ToString());
					writer.WriteStartElement("Display2020CabinetsOnlyYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					bolValue = Convert.ToBoolean(dRow[40].ToString());
					writer.WriteStartElement("IncludeTotalCostYN");
					writer.WriteAttributeString("xmlns", "");
					if ((bolValue) == true)
					{
						writer.WriteString("1");
					}
					else
					{
						writer.WriteString("0");
					}
					writer.WriteEndElement();
					// The first of these two closes IncludeTotalCostYN; this one closes the
					// tblReportDetailOptions element for the row.
					writer.WriteEndElement();
				}

				// RD_tblReportLayoutOptions
				foreach (DataRow dRow in dsReports.Tables["RD_tblReportLayoutOptions"].Rows)
				{
					writer.WriteStartElement("tblReportLayoutOptions");
					writer.WriteElementString("ReportID", dRow[0].ToString());
					bolValue = Convert.ToBoolean(dRow[1].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("PortraitYN", "1");
					}
					else
					{
						writer.WriteElementString("PortraitYN", "0");
					}
					dDouble = (double)dRow[2];
					writer.WriteElementString("MarginTop", objCulture.Convert_DoubleToString(dDouble));
					dDouble = (double)dRow[3];
					writer.WriteElementString("MarginBtm", objCulture.Convert_DoubleToString(dDouble));
					dDouble = (double)dRow[4];
					writer.WriteElementString("MarginLft", objCulture.Convert_DoubleToString(dDouble));
					dDouble = (double)dRow[5];
					writer.WriteElementString("MarginRht", objCulture.Convert_DoubleToString(dDouble));
					// Font names and styles are written as stored, with no check.
					writer.WriteElementString("HeaderFont", dRow[6].ToString());
					// Like BodyFontSize, this size is written with the culture converter.
					dDouble = (double)dRow[7];
					writer.WriteElementString("HeaderFontSize", objCulture.Convert_DoubleToString(dDouble));
					writer.WriteElementString("HeaderFontStyle", dRow[8].ToString());
					writer.WriteElementString("BodyFont", dRow[9].ToString());
					dDouble = (double)dRow[10];
					writer.WriteElementString("BodyFontSize", objCulture.Convert_DoubleToString(dDouble));
					writer.WriteElementString("BodyFontStyle", dRow[11].ToString());
					writer.WriteEndElement();
				}

				// RD_tblReportLayout
				foreach (DataRow dRow in dsReports.Tables["RD_tblReportLayout"].Rows)
				{
					writer.WriteStartElement("tblReportLayout");
					writer.WriteElementString("ReportID", dRow[0].ToString());
					writer.WriteElementString("Column", dRow[1].ToString());
					bolValue = Convert.ToBoolean(dRow[2].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeYN", "0");
					}
					writer.WriteElementString("ColumnName", dRow[3].ToString());
					writer.WriteElementString("Seq", dRow[4].ToString());
					writer.WriteElementString("Alignment", dRow[5].ToString());
					dDouble = (double)dRow[6];
					writer.WriteElementString("ColumnWidth", objCulture.Convert_DoubleToString(dDouble));
					dDouble = (double)dRow[7];
					writer.WriteElementString("ColumnHeight", objCulture.Convert_DoubleToString(dDouble));
					dDouble = (double)dRow[8];
					writer.WriteElementString("ColumnSpacing", objCulture.Convert_DoubleToString(dDouble));
					bolValue = Convert.ToBoolean(dRow[9].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("WrapTextYN", "1");
					}
					else
					{
						writer.WriteElementString("WrapTextYN", "0");
					}
					dDouble = (double)dRow[10];
					writer.WriteElementString("ColumnStartLocation", objCulture.Convert_DoubleToString(dDouble));
					writer.WriteEndElement();
				}

				// RD_tblCategory
				foreach (DataRow dRow in dsReports.Tables["RD_tblCategory"].Rows)
				{
					writer.WriteStartElement("tblCategory");

					writer.WriteElementString("ReportID", dRow[0].ToString());
					writer.WriteElementString("CategoryName", dRow[1].ToString());
					bolValue = Convert.ToBoolean(dRow[2].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("IncludeYN", "1");
					}
					else
					{
						writer.WriteElementString("IncludeYN", "0");
					}
					writer.WriteEndElement();
				}

				// RD_tblGroupByFilter
				foreach (DataRow dRow in dsReports.Tables["tblGroupByFilter"].Rows)
				{
					writer.WriteStartElement("tblGroupByFilter");

					writer.WriteElementString("ReportID", dRow[0].ToString());
					writer.WriteElementString("Group", dRow[1].ToString());
					writer.WriteEndElement();
				}

				// tblMVPreports
				foreach (DataRow dRow in dsReports.Tables["tblMVPreports"].Rows)
				{
					writer.WriteStartElement("tblMVPreports");

					writer.WriteElementString("ReportID", dRow[0].ToString());
					writer.WriteElementString("ReportName", dRow[1].ToString());
					bolValue = Convert.ToBoolean(dRow[2].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("ActiveYN", "1");
					}
					else
					{
						writer.WriteElementString("ActiveYN", "0");
					}
					bolValue = Convert.ToBoolean(dRow[3].ToString());
					if ((bolValue) == true)
					{
						writer.WriteElementString("QuickPrintYN", "1");
					}
					else
					{
						writer.WriteElementString("QuickPrintYN", "0");
					}
					writer.WriteElementString("SortID", dRow[4].ToString());

					writer.WriteEndElement();
				}
				// Closes the QGreports root; WriteEndElement calls have to balance every start
				// element above, or the file will not parse.
				writer.WriteEndElement();
				writer.Flush();
				writer.Close();
				// Setting the writer to null keeps the finally block from flushing and closing it
				// a second time.
				writer = null;
				// The reports file is replaced only here, after the temporary file is closed. If
				// the copy throws, the catch reports it and the temporary file is left in place.
				File.Copy(strTempPath, m_strPath_Data + "\\Data\\QGreports.xml", true);
				File.Delete(strTempPath);
				returnYN = true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, MSG_TITLE + ":Sv", true, true);
				returnYN = false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
				// The writer is flushed and closed on both success and failure. After a failure
				// the temporary file keeps whatever was written before the error.
				if (writer != null)
				{
					writer.Flush();
					writer.Close();
				}
			}
			// Returned after the finally block has run, so the cursor is already restored.
			return returnYN;
		}

		/// <summary>
		/// Writes one report's rows to QGreportSR_&lt;name&gt;.xml in the Data folder and returns
		/// the full path, or "" on failure. For example, the name "Quote" gives
		/// "...\\Data\\QGreportSR_Quote.xml". The layout matches Save, filtered by ReportID, and
		/// without the MVP list. There is no temporary file: an existing file of that name is
		/// overwritten directly.
		/// </summary>
		public string SingleReportExport(int iReportID, string strReportName)
		{
			bool bolValue = false;
			double dDouble = 0;
			string strFullFilePath = "";
			XmlTextWriter writer = null;
			clsCultural objCulture;
			
         try
         {
            Cursor.Current = Cursors.WaitCursor;

            objCulture = new clsCultural();

            // The report name goes into the file name as it is, so characters that Windows forbids
            // in file names make the writer's constructor throw, and the method returns "".
            strFullFilePath = m_strPath_Data + "\\Data\\QGreportSR_" + strReportName + ".xml";
            writer = new XmlTextWriter(strFullFilePath, null);
            writer.Formatting = Formatting.Indented;
            // Save in xml format
            writer.WriteStartDocument();
            writer.WriteStartElement("QGreports", "http://www.zenvono.com/QGreport.xsd");

            // Version & Mod Date
            writer.WriteElementString("Version", objCulture.Convert_DoubleToString(QB_REPORTS_VERSION));
            writer.WriteElementString("ModificationDate", DateTime.Now.ToString());

            // RD_GRID_tblReport (ReportID)
            strExpr = "ReportID = " + iReportID;
            foundRows = dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);

            // Usually one row matches; if several rows share the ReportID, each is written as its
            // own tblReport element.
            foreach (DataRow dRow in foundRows)
            {
               writer.WriteStartElement("tblReport");
               writer.WriteElementString("ReportID", dRow[0].ToString());
               writer.WriteElementString("ReportName", dRow[1].ToString());
               writer.WriteElementString("ReportTitle", dRow[2].ToString());

               bolValue = Convert.ToBoolean(dRow[3].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("ActiveYN", "1");
               }
               else
               {
                  writer.WriteElementString("ActiveYN", "0");
               }
               writer.WriteElementString("Seq", dRow[4].ToString());

               bolValue = Convert.ToBoolean(dRow[5].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("ProgramReportYN", "1");
               }
               else
               {
                  writer.WriteElementString("ProgramReportYN", "0");
               }

               bolValue = Convert.ToBoolean(dRow[6].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("BomReportYN", "1");
               }
               else
               {
                  writer.WriteElementString("BomReportYN", "0");
               }
               writer.WriteEndElement();
            }

            // RD_tblReportDetailOptions (ReportID)
            strExpr = "ReportID = " + iReportID;
            foundRows = dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);

            foreach (DataRow dRow in foundRows)
            {
               // The detail writer repeats Save's ordinal-by-ordinal layout. A change to the
               // detail columns has to be made in both places, or exported files will no longer
               // match the saved file format.
               writer.WriteStartElement("tblReportDetailOptions");
               writer.WriteElementString("ReportID", dRow[0].ToString());
               writer.WriteElementString("HeaderID", dRow[1].ToString());
               bolValue = Convert.ToBoolean(dRow[2].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeCustInfoYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeCustInfoYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[3].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeNotesYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeNotesYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[4].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeTaxsYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeTaxsYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[5].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeDisclaimerYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeDisclaimerYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[6].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeQuoteDateYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeQuoteDateYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[7].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("PrintPdfYN", "1");
               }
               else
               {
                  writer.WriteElementString("PrintPdfYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[8].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("PrintRtfYN", "1");
               }
               else
               {
                  writer.WriteElementString("PrintRtfYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[9].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("PrintHtmlYN", "1");
               }
               else
               {
                  writer.WriteElementString("PrintHtmlYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[10].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("SortProjectYN", "1");
               }
               else
               {
                  writer.WriteElementString("SortProjectYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[11].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("SortCategoryYN", "1");
               }
               else
               {
                  writer.WriteElementString("SortCategoryYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[12].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("SortProductSkuYN", "1");
               }
               else
               {
                  writer.WriteElementString("SortProductSkuYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[13].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("SortProductNameYN", "1");
               }
               else
               {
                  writer.WriteElementString("SortProductNameYN", "0");
               }
               writer.WriteElementString("GroupID", dRow[14].ToString());
               bolValue = Convert.ToBoolean(dRow[15].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeSubTotalsYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeSubTotalsYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[16].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("CombineSimilarProductsYN", "1");
               }
               else
               {
                  writer.WriteElementString("CombineSimilarProductsYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[17].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeLPakDetailsYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeLPakDetailsYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[18].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("FilterRecordsCentralStatesYN", "1");
               }
               else
               {
                  writer.WriteElementString("FilterRecordsCentralStatesYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[19].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("SortCPhaseYN", "1");
               }
               else
               {
                  writer.WriteElementString("SortCPhaseYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[20].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeQuoteTotalsYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeQuoteTotalsYN", "0");
               }
               dDouble = (double)dRow[21];
               writer.WriteElementString("CompanyHeaderSectionHeight", objCulture.Convert_DoubleToString(dDouble));
               bolValue = Convert.ToBoolean(dRow[22].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("DisplayProductRecordsYN", "1");
               }
               else
               {
                  writer.WriteElementString("DisplayProductRecordsYN", "0");
               }
               bolValue = Convert.ToBoolean(dRow[23].ToString());
               writer.WriteStartElement("IncludeDToolsSummaryYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[24].ToString());
               writer.WriteStartElement("IncludeDToolsImagesYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               writer.WriteStartElement("ExternalFile");
               writer.WriteAttributeString("xmlns", "");
               writer.WriteString(dRow[25].ToString());
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[26].ToString());
               writer.WriteStartElement("IncludeCustSignature");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[27].ToString());
               writer.WriteStartElement("IncludeEstSignature");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[28].ToString());
               writer.WriteStartElement("HideDisplayRecordsYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[29].ToString());
               writer.WriteStartElement("IncludeCommentsYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               writer.WriteStartElement("GroupBySortID");
               writer.WriteAttributeString("xmlns", "");
               writer.WriteString(dRow[30].ToString());
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[31].ToString());
               writer.WriteStartElement("UseDefaultExtFileYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[32].ToString());
               writer.WriteStartElement("IncludeNonListedGroupsYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[33].ToString());
               writer.WriteStartElement("IncludeGrandTotalYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[34].ToString());
               writer.WriteStartElement("IncludeCustomerShipToYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[35].ToString());
               writer.WriteStartElement("IncludeTotalWeightYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[36].ToString());
               writer.WriteStartElement("IncludeEstimateDetailsYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               writer.WriteStartElement("GroupID_2ndry");
               writer.WriteAttributeString("xmlns", "");
               writer.WriteString(dRow[37].ToString());
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[38].ToString());
               writer.WriteStartElement("SortByQuoteGridYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[39].ToString());
               writer.WriteStartElement("Display2020CabinetsOnlyYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               bolValue = Convert.ToBoolean(dRow[40].ToString());
               writer.WriteStartElement("IncludeTotalCostYN");
               writer.WriteAttributeString("xmlns", "");
               if ((bolValue) == true)
               {
                  writer.WriteString("1");
               }
               else
               {
                  writer.WriteString("0");
               }
               writer.WriteEndElement();
               writer.WriteEndElement();
            }

            // RD_tblReportLayoutOptions (ReportID)
            strExpr = "ReportID = " + iReportID;
            foundRows = dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);

            foreach (DataRow dRow in foundRows)
            {
               writer.WriteStartElement("tblReportLayoutOptions");
               writer.WriteElementString("ReportID", dRow[0].ToString());
               bolValue = Convert.ToBoolean(dRow[1].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("PortraitYN", "1");
               }
               else
               {
                  writer.WriteElementString("PortraitYN", "0");
               }
               dDouble = (double)dRow[2];
               writer.WriteElementString("MarginTop", objCulture.Convert_DoubleToString(dDouble));
               dDouble = (double)dRow[3];
               writer.WriteElementString("MarginBtm", objCulture.Convert_DoubleToString(dDouble));
               dDouble = (double)dRow[4];
               writer.WriteElementString("MarginLft", objCulture.Convert_DoubleToString(dDouble));
               dDouble = (double)dRow[5];
               writer.WriteElementString("MarginRht", objCulture.Convert_DoubleToString(dDouble));
               writer.WriteElementString("HeaderFont", dRow[6].ToString());
               dDouble = (double)dRow[7];
               writer.WriteElementString("HeaderFontSize", objCulture.Convert_DoubleToString(dDouble));
               writer.WriteElementString("HeaderFontStyle", dRow[8].ToString());
               writer.WriteElementString("BodyFont", dRow[9].ToString());
               dDouble = (double)dRow[10];
               writer.WriteElementString("BodyFontSize", objCulture.Convert_DoubleToString(dDouble));
               writer.WriteElementString("BodyFontStyle", dRow[11].ToString());
               writer.WriteEndElement();
            }

            // RD_tblReportLayout (ReportID)
            strExpr = "ReportID = " + iReportID;
            foundRows = dsReports.Tables["RD_tblReportLayout"].Select(strExpr);

            foreach (DataRow dRow in foundRows)
            {
               writer.WriteStartElement("tblReportLayout");
               writer.WriteElementString("ReportID", dRow[0].ToString());
               writer.WriteElementString("Column", dRow[1].ToString());
               bolValue = Convert.ToBoolean(dRow[2].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeYN", "0");
               }
               writer.WriteElementString("ColumnName", dRow[3].ToString());
               writer.WriteElementString("Seq", dRow[4].ToString());
               writer.WriteElementString("Alignment", dRow[5].ToString());
               dDouble = (double)dRow[6];
               writer.WriteElementString("ColumnWidth", objCulture.Convert_DoubleToString(dDouble));
               dDouble = (double)dRow[7];
               writer.WriteElementString("ColumnHeight", objCulture.Convert_DoubleToString(dDouble));
               dDouble = (double)dRow[8];
               writer.WriteElementString("ColumnSpacing", objCulture.Convert_DoubleToString(dDouble));
               bolValue = Convert.ToBoolean(dRow[9].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("WrapTextYN", "1");
               }
               else
               {
                  writer.WriteElementString("WrapTextYN", "0");
               }
               dDouble = (double)dRow[10];
               writer.WriteElementString("ColumnStartLocation", objCulture.Convert_DoubleToString(dDouble));

               writer.WriteEndElement();
            }

            // RD_tblCategory
            strExpr = "ReportID = " + iReportID;
            // Category rows are part of the export, written as tblCategory elements like those in
            // the main file.
            foundRows = dsReports.Tables["RD_tblCategory"].Select(strExpr);
            foreach (DataRow dRow in foundRows)
            {
               writer.WriteStartElement("tblCategory");

               writer.WriteElementString("ReportID", dRow[0].ToString());
               writer.WriteElementString("CategoryName", dRow[1].ToString());
               bolValue = Convert.ToBoolean(dRow[2].ToString());
               if ((bolValue) == true)
               {
                  writer.WriteElementString("IncludeYN", "1");
               }
               else
               {
                  writer.WriteElementString("IncludeYN", "0");
               }
               writer.WriteEndElement();
            }

            // RD_tblGroupByFilter
            strExpr = "ReportID = " + iReportID;
            foundRows = dsReports.Tables["tblGroupByFilter"].Select(strExpr);
            
            foreach (DataRow dRow in foundRows)
            {
               writer.WriteStartElement("tblGroupByFilter");
               writer.WriteElementString("ReportID", dRow[0].ToString());
               writer.WriteElementString("Group", dRow[1].ToString());
               writer.WriteEndElement();
            }
            writer.WriteEndElement();
            // The return value is held while the finally block flushes and closes the writer, so
            // the file is complete by the time the caller receives the path.
            return (strFullFilePath);
         }
         catch (Exception ex)
         {
            classMisc.displayMessage(ex.Message, MSG_TITLE + ":SRE", true, true);
            // On failure the file may still exist, holding whatever was written before the error;
            // only the empty return tells the caller it is unusable.
            strFullFilePath = "";
            return (strFullFilePath);
         }
         finally
         {
            Cursor.Current = Cursors.Default;
            if (writer != null)
            {
               writer.Flush();
               writer.Close();
            }
         }
		}

		/// <summary>
		/// Reads a single-report file, refuses it unless its Version equals QB_REPORTS_VERSION, and
		/// appends its report, detail options, layout options, layout and group-filter rows under a
		/// new ReportID. Nothing is written to disk; the new rows live in dsReports until Save
		/// runs. Returns false after a version mismatch or any error.
		/// </summary>
		public bool SingleReportImport(string strImportFileName)
		{
			bool blnIncludeYN = false;
			bool blnActiveYN = false;
			int iID = 0;
			double dDouble = 0;
			string strImportReportName = "";
			string strImportReportTitle = "";
			int iCnt;

			DataSet dsTemp = new DataSet();
			DataRow myRow;
         DataTable dt;

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				// Same schema-then-data reading as OpenFileXML, so the imported file has to follow
				// QGreport.xsd.
				dsTemp.ReadXmlSchema(m_strPath_Data + "Schemas\\QGreport.xsd");
				dsTemp.ReadXml(strImportFileName, XmlReadMode.IgnoreSchema);

				XmlDataDocument xmldoc;

				xmldoc = new XmlDataDocument(dsTemp);

				// If there are several header rows, the last one wins. With none, dDouble stays 0
				// and the version check below rejects the file.
				foreach (DataRow dRow in dsTemp.Tables["QGreports"].Rows)
				{
					dDouble = (double)dRow[0];
				}

				// Verify that Data is same version
				if (dDouble != QB_REPORTS_VERSION)
				{
					msg = "The Import Report Version (" + dDouble;
					msg = msg + ")\nis different from the QG Report Version (" + QB_REPORTS_VERSION + ")";
					msg = msg + "\nVersions must match to Import";
					msg = msg + "\nOperation Cancelled";
					// Shown through MessageBox directly rather than through displayMessage, so it
					// always appears as an error dialog.
					MessageBox.Show(msg, "Import Report", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}


				// RD_GRID_tblReport ---------------------------------
				strExpr = "ReportID > 0";
				strSort = "ReportID Desc";
				foundRows = dsReports.Tables["RD_GRID_tblReport"].Select(strExpr, strSort);

				if (foundRows.Length > 0)
				{
					iID = (int)foundRows[0][0];
				}
				iID++;

				// Only the last tblReport row's values survive this loop, so a file holding
				// several reports imports as one.
				foreach (DataRow dRow in dsTemp.Tables["tblReport"].Rows)
				{
					strImportReportName = dRow[1].ToString();
					strImportReportTitle = dRow[2].ToString();
					// Columns 5 and 6 of the file's tblReport table are unboxed straight to bool,
					// so a missing value there raises and the whole import fails in the catch
					// before any row is added.
					blnActiveYN = (bool)dRow[5];
					blnIncludeYN = (bool)dRow[6];
				}

				// Format Name
				if (String.IsNullOrEmpty(strImportReportName))
				{
					strImportReportName = "Imported Report";
				}
				strImportReportName = classMisc.format_string(strImportReportName, 1); // Capitalize first

				// Check for same name, if so append count to ReportName
				strExpr = "ReportName LIKE '" + EscapeLikeValue(strImportReportName) + "*'";
				foundRows = dsReports.Tables["RD_GRID_tblReport"].Select(strExpr);
            if (foundRows.Length > 0)
            {
               iCnt = foundRows.Length + 1;
               strImportReportName += iCnt.ToString();
            }
							
				// Append as a new entry
				iCnt = dsReports.Tables["RD_GRID_tblReport"].Rows.Count + 1;
				myRow = dsReports.Tables["RD_GRID_tblReport"].NewRow();
				myRow[0] = iID;
				myRow[1] = strImportReportName;
				myRow[2] = strImportReportTitle;
				// The new report is always active, whatever the file held. The values read into
				// blnActiveYN and blnIncludeYN go into ordinals 5 and 6, the ProgramReportYN and
				// BomReportYN columns.
				myRow[3] = true;
				myRow[4] = iCnt;
				myRow[5] = blnActiveYN;
				myRow[6] = blnIncludeYN;

				dsReports.Tables["RD_GRID_tblReport"].Rows.Add(myRow);

				// RD_tblReportDetailOptions -------------------------------
				dt = dsReports.Tables["RD_tblReportDetailOptions"].Clone();
				foreach (DataRow dRow in dsTemp.Tables["tblReportDetailOptions"].Rows)
				{
					dt.ImportRow(dRow);
				}

				// Assign appropriate iID and HeaderID
				foreach (DataRow dRow in dt.Rows)
				{
					// Every staged row takes the new ID, whatever ReportID it carried in the file.
					dRow[0] = iID;

					// iCnt is reused to hold the HeaderID. The (int) cast throws on a null cell,
					// which ends the import after the report row has already been added.
					iCnt = (int)dRow[1]; // HeaderID

					// Don't have Logo/Text -- use font only
					if ((iCnt == 2) && (String.IsNullOrEmpty(objData.CompanyLogo)))
					{
						dRow[1] = 1; // Font
					}

					// Don't have Banner Pic -- use font only
					if ((iCnt == 3) && (String.IsNullOrEmpty(objData.CompanyBanner)))
					{
						dRow[1] = 1; // Font
					}
				}

				foreach (DataRow dRow in dt.Rows)
				{
					dsReports.Tables["RD_tblReportDetailOptions"].ImportRow(dRow);
				}


				// RD_tblReportLayoutOptions -------------------------------
				DataTable dtLayoutOptions;
				// Layout options follow the same stage, re-key and merge pattern as the detail
				// rows.
				dtLayoutOptions = dsReports.Tables["RD_tblReportLayoutOptions"].Clone();
				foreach (DataRow dRow in dsTemp.Tables["tblReportLayoutOptions"].Rows)
				{
					dtLayoutOptions.ImportRow(dRow);
				}

				// Assign appropriate iID
				foreach (DataRow dRow in dtLayoutOptions.Rows)
				{
					dRow[0] = iID;
				}

				foreach (DataRow dRow in dtLayoutOptions.Rows)
				{
					dsReports.Tables["RD_tblReportLayoutOptions"].ImportRow(dRow);
				}

				// RD_tblReportLayout ---------------------------------
				DataTable dtLayout;

				// Every column row in the file is re-keyed to the new report, keeping its Seq and
				// other values.
				dtLayout = dsReports.Tables["RD_tblReportLayout"].Clone();
				foreach (DataRow dRow in dsTemp.Tables["tblReportLayout"].Rows)
				{
					dtLayout.ImportRow(dRow);
				}

				// Assign appropriate iID
				foreach (DataRow dRow in dtLayout.Rows)
				{
					dRow[0] = iID;
				}

				foreach (DataRow dRow in dtLayout.Rows)
				{
					dsReports.Tables["RD_tblReportLayout"].ImportRow(dRow);
				}

				// RD_tblGroupByFilter ---------------------------------
				DataTable dtGroupByFilter;

				// Group filters are re-keyed the same way; their Group text is kept as read.
				dtGroupByFilter = dsReports.Tables["tblGroupByFilter"].Clone();
				foreach (DataRow dRow in dsTemp.Tables["tblGroupByFilter"].Rows)
				{
					dtGroupByFilter.ImportRow(dRow);
				}

				// Assign appropriate iID
				foreach (DataRow dRow in dtGroupByFilter.Rows)
				{
					dRow[0] = iID;
				}

				foreach (DataRow dRow in dtGroupByFilter.Rows)
				{
					dsReports.Tables["tblGroupByFilter"].ImportRow(dRow);
				}
				// Category rows in the file are not read here, so RD_tblCategory gains nothing
				// from an import.
				return (true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, MSG_TITLE + ":SRI", true, true);
				return false;
			}
			finally
			{
				dsTemp.Dispose();
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Makes a value safe inside a DataTable.Select LIKE pattern: *, %, [ and ] are each
		/// wrapped in brackets, and a single quote is doubled. For example, "50% [A]" becomes
		/// "50[%] [[]A[]]". Null is returned as null, and an empty string as an empty string.
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			if (value == null)
			{
				return value;
			}
			StringBuilder sb = new StringBuilder();
			foreach (char c in value)
			{
				if (c == '*' || c == '%' || c == '[' || c == ']')
				{
					sb.Append('[').Append(c).Append(']');
				}
				else if (c == '\'')
				{
					sb.Append("''");
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reads the data folder from the registry and falls back to a fixed public folder that
		/// ends with a backslash. If the read throws, the catch leaves m_strPath_Data null, and the
		/// paths built elsewhere then begin at "\\Data\\".
		/// </summary>
		private void SetPaths()
		{
			try
			{
				appPath = Application.StartupPath;
				m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
				// A null or empty registry value both mean not set.
				if (String.IsNullOrEmpty(m_strPath_Data))
				{
					m_strPath_Data = "C:\\Users\\Public\\Documents\\Zenvono\\QG\\";
				}
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, MSG_TITLE + ":SP", true, true);
			}
		}

		/// <summary>
		/// Walks every report in RD_GRID_tblReport and repairs bad values in place, showing a
		/// message for each repair. A blank name or title becomes "Report #&lt;id&gt;", for example
		/// "Report #4". A negative header code, or a logo or banner header whose picture is missing
		/// with no default file allowed, becomes 0. A negative group code becomes 0. Returns true
		/// unless an exception stops it.
		/// </summary>
		public bool validateOptions()
		{
			int iRptID;
			string Rpt, RptTitle;
			int iHeader;
			int iGroupID;

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				foreach (DataRow dRow in dsReports.Tables["RD_GRID_tblReport"].Rows)
				{
					// Converting through ToString means a null ReportID gives "", which raises
					// FormatException and stops the whole pass. Repairs already made stay in the
					// table.
					iRptID = Convert.ToInt32(dRow[0].ToString());
					Rpt = dRow[1].ToString();
					RptTitle = dRow[2].ToString();

					// Verification of valid contents
					if (String.IsNullOrEmpty(Rpt))
					{
						msg = "Invalid Report Name.";
						msg = msg + "\nA Default Name has been assigned.";
						classMisc.displayMessage(msg, "Validate", false, true);
						dRow[1] = "Report #" + iRptID;
					}
					if (String.IsNullOrEmpty(RptTitle))
					{
						msg = "Invalid Report Title.";
						msg = msg + "\nA Default Title has been assigned.";
						classMisc.displayMessage(msg, "Validate", false, true);
						dRow[2] = "Report #" + iRptID;
					}

					// Validate RD_tblReportDetailOptions
					strExpr = "ReportID = " + iRptID;
					// Only detail rows whose ReportID is in the report list are checked; detail
					// rows with no report-list entry are never visited.
					foundRows = dsReports.Tables["RD_tblReportDetailOptions"].Select(strExpr);
					
					foreach (DataRow dRow1 in foundRows)
					{
						iHeader = -1;
						// All the header tests below use this value as it was read, so a repair
						// made by one test does not change which other tests apply.
						iHeader = (int)dRow1[1];
						if (iHeader < 0)
						{
							msg = "Invalid Header setting for " + Rpt;
							msg = msg + "\nA Default value has been assigned.";
							classMisc.displayMessage(msg, "Validate", false, true);
							dRow1[1] = 0;
						}
						// Code 2 stays valid when either a logo file is set or the default logo is
						// allowed; only when both are missing is it reset.
						if ((iHeader == 2) && // Logo Banner
							(String.IsNullOrEmpty(objData.CompanyLogo)) &&
							(!objData.UseDefaultLogoFileYN))
						{
							msg = "Invalid Header setting for " + Rpt;
							msg = msg + "\nLogo-Text option selected but no File exists.";
							msg = msg + "\nA Default value has been assigned.";
							classMisc.displayMessage(msg, "Validate", false, true);
							dRow1[1] = 0;
						}
						
						// Code 3 follows the same rule with the banner file and the default-banner
						// flag.
						if ((iHeader == 3) && // Banner
							(String.IsNullOrEmpty(objData.CompanyBanner)) &&
							(!objData.UseDefaultBannerFileYN))
						{
							msg = "Invalid Header setting for " + Rpt;
							msg = msg + "\nBanner option selected but no File exists.";
							msg = msg + "\nA Default value has been assigned.";
							classMisc.displayMessage(msg, "Validate", false, true);
							dRow1[1] = 0;
						}
						
						iGroupID = -1;
						// Only negative group codes are repaired; a value above the highest
						// GroupProperties member passes unchanged.
						iGroupID = (int)dRow1[14];
						if (iGroupID < 0)
						{
							msg = "Invalid Grouping setting for " + Rpt;
							msg = msg + "\nA Default value has been assigned.";
							classMisc.displayMessage(msg, "Validate", false, true);
							dRow1[14] = 0;
						}
					}
				}

				return true;
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, MSG_TITLE + ":Val", true, true);
				return false;
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Warns when a report's included columns are wider than the printable page width; it
		/// changes no data and returns nothing, so the caller cannot tell whether a warning was
		/// shown.
		/// </summary>
		public void validateReportLayout(int ReportID)
		{
			bool blnPortraitYN = true;
			double dColumnWidth;
			double dMarginLft = 0;
			double dMarginRht = 0;
			bool IncludeYN;
			double dColumnSpace;
			double dMaxWidth;
			double dTotWidth;

			try
			{
				// Get Layout Options

				// Get maximum width by portrait vs. landscape
				strExpr = "ReportID = " + ReportID;
				foundRows = dsReports.Tables["RD_tblReportLayoutOptions"].Select(strExpr);
				dTotWidth = 0.00;
				// If there are several option rows for the report, the last one's values win. With
				// none, the defaults give portrait with zero margins, so the limit is 8.5 × 1440 =
				// 12240.
				foreach (DataRow dRow in foundRows)
				{
					blnPortraitYN = Convert.ToBoolean(dRow[1].ToString());
					dMarginLft = (double)dRow[4];
					dMarginRht = (double)dRow[5];
				}
				if (blnPortraitYN)
				{
					// The page width minus both margins, scaled by 1440 into the units that column
					// widths and spacing use. In portrait with margins of 0.5 and 0.5: (8.5 − 1.0)
					// × 1440 = 10800; in landscape with the same margins, 9.5 × 1440 = 13680.
					dMaxWidth = (8.5 - (dMarginLft + dMarginRht)) * 1440;
				}
				else
				{
					dMaxWidth = (11 - (dMarginLft + dMarginRht)) * 1440;
				}
				
				foundRows = dsReports.Tables["RD_tblReportLayout"].Select(strExpr);
				// Only columns marked IncludeYN count, and each adds its width plus its spacing.
				// For example, three included columns of 3000 width and 200 spacing give 9600,
				// which fits the 10800 limit.
				foreach (DataRow dRow in foundRows)
				{
					IncludeYN = Convert.ToBoolean(dRow[2].ToString());
					if (IncludeYN)
					{
						dColumnWidth = (double)dRow[6];
						dColumnSpace = (double)dRow[8];
						dTotWidth = dTotWidth + dColumnWidth + dColumnSpace;
					}
				}

				// The test is strictly greater than, so a total equal to the limit passes without
				// a warning.
				if (dTotWidth > dMaxWidth)
				{	
					msg = "Caution !";
					msg = msg + "\nCurrent Column specifications exceed";
					msg = msg + "\nthe Width of the Report Page. Reduce";
					msg = msg + "\nColumn Widths and/or Spacing";
					msg = msg + "\nMax Page Width = " + dMaxWidth + " Units";
					msg = msg + "\nColumn Total Width = " + dTotWidth + " Units";
					classMisc.displayMessage(msg, "Validate Report Layout", false, true);
				}
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, MSG_TITLE + ":Val RL", true, true);
			}
		}
	}
}
