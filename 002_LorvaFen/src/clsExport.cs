/*
 * Sends the product, customer, price-level and discount tables held in m_objData.objData to one of
 * several targets, either as text files or by writing into a local database. EXPORT picks the
 * routine from a destination name. File exports find an output folder from column 8 of
 * tblAppDetails, then from registry fallbacks. Database routines back up the target first, read
 * its DBversion to shape each INSERT and UPDATE, and try to restore the backup when an exception
 * reaches their catch. For the OSE target the category step must follow UpdateDB_OSE, because it
 * reads the product-to-category rows that UpdateDB_OSE adds to the in-memory tblProductCategories.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlServerCe;
using System.Collections;
using System.Windows.Forms;
using System.IO;


namespace LorvaFen {
  /// <summary>
  /// Keeps no table data of its own, only paths, a status flag and scratch strings. Every routine
  /// reads its source rows from m_objData.objData and some write derived values back into it, so
  /// the caller must fill the tables each routine names before calling EXPORT.
  /// </summary>
  public class clsExport {
    /// <summary>
    /// Prefix of the source tag sent with every logged or displayed message. It is joined with a
    /// colon to a short step name such as "DTools" or "UDB OSE", which tells the log reader which
    /// routine and step wrote the entry.
    /// </summary>
    private const string CLASS_TITLE = "C_Export";
    /// <summary>
    /// Written after "VERSION|" as the first line of the update.now file produced by
    /// ExportToDTools; no other routine reads it.
    /// </summary>
    private const string DTOOLS_VERSION = "12.00.02";

    /// <summary>
    /// UpdateDB_OSE sets this to false when it enters the replace-all customer branch for the
    /// special default POS, and sets it to true only after that branch has finished the list price
    /// sync. Other targets and the other branch leave it as it was.
    /// </summary>
    private bool m_MSP_OSE_dbaseUpdatedYN;
    /// <summary>
    /// Shared scratch text. It usually holds the message about to be logged or shown, but in the QG
    /// price-level and product-price steps it briefly holds the format_string mode 1 lookup key
    /// instead.
    /// </summary>
    private string m_strMsg;
    /// <summary>
    /// Filter expression for DataTable.Select, rebuilt before each use; values are quoted straight
    /// into it, so a value holding an apostrophe changes the expression.
    /// </summary>
    private string m_strExpr;
    /// <summary>
    /// Sort order passed to DataTable.Select; only ExportToPE_DB7 sets and reads it.
    /// </summary>
    private string m_strSort;
    /// <summary>
    /// SQL text built by string concatenation and reused for every command in every routine; each
    /// statement overwrites the previous one, so it only shows the last statement built.
    /// </summary>
    private string m_strSQL;
    /// <summary>
    /// Output folder chosen by the last ExportToDTools run. That method clears it before resolving
    /// the folder, so a value assigned through strDToolsPath beforehand is not used for the export.
    /// </summary>
    private string m_strDToolsPath;
    /// <summary>
    /// Output folder chosen by the last ExportToPE or ExportToPE_DB7 run. Both methods clear it
    /// first, so a value assigned through the property beforehand does not steer where the file
    /// goes.
    /// </summary>
    private string m_strPePath;

    /// <summary>
    /// Messaging helper created by the constructor. writeMessageToFile is used for summaries and
    /// most errors; displayMessage is used only by the OSE category step.
    /// </summary>
    private clsMessaging objMsg;
    private clsUOM objUOM;
    /// <summary>
    /// Source of every table read here and of strDefaultPOS, which picks the customer and discount
    /// branches in UpdateDB_OSE. Several routines also write IDs and derived values back into its
    /// tables.
    /// </summary>
    private clsData m_objData;
    /// <summary>
    /// Progress label rewritten with "record n of total" after each row. The OSE category step also
    /// appends its text to an error message, so the message names the row reached when the failure
    /// happened.
    /// </summary>
    private System.Windows.Forms.ToolStripLabel tbLabel2;
    /// <summary>
    /// Refreshed after each label change so the progress text is painted during the long loops,
    /// which run on the caller's thread without yielding.
    /// </summary>
    private System.Windows.Forms.StatusStrip statusStrip1;


    /// <summary>
    /// Stores the caller's data object, UOM helper and status controls and creates the messaging
    /// helper. Nothing is read from the data until EXPORT runs a routine.
    /// </summary>
    public clsExport(clsData objData, clsUOM objUOM, System.Windows.Forms.StatusStrip objStatusStrip, System.Windows.Forms.ToolStripLabel objLabel) {
      objMsg = new clsMessaging();
      m_objData = objData;
      this.objUOM = objUOM;
      this.statusStrip1 = objStatusStrip;
      this.tbLabel2 = objLabel;
    }


    /// <summary>
    /// Reports whether the last UpdateDB_OSE run finished the special default-POS branch, including
    /// the discount rebuild and list price sync. The setter lets a caller reset it between runs.
    /// </summary>
    public Boolean MSP_OSE_dbaseUpdatedYN {
      get { return m_MSP_OSE_dbaseUpdatedYN; }
      set { m_MSP_OSE_dbaseUpdatedYN = value; }
    }


    /// <summary>
    /// Returns the folder ExportToDTools used last. Setting it has no effect on the next export,
    /// which clears and resolves the folder again.
    /// </summary>
    public String strDToolsPath {
      get { return m_strDToolsPath; }
      set { m_strDToolsPath = value; }
    }


    /// <summary>
    /// Returns the folder ExportToPE or ExportToPE_DB7 used last. Assignments are overwritten by
    /// the next run of either method.
    /// </summary>
    public String strProfrofessionalEstimatingPath {
      get { return m_strPePath; }
      set { m_strPePath = value; }
    }


    /// <summary>
    /// Second half of the OSE export, which EXPORT runs only after UpdateDB_OSE returns true. It
    /// reads the in-memory tblProductCategories rows (product ID in column 0, category name in
    /// column 1) that UpdateDB_OSE added. A first pass makes sure each category name exists in
    /// tblCommon_ProductCategories, and a second pass links each product ID to that category's ID
    /// in tblCommon_AssignedProductCategories. Returns false when the OSE path cannot be found or
    /// on any exception, which is reported through displayMessage.
    /// </summary>
    private bool AddDbaseRecords_ProductCategories_OSE() {
      long lngID;
      long lngProductID, lngProdCatID;
      int intResult, intCategoryID, intNumber;
      string strName, strTableName;
      object objResult;
      SqlCeConnection objConnection;
      SqlCeTransaction objTrans;
      SqlCeCommand objCommand;
      clsDB objDB;
      clsStrings objStrings;

      // lngID is the 1-based row position shown in the label, reset for each pass. intNumber tags
      // the failing pass in the error text: 1 while adding category names, 2 while adding product
      // links.
      lngID = 1;
      intResult = 0;
      intCategoryID = 0;
      intNumber = 1;
      lngProdCatID = 0;
      strTableName = "tblProductCategories";
      objResult = null;
      objConnection = null;
      objTrans = null;
      objCommand = new SqlCeCommand();

      try {
        System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
        //#################################.
        // OSE Product Categories        //.
        //#################################.
        // Open OSE dBase                //.
        objDB = new clsDB();
        objStrings = new clsStrings();

        // VALIDATE returns the OSE database path or nothing; with nothing the method returns false
        // before any connection is opened, and the finally block still resets the cursor.
        m_strMsg = objDB.VALIDATE("OSE");
        if (string.IsNullOrEmpty(m_strMsg)) {
          return false;
        }

        // Builds the connection string inside objDB; the connection opened next reads it back
        // through strConnection, so this call must come first.
        objDB.SET_CONNECTION_STRING("OSE", m_strMsg, "", "","");

        // This method calls neither BACKUP nor RESTORE. Rows it has already written stay in the
        // database if a later row throws.
        objConnection = new SqlCeConnection();
        objConnection.ConnectionString = objDB.strConnection;
        objConnection.Open();

        // Iterates the rows UpdateDB_OSE added for this run; that method clears the table first,
        // so only products written in the same export are seen here.
        foreach (DataRow objRowProductCategories in m_objData.objData.Tables[strTableName].Rows) {
          lngProdCatID = 0;
          strName = "";
          lngProdCatID = (int)objRowProductCategories[0];
          strName = objRowProductCategories[1].ToString();
          // format_string mode 3 is applied before the name goes inside the quotes. The second
          // pass applies the same mode, so both passes search for identical text.
          strName = objStrings.format_string(strName, 3);

          // A name already present is not inserted again, so many products sharing one category
          // add a single category row.
          m_strSQL = "SELECT COUNT(*)";
          m_strSQL = m_strSQL + " FROM tblCommon_ProductCategories";
          m_strSQL = m_strSQL + " WHERE Name = '" + strName + "'";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          objResult = objCommand.ExecuteScalar();
          // COUNT(*) returns a value, which replaces intResult from the previous row; the guard
          // only keeps a null or DBNull result from being cast.
          if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
            intResult = (int)objResult;
          }
          objCommand.Dispose();

          // Only a name not yet in the table reaches the ID derivation and insert.
          if (intResult == 0) {
            objResult = null;
            // New IDs are the current MAX(ID) plus 1: with a highest ID of 14 the new category
            // gets 15. The row inserted for one name raises MAX for the next new name.
            m_strSQL = "SELECT MAX (ID) FROM tblCommon_ProductCategories";
            objCommand = new SqlCeCommand(m_strSQL, objConnection);
            objResult = objCommand.ExecuteScalar();
            if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
              intCategoryID = Convert.ToInt32(objResult.ToString());
              intCategoryID++;
            }
            objCommand.Dispose();
            // The insert runs only when a positive ID was derived. If MAX comes back as DBNull,
            // intCategoryID keeps the value it had before, which is 0 until a first ID has been
            // derived.
            if (intCategoryID > 0) {
              intResult = 0;
              // Five positional values in table column order: the new ID, the name, 0, the name
              // again, and 0.
              m_strSQL = "INSERT INTO tblCommon_ProductCategories ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + intCategoryID + ", ";
              m_strSQL = m_strSQL + "'" + strName + "', ";
              m_strSQL = m_strSQL + "0, ";
              m_strSQL = m_strSQL + "'" + strName + "', ";
              m_strSQL = m_strSQL + "0";
              m_strSQL = m_strSQL + ")";
              // objTrans is never begun in this method, so this command runs without a transaction
              // and each insert stands on its own.
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              objCommand.Dispose();
            }
          }

          // Written after each row so the text always names the last row finished. The catch
          // copies it into the error message.
          tbLabel2.Text = "Processing OSE PC1 record " + lngID + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
          statusStrip1.Refresh();
          lngID++;
        }//FOR EACH objRowProductCategories


        //#################################.
        // OSE Assigned Product Categories.
        //#################################.
        lngID = 1;
        // Second pass over the same in-memory table. Column 0 is read as the product ID and column
        // 1 as its category name, matching the rows UpdateDB_OSE added.
        intNumber++;
        foreach (DataRow objRowAssignedProductCategories in m_objData.objData.Tables[strTableName].Rows) {
          intResult = 0;
          lngProductID = 0;
          lngProdCatID = 0;
          strName = "";

          lngProductID = (int)objRowAssignedProductCategories[0];
          strName = objRowAssignedProductCategories[1].ToString();
          strName = objStrings.format_string(strName, 3);
          objResult = null;

          // Looks up the category's ID from the first pass or from an earlier run. A name with no
          // row leaves lngProdCatID at 0 and the product is not linked.
          m_strSQL = "SELECT ID FROM tblCommon_ProductCategories";
          m_strSQL = m_strSQL + " WHERE Name = '" + strName + "'";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          objResult = objCommand.ExecuteScalar();
          if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
            lngProdCatID = Convert.ToInt32(objResult.ToString());
          }
          objCommand.Dispose();


          // Checks for an existing product-category pair first, so rerunning the export adds no
          // second link for the same pair.
          if (lngProdCatID > 0) {
            m_strSQL = "SELECT COUNT(*)";
            m_strSQL = m_strSQL + " FROM tblCommon_AssignedProductCategories";
            m_strSQL = m_strSQL + " WHERE ProductID = " + lngProductID + " AND ProductCategoryID = " + lngProdCatID;
            objCommand = new SqlCeCommand(m_strSQL, objConnection);
            objResult = objCommand.ExecuteScalar();
            if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
              intResult = (int)objResult;
            }
            objCommand.Dispose();

            if (intResult == 0) {
              intResult = 0;
              // Two positional values: product ID, then category ID.
              m_strSQL = "INSERT INTO tblCommon_AssignedProductCategories ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + lngProductID + ", ";
              m_strSQL = m_strSQL + lngProdCatID;
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              objCommand.Dispose();
            }
          }

          tbLabel2.Text = "Processing OSE PC2 record " + lngID + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
          statusStrip1.Refresh();
          lngID++;
        }//FOR EACH objRowAssignedProductCategories

        // Reached only when both passes finish; the finally block still closes the connection.
        return true;
      } catch (Exception exc) {
        // The error text names the pass (1 or 2) and, when the label holds text, the last progress
        // line, which gives the row position reached.
        m_strMsg = exc.Message + "\nError on Process #" + intNumber;     
        if (!string.IsNullOrEmpty(tbLabel2.Text)) {
          m_strMsg = m_strMsg + "\nLast Processed record =\n" + tbLabel2.Text;
        }
        objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":" + "Up PC OSE", true, true);
        return false;
      } finally {
        // Runs on every exit, including the early return after VALIDATE, so the wait cursor never
        // stays on and an opened connection is always closed.
        Cursor.Current = Cursors.Default;
        if (objTrans != null) {
          objTrans.Dispose();
        }
        if (objConnection != null) {
          objConnection.Close();
          objConnection.Dispose();
        }
      }
    }


    /// <summary>
    /// Writes a pipe-delimited price file named update.now: a VERSION header line, then one
    /// "sku|Retail1" line per tblProducts row. The folder is column 8 of the last matching
    /// tblAppDetails row, else the registry DToolsDir value, else the registry data path plus
    /// UpdateFiles. Any existing file is replaced. Errors are logged with the last SKU reached and
    /// return false; lines written before the error stay in the file because finally closes the
    /// writer.
    /// </summary>
    private bool ExportToDTools() {
      long lngCount;
      string strSku;
      string strLine;
      string strTableName;
      string strDToolsUpdateFile;
      string strMsg;
      DataRow[] objRows;
      StreamWriter objFile;
      clsStrings objStrings;
      clsRegistry objRegistry;
      string strDataPath;
      double dblRetail;
      long lngItems;


      // lngCount starts at 1 so the label shows 1-based positions; after the loop lngCount - 1 is
      // the number of product lines written, not counting the header.
      lngCount = 1;
      strSku = "";
      strLine = "";
      objFile = null;
      strTableName = "tblProducts";
      strDToolsUpdateFile = "update.now";
      strMsg = "";

      try {
        objStrings = new clsStrings();

        //#################################.
        // DESIGN TOOLS                  //.
        //#################################.
        m_strDToolsPath = "";
        // If several rows match, the loop keeps the last one's column 8. No match leaves the path
        // empty, which moves the lookup on to the registry.
        m_strExpr = "AppName = 'Design Tools'";
        objRows = m_objData.objData.Tables["tblAppDetails"].Select(m_strExpr);
        foreach (DataRow objRowAppDtls in objRows) {
          m_strDToolsPath = objRowAppDtls[8].ToString();
        }

        if (!string.IsNullOrEmpty(m_strDToolsPath)) {
          // append is false, so an earlier update.now in the folder is overwritten rather than
          // extended.
          objFile = new StreamWriter(m_strDToolsPath + "\\" + strDToolsUpdateFile, false);
        } else {
          // Second source: the DToolsDir value of the DESIGNTOOLS registry entry, read only when
          // tblAppDetails gave no path.
          objRegistry = new clsRegistry();
          strMsg = objRegistry.readRegistry("DESIGNTOOLS", "DToolsDir");
          if (!string.IsNullOrEmpty(strMsg)) {
            m_strDToolsPath = strMsg;
            objFile = new StreamWriter(m_strDToolsPath + "\\" + strDToolsUpdateFile, false);
          } else {
            // Last source. When the registry data path is also missing, the user is told and the
            // method returns false before any file is created.
            strDataPath = objRegistry.readRegistry("MilaFen", "DataPath");

            if (string.IsNullOrEmpty(strDataPath)) {
              m_strMsg = "MilaFen Data Path NOT Found.\nOperation Cancelled !";
              objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":" + "DTools", true, true);
              return false;
            }

            // This path already ends in a backslash, so the file name is appended without another
            // separator.
            m_strDToolsPath = strDataPath + "\\UpdateFiles\\";
            objFile = new StreamWriter(m_strDToolsPath + strDToolsUpdateFile, false);
          }
        }

        // The header comes first; every later line is one product.
        strLine = "VERSION|" + DTOOLS_VERSION;
        objFile.WriteLine(strLine);

        foreach (DataRow objRowProduct in m_objData.objData.Tables[strTableName].Rows) {
          dblRetail = 0;

          strSku = "";
          strSku = objRowProduct[0].ToString();
          // Column 4 must hold a double. A DBNull or another numeric type throws
          // InvalidCastException, which ends the export through the catch with the lines already
          // written left in the file.
          dblRetail = (double)objRowProduct[4];
          // testStringLength is applied with 20 before the line is built, so the limit applies to
          // the SKU text only, not to the whole line.
          strSku = objStrings.testStringLength(strSku, 20);

          // Custom format "#.00" drops a leading zero: 12.5 becomes "12.50", 0.5 becomes ".50" and
          // 0 becomes ".00". The decimal separator follows the current culture.
          strLine = String.Format("{0}|{1:#.00}", strSku, dblRetail);
          objFile.WriteLine(strLine);

          tbLabel2.Text = "Processing DTool record " + lngCount + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
          statusStrip1.Refresh();
          lngCount++;
        }

        // Because lngCount started at 1, subtracting 1 gives the lines written; with 250 rows the
        // log reads total 250, written 250.
        lngItems = lngCount - 1;
        m_strMsg = "Total records = " + m_objData.objData.Tables[strTableName].Rows.Count;
        m_strMsg = m_strMsg + " , records written to " + strDToolsUpdateFile + " = " + lngItems;
        // The summary goes to the log file with false as the third argument, the same value the
        // routines pass for routine summaries, while errors pass true.
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "DTools", false);

        return true;
      } catch (Exception exc) {
        // strSku holds the SKU of the row being processed when the exception occurred, which may
        // be one whose line was not yet written.
        m_strMsg = exc.Message + ", Last Sku written out = " + strSku;
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "DTools", true);
        return false;
      } finally {
        if (objFile != null) {
          // Closing flushes whatever was buffered, so on error the file keeps every line written
          // before the failure.
          objFile.Close();
          objFile.Dispose();
        }
      }
    }


    /// <summary>
    /// Writes a fixed-width text file named ProductUpdate_PE.pe7 with one line per tblProducts row.
    /// Each line holds category, SKU, description and unit in columns of 10, 20, 50 and 10
    /// characters, then five retail prices and the cost as right-aligned 10-character money fields.
    /// The folder is column 8 of the last matching tblAppDetails row, else the registry data path
    /// plus UpdateFiles, else the application's startup folder. Errors are logged with the last SKU
    /// and return false.
    /// </summary>
    private bool ExportToPE() {
      long lngCount;
      string strSku;
      string strLine;
      string strTableName;
      string strPEUpdateFile;
      DataRow[] objRows;
      StreamWriter objFile;
      clsStrings objStrings;
      clsRegistry objRegistry;
      string strDataPath;
      double dblCost, dblRetail1, dblRetail2, dblRetail3, dblRetail4, dblRetail5;
      string strCategory, strDesc, strUnit;
      long lngItems;


      // lngCount starts at 1 for 1-based progress; lngCount - 1 after the loop is the number of
      // lines written.
      lngCount = 1;
      strSku = "";
      strLine = "";      
      objFile = null;
      strTableName = "tblProducts";
      strPEUpdateFile = "ProductUpdate_PE.pe7";

      try {
        objStrings = new clsStrings();

        //#################################.
        // PROFESSIONAL ESTIMATING       //.
        //#################################.
        m_strPePath = "";
        m_strExpr = "AppName = 'Professional Estimating'";
        objRows = m_objData.objData.Tables["tblAppDetails"].Select(m_strExpr);
        // If several rows match, the last one's column 8 wins; an empty value moves on to the
        // registry.
        foreach (DataRow objRowAppDtls in objRows) {
          m_strPePath = objRowAppDtls[8].ToString();
        }

        // Unlike ExportToDTools, no separate registry key for this target is read; only the shared
        // data path is tried.
        if (string.IsNullOrEmpty(m_strPePath)) {
          objRegistry = new clsRegistry();
          strDataPath = objRegistry.readRegistry("MilaFen", "DataPath");

          if (string.IsNullOrEmpty(strDataPath)) {
            // With no registry data path the file is written to the application's startup folder
            // instead of the method failing.
            m_strPePath = Application.StartupPath;
          } else {
            m_strPePath = strDataPath + "\\UpdateFiles";
          }

        }

        // The separator is added here; neither fallback path ends in a backslash. append is false,
        // so an earlier file is replaced.
        objFile = new StreamWriter(m_strPePath + "\\" + strPEUpdateFile, false);

        foreach (DataRow objRowProduct in m_objData.objData.Tables[strTableName].Rows) {
          dblCost = 0;
          dblRetail1 = 0;
          dblRetail2 = 0;
          dblRetail3 = 0;
          dblRetail4 = 0;
          dblRetail5 = 0;
          strCategory = "";

          strSku = "";
          strDesc = "";
          strUnit = "";

          strSku = objRowProduct[0].ToString();
          strDesc = objRowProduct[1].ToString();
          strUnit = objRowProduct[2].ToString();
          // Columns 3 to 8 must be doubles (cost, then Retail1 to Retail5) and column 9 is the
          // category text; a DBNull or other type in any of them throws and ends the export.
          dblCost = (double)objRowProduct[3];
          dblRetail1 = (double)objRowProduct[4];
          dblRetail2 = (double)objRowProduct[5];
          dblRetail3 = (double)objRowProduct[6];
          dblRetail4 = (double)objRowProduct[7];
          dblRetail5 = (double)objRowProduct[8];
          strCategory = objRowProduct[9].ToString();
          // testStringLength is called with each field's column width before formatting, because
          // the alignment widths below pad short values but never cut long ones.
          strCategory = objStrings.testStringLength(strCategory, 10);

          strSku = objStrings.testStringLength(strSku, 20);
          // Newline removal is applied to the description only, before its width is tested.
          strDesc = objStrings.RemoveNewLine(strDesc);
          strDesc = objStrings.testStringLength(strDesc, 50);
          strUnit = objStrings.testStringLength(strUnit, 10);

          // Each zero retail tier copies the tier before it, in order, so a chain of zeros
          // inherits the last non-zero price. With Retail1 10, Retail2 0, Retail3 8, Retail4 0 and
          // Retail5 0 the file gets 10, 10, 8, 8, 8. A zero Retail1 is left as is.
          if (dblRetail2 == 0) {
            dblRetail2 = dblRetail1;
          }
          if (dblRetail3 == 0) {
            dblRetail3 = dblRetail2;
          }
          if (dblRetail4 == 0) {
            dblRetail4 = dblRetail3;
          }
          if (dblRetail5 == 0) {
            dblRetail5 = dblRetail4;
          }

          // Negative widths left-align text and positive widths right-align money, with cost
          // written last after the five retail tiers. Retail1 9.5 becomes "9.50" padded with six
          // spaces to fill its 10 characters.
          strLine = String.Format("{0,-10}{1,-20}{2,-50}{3,-10}{4,10:#.00}{5,10:#.00}{6,10:#.00}{7,10:#.00}{8,10:#.00}{9,10:#.00}",
                                strCategory, strSku, strDesc, strUnit, dblRetail1, dblRetail2, dblRetail3, dblRetail4, dblRetail5, dblCost);
          objFile.WriteLine(strLine);

          // The label total counts every row in the table; each row is written, so it matches the
          // final count.
          tbLabel2.Text = "Processing PE record " + lngCount + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
          statusStrip1.Refresh();
          lngCount++;
        }

        // The summary compares the table's row count with lines written; they differ only when the
        // loop stopped early, and then the catch logs instead.
        lngItems = lngCount - 1;
        m_strMsg = "Total records = " + m_objData.objData.Tables[strTableName].Rows.Count;
        m_strMsg = m_strMsg + " , records written to " + strPEUpdateFile + " = " + lngItems;
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "PE", false);

        return true;
      } catch (Exception exc) {
        // Logged with the SKU of the row in progress; lines already written stay because the
        // finally block closes the writer.
        m_strMsg = exc.Message + ", Last Sku written out = " + strSku;
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "PE", true);
        return false;
      } finally {
        if (objFile != null) {
          objFile.Close();
          objFile.Dispose();
        }
      }
    }


    /// <summary>
    /// Writes a fixed-width file named PEproducts.db7 from tblProducts rows with a non-empty Sku,
    /// sorted by category then SKU. Each time the category changes, a header line "CV&lt;n&gt;"
    /// plus the category name is written before that category's products. Rows without a category
    /// are labelled "non-Category" and get no header. The folder is resolved as in ExportToPE, and
    /// errors are logged with the last SKU and return false.
    /// </summary>
    private bool ExportToPE_DB7() {
      int intCategory;
      long lngCount;
      string strSku;
      string strLine;
      string strTableName;
      string strPEUpdateFile;
      DataRow[] objRows;
      StreamWriter objFile;
      clsStrings objStrings;
      clsRegistry objRegistry;
      string strDataPath;
      double dblCost, dblRetail1, dblRetail2, dblRetail3, dblRetail4, dblRetail5;
      string strCategory, strCategoryPrev, strDesc, strUnit;
      string strCategoryName;
      long lngItems;


      // intCategory numbers the header lines from 1; strCategoryPrev starts empty so the first
      // non-empty category always gets a header.
      intCategory = 1;
      lngCount = 1;
      strSku = "";
      strLine = "";
      strCategoryPrev = "";
      objFile = null;
      strTableName = "tblProducts";
      // The file name differs from ExportToPE's, so both exports can share a folder without
      // overwriting each other.
      strPEUpdateFile = "PEproducts.db7";

      try {
        objStrings = new clsStrings();

        //#################################.
        // PROFESSIONAL ESTIMATING DB7   //.
        //#################################.
        m_strPePath = "";
        m_strExpr = "AppName = 'Professional Estimating'";
        objRows = m_objData.objData.Tables["tblAppDetails"].Select(m_strExpr);
        foreach (DataRow objRowAppDtls in objRows) {
          m_strPePath = objRowAppDtls[8].ToString();
        }

        // Same fallback chain as ExportToPE: registry data path plus UpdateFiles, else the startup
        // folder.
        if (string.IsNullOrEmpty(m_strPePath)) {
          objRegistry = new clsRegistry();
          strDataPath = objRegistry.readRegistry("MilaFen", "DataPath");

          if (string.IsNullOrEmpty(strDataPath)) {
            m_strPePath = Application.StartupPath;
          } else {
            m_strPePath = strDataPath + "\\UpdateFiles";
          }

        }

        objFile = new StreamWriter(m_strPePath + "\\" + strPEUpdateFile, false);
        // Rows with an empty Sku are left out. The summary still reports the full table count as
        // the total, so the two logged numbers differ by the number of excluded rows.
        m_strExpr = "Sku <> ''";
        // Sorting by category first is what keeps each category's products together, so one header
        // precedes them all; without it a category could get several headers.
        m_strSort = "ProductCategory Asc, Sku Asc";
        objRows = m_objData.objData.Tables[strTableName].Select(m_strExpr, m_strSort);
        foreach (DataRow objRowProduct in objRows) {
          dblCost = 0;
          dblRetail1 = 0;
          dblRetail2 = 0;
          dblRetail3 = 0;
          dblRetail4 = 0;
          dblRetail5 = 0;
          strCategory = "";
          strSku = "";
          strDesc = "";
          strUnit = "";

          strSku = objRowProduct[0].ToString();
          strDesc = objRowProduct[1].ToString();
          strUnit = objRowProduct[2].ToString();
          // Columns 3 to 8 must be doubles; unlike ExportToPE, zero retail tiers are not filled
          // from the tier above, so a 0 tier prints as ".00".
          dblCost = (double)objRowProduct[3];
          dblRetail1 = (double)objRowProduct[4];
          dblRetail2 = (double)objRowProduct[5];
          dblRetail3 = (double)objRowProduct[6];
          dblRetail4 = (double)objRowProduct[7];
          dblRetail5 = (double)objRowProduct[8];
          strCategory = objRowProduct[9].ToString();

          // Ascending sort puts empty categories first; they are renamed after the header test, so
          // "non-Category" never gets a header.
          if (string.IsNullOrEmpty(strCategory)) {
            strCategory = "non-Category";
          } else {
            // A header is written only when the category differs from the previous row's. With
            // sorted categories A, A, B the file gets "CV1" with A, two A rows, "CV2" with B, then
            // the B row.
            if (strCategoryPrev != strCategory) {
              strCategoryName = "CV" + intCategory;
              // Header layout is a 12-character label column and a 20-character name column; the
              // full category name is written here, before the 12-character limit below is
              // applied.
              strLine = String.Format("{0,-12}{1,-20}", strCategoryName, strCategory);
              objFile.WriteLine(strLine);
              strCategoryPrev = strCategory;
              intCategory++;
            }
          }

          // Widths are 12, 20, 50 and 10, and testStringLength is called with each before
          // formatting, since the alignment widths only pad.
          strCategory = objStrings.testStringLength(strCategory, 12);
          strSku = objStrings.testStringLength(strSku, 20);
          strDesc = objStrings.testStringLength(strDesc, 50);
          strUnit = objStrings.testStringLength(strUnit, 10);

          // The category column is 12 wide here instead of 10 in ExportToPE; the money columns
          // match.
          strLine = String.Format("{0,-12}{1,-20}{2,-50}{3,-10}{4,10:#.00}{5,10:#.00}{6,10:#.00}{7,10:#.00}{8,10:#.00}{9,10:#.00}",
                                strCategory, strSku, strDesc, strUnit, dblRetail1, dblRetail2, dblRetail3, dblRetail4,
                                dblRetail5, dblCost);

          objFile.WriteLine(strLine);

          // The label's total is the whole table, including rows the filter excluded, so the last
          // number shown can stay below the total.
          tbLabel2.Text = "Processing record " + lngCount + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
          statusStrip1.Refresh();
          lngCount++;
        }//FOR EACH RECORD


        // lngCount - 1 counts product lines only; header lines are not included.
        lngItems = lngCount - 1;
        m_strMsg = "Total records = " + m_objData.objData.Tables[strTableName].Rows.Count;
        m_strMsg = m_strMsg + " , records written to " + strPEUpdateFile + " = " + lngItems;
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "PE DB7", false);

        return true;
      } catch (Exception exc) {
        m_strMsg = exc.Message + ", Last Sku written out = " + strSku;
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "PE DB7", true);
        return false;
      } finally {
        if (objFile != null) {
          objFile.Close();
          objFile.Dispose();
        }
      }
    }


    /// <summary>
    /// Loads customers, products, discounts and list prices into the OSE database after backing it
    /// up. It resolves the path, scales DBversion to an integer that picks column lists, asks for a
    /// target POS when there are several, then upserts customers and products row by row, queuing
    /// each product's category in the in-memory tblProductCategories for the later category step.
    /// For the special default POS it also rebuilds the discount tables and syncs list prices. An
    /// exception is logged and the backup restored; early false returns go only through finally and
    /// do not restore.
    /// </summary>
    private bool UpdateDB_OSE() {
      int intNumber, intResult, intCount, intDBversion;
      int intPOSCount;
      int intTargetPOS;
      int intDiscountID;
      long lngCount;
      long lngCountCU, lngCountCU_Tot, lngCountUpdated;
      long lngCountMissing;
      string strDataPath, strMsg, strBlank;
      string strSku, strSkuKey;
      string strTableName;
      string strCustID, strCustKey, strCompany, strAddress, strCity, strState, strZip, strCountry, strPhone, strFax;
      string strPriceLevel;
      object objResult = null;
      clsStrings objStrings;
      double dblValue, dblVersion, dblCurrentPrice;
      double dblDiscount1, dblDiscount2, dblDiscount3;
      long lngProductID, lngNewProductID;
      DataRow[] objRows, objRowsLP;
      DataRow objRowPC;
      ArrayList objArrayList;
      clsDB objDB = new clsDB();
      SqlCeConnection objConnection = null;
      SqlCeCommand objCommand = null;
      SqlCeTransaction objTrans = null;

      // intNumber marks the step for error text: 2 after the version read, 3 once the connection
      // opens for customers, 4 while the product snapshot loads, 5 in the product loop, then 6 to
      // 9 for the SKU map, list discounts, customer-product discounts and list price sync.
      intNumber = 1;
      // Stays 1 unless the user picks a POS, so single-POS databases and versions up to 340 write
      // products against POS 1.
      intTargetPOS = 1;
      intDBversion = 0;
      intResult = -1;
      intCount = 0;
      lngCountCU = 1;
      lngCount = 0;
      lngProductID = 0;
      // lngNewProductID is raised before each insert. With an empty product table it stays at 1,
      // so the first new product gets ID 2; otherwise it starts from MAX(ProductID).
      lngNewProductID = 1;
      lngCountUpdated = 0;
      lngCountCU_Tot = 0;
      dblValue = 0;
      strSku = "";
      strDataPath = "";
      strTableName = "tblProducts";
      strBlank = "";

      try {
        Cursor.Current = Cursors.WaitCursor;
        objStrings = new clsStrings();

        //#################################.
        // ONSITE ESTIMATOR              //.
        //#################################.
        m_objData.objData.Tables["tblProductCategories"].Rows.Clear();
        m_strExpr = "AppName = 'ONSITE ESTIMATOR'";
        objRows = m_objData.objData.Tables["tblAppDetails"].Select(m_strExpr);
        foreach (DataRow objRowAppDtls in objRows) {
          // If several rows match, the last one's column 8 is used; empty falls back to VALIDATE.
          strDataPath = objRowAppDtls[8].ToString();
        }

        if (string.IsNullOrEmpty(strDataPath)) {
          strDataPath = objDB.VALIDATE("OSE");
          if (string.IsNullOrEmpty(strDataPath)) {
            return false;
          }
        }

        // The backup is taken before any write; the catch restores from the same path. A failed
        // backup returns false with nothing written.
        if (!objDB.BACKUP("OSE", strDataPath)) {
          return false;
        }

        // Sets objDB's connection string, which SQLCE_getValue, SQLCE_PopulateTable and the
        // connection opened later all use, so it must precede them.
        objDB.SET_CONNECTION_STRING("OSE", strDataPath, "", "","");


        // ####################################. 
        // Check OSE dBase version              //.
        // ####################################. 
        m_strSQL = "SELECT DBversion FROM tblCommon_System";
        objResult = objDB.SQLCE_getValue(m_strSQL);

        // DBversion is scaled by 100 and rounded: 3.4 gives 340 and 5.5 gives 550. A missing value
        // leaves 0, which every version switch below treats like the oldest layouts.
        if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
          dblValue = (double)objResult;
        }
        dblVersion = Math.Round((dblValue * 100), 0);
        intDBversion = (int)dblVersion;
        intPOSCount = 0;
        objResult = null;
        intNumber++;


        // ####################################. 
        // Check POS                            //.
        // ####################################. 
        if (intDBversion > 340) {
          m_strSQL = "SELECT COUNT(*) FROM tblCommon_POS";
          objResult = objDB.SQLCE_getValue(m_strSQL);
          if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
            intPOSCount = (int)objResult;
          }

          // With zero or one POS no prompt is shown and intTargetPOS stays 1.
          if (intPOSCount > 1) {
            // ####################################. 
            // Prompt user to select target POS     //.
            // ####################################. 
            strMsg = "";
            objArrayList = new ArrayList();

            strTableName = "tblOSE_POS";
            // The in-memory tblOSE_POS is cleared before refilling so earlier runs do not add
            // stale choices to the list.
            m_objData.objData.Tables[strTableName].Rows.Clear();
            m_strSQL = "SELECT ID, DisplayName FROM tblCommon_POS";
            // A failed read of the POS list is logged and returns false before the connection is
            // opened.
            if (!objDB.SQLCE_PopulateTable(m_strSQL, strTableName, m_objData.objData)) {
              m_strMsg = "Error on Operation " + intNumber;
              objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE", true);
              return false;               
            }

            foreach (DataRow objRow in m_objData.objData.Tables[strTableName].Rows) {
              // Column 1 is DisplayName, matching the SELECT order; the dialog lists names only
              // and returns the chosen name.
              objArrayList.Add(objRow[1]);
            }
            
            frmInputCombo frmInputCombo = new frmInputCombo("Available POSs", "Select Target POS", objArrayList);
            frmInputCombo.ShowDialog();
            strMsg = frmInputCombo.strReturnValue;
            frmInputCombo.Dispose();
            
            // An empty choice counts as a cancel. It is logged and true is returned, so EXPORT
            // still runs the category step, which then finds the in-memory category table emptied
            // at the start.
            if (string.IsNullOrEmpty(strMsg)) {
              m_strMsg = "User Cancelled POS selection. Operation Cancelled ! ";
              objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE", false);
              return true; 
            }   

            // Maps the chosen display name back to its ID; if several rows share the name the last
            // one's ID wins.
            m_strExpr = "DisplayName = '" + strMsg + "'";
            objRows = m_objData.objData.Tables[strTableName].Select(m_strExpr);
            foreach (DataRow objRow in objRows) {
              intTargetPOS = (int)objRow[0];
            }

          }
        }

        objResult = null;
        intNumber++;
        objConnection = new SqlCeConnection();
        objConnection.ConnectionString = objDB.strConnection;
        // One connection serves every later step. Per-product transactions are begun on it, and
        // finally or the catch closes it.
        objConnection.Open();

        // ####################################. 
        // Customers                            //.
        // ####################################. 
        strTableName = "tblCustomers";
        // Equality with this literal selects the replace-all customer load and, after products,
        // the discount and list price steps; any other default POS takes the upsert branch and
        // skips discounts.
        if (m_objData.strDefaultPOS == "MS Dynamics 2013") {
          m_MSP_OSE_dbaseUpdatedYN = false;

          // ####################################. 
          // MSP source                           //.
          // ####################################. 
          m_strSQL = "DELETE FROM tblCommon_Customer";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          intResult = objCommand.ExecuteNonQuery();
          objCommand.Dispose();

          foreach (DataRow objRowCustomers in m_objData.objData.Tables[strTableName].Rows) {
            strCustID = objRowCustomers[0].ToString();

            // Rows with an empty ID are skipped and not counted in the total logged.
            if (!string.IsNullOrEmpty(strCustID)) {
              // Comma handling, then format_string mode 3, then trimming, in that order, so spaces
              // left by the earlier steps are trimmed before the ID is quoted.
              strCustID = objStrings.testStringForCommas(strCustID);
              strCustID = objStrings.format_string(strCustID, 3);
              strCustID = strCustID.Trim();

              m_strSQL = "INSERT INTO tblCommon_Customer ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + "'" + strCustID + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "'";
              m_strSQL = m_strSQL + ")";
              // objTrans is still null here, so each customer insert commits on its own.
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              if (intResult > 0) {
                lngCountUpdated++;
              }
              objCommand.Dispose();

              lngCountCU_Tot++;
            }
          }//FOREACH CUSTOMER

          m_strMsg = "Total CUSTOMER records available = " + m_objData.objData.Tables[strTableName].Rows.Count;
          // The added count is the number of non-empty IDs attempted, not the rows ExecuteNonQuery
          // reported.
          m_strMsg = m_strMsg + ", Records Added to dBase = " + lngCountCU_Tot;
          objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE 1", false); 
        } else {

          // Upsert branch: each customer is looked up by key and either inserted with its address
          // fields or has those fields updated.
          foreach (DataRow objRowCustomers in m_objData.objData.Tables[strTableName].Rows) {
            intCount = 0;
            intResult = -1;
            strCustID = "";
            strCompany = "";
            strAddress = "";
            strCity = "";
            strState = "";
            strZip = "";
            strCountry = "";
            strPhone = "";
            strFax = "";
            // Columns 0, 1 and 4 to 10 are read; columns 2 and 3 of tblCustomers are not used in
            // this target.
            strCustID = objRowCustomers[0].ToString();
            strCompany = objRowCustomers[1].ToString();
            strAddress = objRowCustomers[4].ToString();
            strCity = objRowCustomers[5].ToString();
            strState = objRowCustomers[6].ToString();
            strZip = objRowCustomers[7].ToString();
            strCountry = objRowCustomers[8].ToString();
            strPhone = objRowCustomers[9].ToString();
            strFax = objRowCustomers[10].ToString();

            // The lookup key is built from the raw ID with format_string mode 1 before any other
            // cleaning, while the stored fields go through comma handling, length limits and then
            // mode 3.
            strCustKey = objStrings.format_string(strCustID, 1);

            strCustID = objStrings.testStringForCommas(strCustID);
            strCompany = objStrings.testStringForCommas(strCompany);
            strAddress = objStrings.testStringForCommas(strAddress);
            strCity = objStrings.testStringForCommas(strCity);
            strState = objStrings.testStringForCommas(strState);
            strZip = objStrings.testStringForCommas(strZip);
            strCountry = objStrings.testStringForCommas(strCountry);
            strPhone = objStrings.testStringForCommas(strPhone);
            strFax = objStrings.testStringForCommas(strFax);

            // Length limits: ID 50, company, address, city and country 100, state and zip 25,
            // phone and fax 50.
            strCustID = objStrings.testStringLength(strCustID, 50);
            strCompany = objStrings.testStringLength(strCompany, 100);
            strAddress = objStrings.testStringLength(strAddress, 100);
            strCity = objStrings.testStringLength(strCity, 100);
            strState = objStrings.testStringLength(strState, 25);
            strZip = objStrings.testStringLength(strZip, 25);
            strCountry = objStrings.testStringLength(strCountry, 100);
            strPhone = objStrings.testStringLength(strPhone, 50);
            strFax = objStrings.testStringLength(strFax, 50);

            // Mode 3 is applied after the length limits, so the limits apply to the text before
            // that formatting.
            strCustID = objStrings.format_string(strCustID, 3);
            strCompany = objStrings.format_string(strCompany, 3);
            strAddress = objStrings.format_string(strAddress, 3);
            strCity = objStrings.format_string(strCity, 3);
            strState = objStrings.format_string(strState, 3);
            strZip = objStrings.format_string(strZip, 3);
            strCountry = objStrings.format_string(strCountry, 3);
            strPhone = objStrings.format_string(strPhone, 3);
            strFax = objStrings.format_string(strFax, 3);

            m_strSQL = "SELECT COUNT(*)";
            m_strSQL = m_strSQL + " FROM tblCommon_Customer";
            m_strSQL = m_strSQL + " WHERE CustID = '" + strCustKey + "'";
            objCommand = new SqlCeCommand(m_strSQL, objConnection);
            objResult = objCommand.ExecuteScalar();
            if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
              intCount = (int)objResult;
            }
            objCommand.Dispose();

            // Insert order is ID, company, two blanks, address, city, state, zip, country, phone,
            // fax, two blanks: thirteen values in table column order.
            if (intCount == 0) {
              m_strSQL = "INSERT INTO tblCommon_Customer ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + "'" + strCustID + "', ";
              m_strSQL = m_strSQL + "'" + strCompany + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strAddress + "', ";
              m_strSQL = m_strSQL + "'" + strCity + "', ";
              m_strSQL = m_strSQL + "'" + strState + "', ";
              m_strSQL = m_strSQL + "'" + strZip + "', ";
              m_strSQL = m_strSQL + "'" + strCountry + "', ";
              m_strSQL = m_strSQL + "'" + strPhone + "', ";
              m_strSQL = m_strSQL + "'" + strFax + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "'";
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              if (intResult > 0) {
                lngCountUpdated++;
              }
              objCommand.Dispose();

              lngCountCU_Tot++;
            } else {//UPDATE CUSTOMER RECORD
              // The update rewrites every address field; the ID and the blank columns are left as
              // they are.
              m_strSQL = "UPDATE tblCommon_Customer SET ";
              m_strSQL = m_strSQL + "CompanyName = '" + strCompany + "', ";
              m_strSQL = m_strSQL + "Address = '" + strAddress + "', ";
              m_strSQL = m_strSQL + "City = '" + strCity + "', ";
              m_strSQL = m_strSQL + "State = '" + strState + "', ";
              m_strSQL = m_strSQL + "Zip = '" + strZip + "', ";
              m_strSQL = m_strSQL + "Country = '" + strCountry + "', ";
              m_strSQL = m_strSQL + "Phone = '" + strPhone + "', ";
              m_strSQL = m_strSQL + "Fax = '" + strFax + "' ";
              m_strSQL = m_strSQL + "WHERE CustID = '" + strCustID + "'";

              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              if (intResult > 0) {
                lngCountUpdated++;
              }
              objCommand.Dispose();

              lngCountUpdated++;
            }

            tbLabel2.Text = "Processing OSE Customer record " + lngCountCU + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
            statusStrip1.Refresh();
            lngCountCU++;

            intResult = -1;
          }//FOREACH CUSTOMER

          // The logged total adds the added and updated counters.
          lngCount = lngCountCU_Tot + lngCountUpdated;
          m_strMsg = "Total CUSTOMER records available = " + m_objData.objData.Tables[strTableName].Rows.Count;
          m_strMsg = m_strMsg + ", Records Added = " + lngCountCU_Tot;
          m_strMsg = m_strMsg + ", Records Updated = " + lngCountUpdated;
          m_strMsg = m_strMsg + ", Records Processed to OSE dBase = " + lngCount;
          objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE 1", false);
        }//IF MSP else

        // Counters are reset so the product summary starts from zero; lngCountCU restarts at 1 for
        // the progress label.
        lngCountCU_Tot = 0;
        lngCountUpdated = 0;
        lngCount = 0;
        lngCountCU = 1;


        // ####################################. 
        // Products                             //.
        // ####################################. 
        intNumber++;
        // Refreshes the in-memory snapshot of the database's products (ID, UserSku,
        // UserDescription, ListPrice). The description check and the list price sync read this
        // snapshot, so products inserted during this run are not in it.
        if (m_objData.objData.Tables["tblCommon_Product"].Rows.Count > 0) {
          m_objData.objData.Tables["tblCommon_Product"].Rows.Clear();
        }
        m_strSQL = "SELECT ProductID, UserSku, UserDescription, ListPrice FROM tblCommon_Product";
        // A failed snapshot load is logged and returns false; the customer changes already made
        // are kept.
        if (!objDB.SQLCE_PopulateTable(m_strSQL, "tblCommon_Product", m_objData.objData)) {
          m_strMsg = "PoP Error on Operation " + intNumber;
          objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE", true);
          return false;
        }

        // ####################################. 
        // Get Max ID in Product Table          //.
        // ####################################. 
        m_strSQL = "SELECT COUNT(*) FROM tblCommon_Product";
        objCommand = new SqlCeCommand(m_strSQL, objConnection);
        objResult = objCommand.ExecuteScalar();
        if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
          intCount = (int)objResult;
        }
        objCommand.Dispose();

        if (intCount > 0) {
          m_strSQL = "SELECT MAX (ProductID) FROM tblCommon_Product";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          objResult = objCommand.ExecuteScalar();
          if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
            lngNewProductID = Convert.ToInt64(objResult);
          }
          objCommand.Dispose();
        }

        //CLEAR tblCommon_ProductsUpdated
        if (intDBversion > 270) {
          m_strSQL = "DELETE FROM tblCommon_ProductsUpdated";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          intResult = objCommand.ExecuteNonQuery();
          objCommand.Dispose();
        }


        // ####################################. 
        // Populate OSE Products                //.
        // ####################################. 
        intNumber++;
        strTableName = "tblProducts";
        // One pass per source product: look up the SKU, skip long new SKUs, then update or insert
        // inside a per-product transaction.
        foreach (DataRow objRowProduct in m_objData.objData.Tables[strTableName].Rows) {
          bool blnCommits;
          int intProductType = 0;
          int intDesc = 0;
          int intDesc2 = 0;
          int intLength = 0;
          int intThickness = 0;
          int intAvailable = 0;
          int intCost = 0;
          int intListPrice = 0;
          int intMarkup = 0;
          int intMargin = 0;
          int intDescLength = 0;
          double dblListPrice;
          double dblCost;
          double dblRetail1;
          double dblRetail2;
          double dblRetail3;
          double dblRetail4;
          double dblRetail5;
          double dblPrice;
          string strDesc, strUnit, strCategory, strDesc2, strClass, strHardwareType, strHardwareFinish, strComments;
          string strUOM, strUserDesc;

          blnCommits = true;
          intCount = 0;
          intResult = -1;
          lngProductID = 0;
          dblListPrice = 0;
          dblCost = 0;
          dblRetail1 = 0;
          dblRetail2 = 0;
          dblRetail3 = 0;
          dblRetail4 = 0;
          dblRetail5 = 0;
          dblPrice = 0;
          strSku = "";
          strDesc = "";
          strUnit = "";
          strCategory = "";
          strDesc2 = "";
          strClass = "";
          strHardwareType = "";
          strHardwareFinish = "";
          strComments = "";
          // Column map: 0 Sku, 1 description, 2 unit, 3 cost, 4 to 8 Retail1 to Retail5, 9
          // category, 13 to 21 integers for the details row, 23 list price. The casts throw on
          // DBNull or another stored type, sending the run to the catch and restore.
          strSku = objRowProduct[0].ToString();
          strDesc = objRowProduct[1].ToString();
          strUnit = objRowProduct[2].ToString();
          dblCost = (double)objRowProduct[3];
          dblRetail1 = (double)objRowProduct[4];
          dblRetail2 = (double)objRowProduct[5];
          dblRetail3 = (double)objRowProduct[6];
          dblRetail4 = (double)objRowProduct[7];
          dblRetail5 = (double)objRowProduct[8];
          strCategory = objRowProduct[9].ToString();
          intLength = (int)objRowProduct[13];
          intThickness = (int)objRowProduct[14];
          intAvailable = (int)objRowProduct[15];
          intCost = (int)objRowProduct[16];
          intDesc = (int)objRowProduct[17];
          intDesc2 = (int)objRowProduct[18];
          intListPrice = (int)objRowProduct[19];
          intMarkup = (int)objRowProduct[20];
          intMargin = (int)objRowProduct[21];
          dblListPrice = (double)objRowProduct[23];

          // format_string mode 1 gives the lookup key used for the existence check and for
          // fetching the existing ProductID.
          strSkuKey = objStrings.format_string(strSku, 1);

          m_strSQL = "SELECT COUNT(*)";
          m_strSQL = m_strSQL + " FROM tblCommon_Product";
          // Above version 340 a SKU counts as existing only under the chosen POS, so the same SKU
          // under another POS is inserted as a new product.
          if (intDBversion > 340) {
            m_strSQL = m_strSQL + " WHERE UserSku = '" + strSkuKey + "' AND PosID = " + intTargetPOS;
          } else {
            m_strSQL = m_strSQL + " WHERE UserSku = '" + strSkuKey + "'";
          }
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          objResult = objCommand.ExecuteScalar();
          if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
            intCount = (int)objResult;
          }
          objCommand.Dispose();

          // A new SKU longer than 50 characters is logged and skipped entirely, with no
          // transaction and no category row; an existing SKU is updated whatever its length.
          if (intCount == 0) {
            if (strSku.Length > 50) {
              m_strMsg = "Sku " + strSku + " > than 50 characters. Record NOT added !";
              objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE", false);
              blnCommits = false;
            } else {
              // A new ID is used up only by SKUs that will be inserted, so skipped SKUs leave no
              // gap.
              lngNewProductID++;              
            }
          } else {
            // ExecuteScalar returns the first matching row's ID, which the update below targets.
            m_strSQL = "SELECT ProductID FROM tblCommon_Product";
            if (intDBversion > 340) {
              m_strSQL = m_strSQL + " WHERE UserSku = '" + strSkuKey + "' AND PosID = " + intTargetPOS;
            } else {
              m_strSQL = m_strSQL + " WHERE UserSku = '" + strSkuKey + "'";
            }
            objCommand = new SqlCeCommand(m_strSQL, objConnection);
            objResult = objCommand.ExecuteScalar();
            if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
              lngProductID = Convert.ToInt64(objResult);
            }
            objCommand.Dispose();
          }


          //Proceed
          if (blnCommits) {
            // Each product's statements share this transaction and commit at the end of the block.
            // An exception before Commit leaves it uncommitted, and the catch restores the backup
            // file.
            objTrans = objConnection.BeginTransaction();

            // The length is taken before newline removal and testStringLength with 250, so the
            // notice is based on the original text: a 260-character description is logged as
            // truncated.
            intDescLength = strDesc.Length;
            strDesc = objStrings.RemoveNewLine(strDesc);
            strDesc = objStrings.testStringLength(strDesc, 250);
            if (intDescLength > 250) {
              m_strMsg = "Sku " + strSkuKey + " Description length > 250 characters. Has been Truncated.";
              objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE", false);
            }

            // Quote stripping, comma handling and mode 3 run after the length limit, so the limit
            // applies before the text is prepared for quoting.
            strDesc = objStrings.RemoveDoubleQuotes_BeginAndEnd(strDesc);
            strDesc = objStrings.RemoveDoubleQuotes_SecondSet(strDesc);
            strSku = objStrings.testStringForCommas(strSku);
            strDesc = objStrings.testStringForCommas(strDesc);
            strSku = objStrings.format_string(strSku, 3);
            strDesc = objStrings.format_string(strDesc, 3);


            // The unit goes through the UOM helper and is bound as the @Unit parameter in both the
            // update and the insert, rather than quoted into the SQL.
            strUOM = objUOM.UpdateToZenvonoUOM(strUnit);

            // intCount above 0 means the SKU exists and takes the update path; otherwise the
            // product is inserted with lngNewProductID.
            if (intCount > 0) {
              // For the special default POS, a changed description is recorded: when the
              // snapshot's non-empty UserDescription differs from the cleaned new description, the
              // product ID is added to tblMSP_ModProducts once.
              if (m_objData.strDefaultPOS == "MS Dynamics 2013") {
                m_strExpr = "UserSku = '" + strSku + "'";
                objRowsLP = m_objData.objData.Tables["tblCommon_Product"].Select(m_strExpr);
                foreach (DataRow objProdRow in objRowsLP) {
                  // lngProductID is replaced by the snapshot's ID for the matching SKU, and the
                  // UPDATE below targets that ID.
                  lngProductID = (int)objProdRow[0];
                  strUserDesc = objProdRow[2].ToString();
                  strUserDesc = objStrings.testStringForCommas(strUserDesc);
                  if (!string.IsNullOrEmpty(strUserDesc) && strUserDesc != strDesc) {
                    m_strSQL = "SELECT COUNT(*) FROM tblMSP_ModProducts WHERE ProductID = " + lngProductID;
                    objCommand = new SqlCeCommand(m_strSQL, objConnection);
                    objResult = objCommand.ExecuteScalar();
                    if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
                      intCount = (int)objResult;
                    }
                    objCommand.Dispose();
                    // The COUNT guard keeps tblMSP_ModProducts to one row per product even when
                    // both the description check and the list price sync mark it.
                    if (intCount == 0) {
                      m_strSQL = "INSERT INTO tblMSP_ModProducts ";
                      m_strSQL = m_strSQL + "VALUES (";
                      m_strSQL = m_strSQL + lngProductID;
                      m_strSQL = m_strSQL + ")";
                      objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
                      intResult = objCommand.ExecuteNonQuery();
                      objCommand.Dispose();
                    }
                  }
                }
              }

              // Description, unit, cost and Retail1 to Retail4 are set for every version; the
              // switch decides how the statement ends.
              m_strSQL = "UPDATE tblCommon_Product SET ";
              m_strSQL = m_strSQL + "UserDescription = '" + strDesc + "', ";
              m_strSQL = m_strSQL + "Unit = @Unit, ";
              m_strSQL = m_strSQL + "Cost = " + dblCost + ", ";
              m_strSQL = m_strSQL + "Retail1 = " + dblRetail1 + ", ";
              m_strSQL = m_strSQL + "Retail2 = " + dblRetail2 + ", ";
              m_strSQL = m_strSQL + "Retail3 = " + dblRetail3 + ", ";
              m_strSQL = m_strSQL + "Retail4 = " + dblRetail4 + ", ";
              // Versions up to 540, and 0, end with Retail5. From 550, and for any value not
              // listed, ListPrice from column 23 is set too.
              switch (intDBversion) {
                case 0:
                case 100:
                case 110:
                case 120:
                case 130:
                case 140:
                case 150:
                case 160:
                case 170:
                case 180:
                case 190:
                case 200:
                case 210:
                case 220:
                case 230:
                case 240:
                case 250:
                case 260:
                case 270:
                case 280:
                case 290:
                case 300:
                case 310:
                case 320:
                case 330:
                case 340:
                case 350:
                case 360:
                case 370:
                case 380:
                case 390:
                case 400:
                case 410:
                case 420:
                case 430:
                case 440:
                case 450:
                case 460:
                case 470:
                case 480:
                case 490:
                case 500:
                case 510:
                case 520:
                case 530:
                case 540:
                  m_strSQL = m_strSQL + "Retail5 = " + dblRetail5 + " ";
                  break;
                case 550:
                case 560:
                case 570:
                default:
                  m_strSQL = m_strSQL + "Retail5 = " + dblRetail5 + ", ";
                  m_strSQL = m_strSQL + "ListPrice = " + dblListPrice + " ";
                  break;
              }

              m_strSQL = m_strSQL + "WHERE ProductID = " + lngProductID;
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              // @Unit is the only parameter; all other values are concatenated into the text, and
              // doubles take the current culture's formatting.
              objCommand.Parameters.AddWithValue("@Unit", strUOM);
              intResult = objCommand.ExecuteNonQuery();
              if (intResult > 0) {
                lngCountUpdated++;
              }
              intResult = -1;
              objCommand.Dispose();

              //tblCommon_ProductsUpdated
              m_strSQL = "INSERT INTO tblCommon_ProductsUpdated ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + lngProductID + ", ";
              m_strSQL = m_strSQL + "0" ;
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              
              // Empty categories are not queued, so the product gets no category link in
              // AddDbaseRecords_ProductCategories_OSE.
              if (!string.IsNullOrEmpty(strCategory)) {
                objRowPC = m_objData.objData.Tables["tblProductCategories"].NewRow();
                objRowPC[0] = lngProductID;
                objRowPC[1] = strCategory;
                m_objData.objData.Tables["tblProductCategories"].Rows.Add(objRowPC);
              }
            } else {
              //ADD PRODUCT & PRODUCT DETAILS
              m_strSQL = "INSERT INTO tblCommon_Product ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + lngNewProductID + ", ";
              m_strSQL = m_strSQL + "'" + strSku + "', ";
              m_strSQL = m_strSQL + "'" + strDesc + "', ";
              m_strSQL = m_strSQL + "@Unit, ";
              m_strSQL = m_strSQL + dblCost + ", ";
              m_strSQL = m_strSQL + dblRetail1 + ", ";
              m_strSQL = m_strSQL + dblRetail2 + ", ";
              m_strSQL = m_strSQL + dblRetail3 + ", ";
              m_strSQL = m_strSQL + dblRetail4 + ", ";
              m_strSQL = m_strSQL + dblRetail5 + ", ";
              m_strSQL = m_strSQL + intProductType + ", ";
              m_strSQL = m_strSQL + "'" + strClass + "', ";
              m_strSQL = m_strSQL + "'" + strHardwareType + "', ";
              m_strSQL = m_strSQL + "'" + strHardwareFinish + "', ";

              // Trailing columns by version: up to 340, and 0, end with comments (15 values); 350
              // to 520 add the target POS ID (16); 530 and above, and unlisted values, add POS ID
              // and list price (17).
              switch (intDBversion) {
                case 0:
                case 100:
                case 110:
                case 120:
                case 130:
                case 140:
                case 150:
                case 160:
                case 170:
                case 180:
                case 190:
                case 200:
                case 210:
                case 220:
                case 230:
                case 240:
                case 250:
                case 260:
                case 270:
                case 280:
                case 290:
                case 300:
                case 310:
                case 320:
                case 330:
                case 340:
                  m_strSQL = m_strSQL + "'" + strComments + "'";
                  break;
                case 350:
                case 360:
                case 370:
                case 380:
                case 390:
                case 400:
                case 410:
                case 420:
                case 430:
                case 440:
                case 450:
                case 460:
                case 470:
                case 480:
                case 490:
                case 500:
                case 510:
                case 520:
                  m_strSQL = m_strSQL + "'" + strComments + "', ";
                  m_strSQL = m_strSQL + intTargetPOS;
                  break;
                case 530:
                case 540:
                case 550:
                case 560:
                case 570:
                default:
                  m_strSQL = m_strSQL + "'" + strComments + "', ";
                  m_strSQL = m_strSQL + intTargetPOS + ", ";
                  m_strSQL = m_strSQL + dblListPrice;
                  break;
              }
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              objCommand.Parameters.AddWithValue("@Unit", strUOM);
              intResult = objCommand.ExecuteNonQuery();
              // The added count rises only when the insert reports a row; the details and
              // ProductsUpdated inserts are not counted.
              if (intResult > 0) {
                lngCountCU_Tot++;
              }
              intResult = -1;
              objCommand.Dispose();

              // The details row uses the same new ID, so product and details stay paired by
              // ProductID inside one transaction.
              m_strSQL = "INSERT INTO tblCommon_ProductDetails ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + lngNewProductID + ", ";
              m_strSQL = m_strSQL + "'" + strDesc2 + "', ";
              m_strSQL = m_strSQL + intDesc + ", ";
              m_strSQL = m_strSQL + intDesc2 + ", ";
              m_strSQL = m_strSQL + intLength + ", ";
              m_strSQL = m_strSQL + intThickness + ", ";
              m_strSQL = m_strSQL + intAvailable + ", ";
              m_strSQL = m_strSQL + intCost + ", ";
              m_strSQL = m_strSQL + intListPrice + ", ";
              m_strSQL = m_strSQL + intMarkup + ", ";
              m_strSQL = m_strSQL + intMargin + ", ";
              // Twelve values up to this fixed 1, then by version: up to 160 add 1 value (13), 170
              // adds 3 (15), 180 to 290 add 5 (17), 300 to 490 add 6 (18), 500 and above add 8
              // (20). dblPrice is set to 0 at the top of the loop and not changed.
              m_strSQL = m_strSQL + "1, ";
              switch (intDBversion) {
                case 0:
                case 100:
                case 110:
                case 120:
                case 130:
                case 140:
                case 150:
                case 160:
                  m_strSQL = m_strSQL + "0";
                  break;
                case 170:
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + dblPrice;
                  break;
                case 180:
                case 190:
                case 200:
                case 210:
                case 220:
                case 230:
                case 240:
                case 250:
                case 260:
                case 270:
                case 280:
                case 290:
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + dblPrice + ", ";
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + "0";
                  break;
                case 300:
                case 310:
                case 320:
                case 330:
                case 340:
                case 350:
                case 360:
                case 370:
                case 380:
                case 390:
                case 400:
                case 410:
                case 420:
                case 430:
                case 440:
                case 450:
                case 460:
                case 470:
                case 480:
                case 490:
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + dblPrice + ", ";
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + "1";
                  break;
                case 500:
                case 510:
                case 520:
                case 530:
                case 540:
                case 550:
                case 560:
                case 570:
                default:
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + dblPrice + ", ";
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + "0, ";
                  m_strSQL = m_strSQL + "1, ";
                  m_strSQL = m_strSQL + "1, ";
                  m_strSQL = m_strSQL + "1";
                  break;
              }
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              intResult = -1;
              objCommand.Dispose();

              //tblCommon_ProductsUpdated
              m_strSQL = "INSERT INTO tblCommon_ProductsUpdated ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + lngNewProductID + ", ";
              m_strSQL = m_strSQL + "1";
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              
              if (!string.IsNullOrEmpty(strCategory)) {
                objRowPC = m_objData.objData.Tables["tblProductCategories"].NewRow();
                // The new product's ID is queued with its category, so
                // AddDbaseRecords_ProductCategories_OSE can link it.
                objRowPC[0] = lngNewProductID;
                objRowPC[1] = strCategory;
                m_objData.objData.Tables["tblProductCategories"].Rows.Add(objRowPC);
              }
            }//ADD
            
            //COMMIT
            objTrans.Commit();
            objCommand.Dispose();
          }

          // The label counts every source row, including those skipped for a long SKU.
          tbLabel2.Text = "Processing OSE DB record " + lngCountCU + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
          statusStrip1.Refresh();
          lngCountCU++;
        }//FOREACH PRODUCT
        // Processed total is added plus updated; skipped SKUs appear in neither.
        lngCount = lngCountCU_Tot + lngCountUpdated;

        m_strMsg = "Total PRODUCT records available = " + m_objData.objData.Tables[strTableName].Rows.Count;
        m_strMsg = m_strMsg + ", Records Added = " + lngCountCU_Tot;
        m_strMsg = m_strMsg + ", Records Updated = " + lngCountUpdated;
        m_strMsg = m_strMsg + ", Records Processed to OSE dBase = " + lngCount;
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE 2", false);


        // ####################################. 
        // Discounts                            //.
        // ####################################. 
        if (m_objData.strDefaultPOS == "MS Dynamics 2013") {
          intNumber++;
          // Reset to null so the discount statements run without a transaction and each commits as
          // it executes.
          objTrans = null;
          // A fresh SKU-to-ID map, including products inserted above, used to resolve SKUs in the
          // dealer-product discount rows.
          m_strSQL = "SELECT ProductID, UserSku FROM tblCommon_Product";
          if (!objDB.SQLCE_PopulateTable(m_strSQL, "tblProductSkus", m_objData.objData)) {
            objMsg.writeMessageToFile("PoP Error Process#" + intNumber + ". Import Cancelled !", CLASS_TITLE + ":" + "UDB OSE 3", true);
            return false;
          }


          intNumber++;
          objResult = null;
          lngCountCU_Tot = 0;
          // The list discount table is replaced, not merged.
          m_strSQL = "DELETE FROM tblCommon_ListDiscounts";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          intResult = objCommand.ExecuteNonQuery();
          objCommand.Dispose();
          // First source: IP_PRDTL rows get sequential IDs 1, 2, 3 and so on, written back into
          // column 4. The dealer-product step later reads that column as the discount ID for a
          // price level.
          if (m_objData.objData.Tables["IP_PRDTL"].Rows.Count > 0) {
            intDiscountID = 1;
            foreach (DataRow objRow in m_objData.objData.Tables["IP_PRDTL"].Rows) {
              // Column 0 is the price level name, bound as @PriceLevel; columns 1 to 3 must be
              // doubles.
              strPriceLevel = objRow[0].ToString();
              dblDiscount1 = (double)objRow[1];
              dblDiscount2 = (double)objRow[2];
              dblDiscount3 = (double)objRow[3];

              intResult = -1;
              objCommand.Dispose();
              m_strSQL = "INSERT INTO tblCommon_ListDiscounts ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + intDiscountID + ", ";
              m_strSQL = m_strSQL + "@PriceLevel, ";
              m_strSQL = m_strSQL + dblDiscount1 + ", ";
              m_strSQL = m_strSQL + dblDiscount2 + ", ";
              m_strSQL = m_strSQL + dblDiscount3;
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              objCommand.Parameters.AddWithValue("@PriceLevel", strPriceLevel);
              intResult = objCommand.ExecuteNonQuery();
              if (intResult > 0) {
                lngCountUpdated++;
              }
              objCommand.Dispose();

              // This write-back must happen before the dealer-product step, which looks up column
              // 4 by PRICELVL.
              objRow[4] = intDiscountID;
              intDiscountID++;
              lngCountCU_Tot++;
            }
            m_strMsg = "Total DISCOUNT records available = " + m_objData.objData.Tables["IP_PRDTL"].Rows.Count;
            m_strMsg = m_strMsg + ", Records Added to dBase = " + lngCountCU_Tot;
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE 3", false);

          } else if (m_objData.objData.Tables["IP_PRDTL_ListDiscounts"].Rows.Count > 0) {
            foreach (DataRow objRow in m_objData.objData.Tables["IP_PRDTL_ListDiscounts"].Rows) {
              intDiscountID = (int)objRow[0];
              strPriceLevel = objRow[1].ToString();
              dblDiscount1 = (double)objRow[2];
              dblDiscount2 = (double)objRow[3];
              dblDiscount3 = (double)objRow[4];

              intResult = -1;
              m_strSQL = "INSERT INTO tblCommon_ListDiscounts ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + intDiscountID + ", ";
              m_strSQL = m_strSQL + "@PriceLevel, ";
              m_strSQL = m_strSQL + dblDiscount1 + ", ";
              m_strSQL = m_strSQL + dblDiscount2 + ", ";
              m_strSQL = m_strSQL + dblDiscount3;
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              objCommand.Parameters.AddWithValue("@PriceLevel", strPriceLevel);
              intResult = objCommand.ExecuteNonQuery();
              if (intResult > 0) {
                lngCountUpdated++;
              } 
              objCommand.Dispose();
              lngCountCU_Tot++;
            }
            m_strMsg = "Total DISCOUNT records available = " + m_objData.objData.Tables["IP_PRDTL_ListDiscounts"].Rows.Count;
            m_strMsg = m_strMsg + ", Records Added to dBase = " + lngCountCU_Tot;
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE 3", false);
          } else {
            m_strMsg = "No Discount records exist from any source.\nOperation Cancelled !";
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB DEBUG1", false);
            return false;
          }


          intNumber++;
          objResult = null;
          lngCountCU_Tot = 0;
          // The customer-product discount table is replaced, not merged.
          m_strSQL = "DELETE FROM tblCommon_CustomerProductDiscounts";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          intResult = objCommand.ExecuteNonQuery();
          objCommand.Dispose();
          // First source: IP_PLDTL rows, whose SKUs, price levels and groups are resolved to IDs
          // here before insertion.
          if (m_objData.objData.Tables["IP_PLDTL"].Rows.Count > 0) {
            lngCountMissing = 0;
            objArrayList = new ArrayList();
            foreach (DataRow objRow in m_objData.objData.Tables["IP_PLDTL"].Rows) {
              bool blnCommit;
              int intDealerDiscount = 0;
              int intDiscountGroup = 0;
              int intDiscountType;
              string strCustomer, strGroup, strLevel;

              blnCommit = true;
              lngProductID = 0;
              // Column 0 is the discount type, 1 the customer, 2 the SKU, 3 the group and 4 the
              // price level.
              intDiscountType = (int)objRow[0];
              strCustomer = objRow[1].ToString();
              strSku = objRow[2].ToString();
              strGroup = objRow[3].ToString();
              strLevel = objRow[4].ToString();
              strSku = strSku.Trim();

              // An unknown SKU leaves lngProductID at 0; if several snapshot rows share the SKU,
              // the last ID wins.
              m_strExpr = "UserSku = '" + strSku + "'";
              objRowsLP = m_objData.objData.Tables["tblProductSkus"].Select(m_strExpr);
              foreach (DataRow objRowPDRdt in objRowsLP) {
                lngProductID = (int)objRowPDRdt[0];
              }

              // The price level is matched on IP_PRDTL.PRICELVL and the ID given in the list
              // discount step is read from column 4; with no match, or when IP_PRDTL was empty,
              // the value stays 0.
              m_strExpr = "PRICELVL = '" + strLevel + "'";
              objRowsLP = m_objData.objData.Tables["IP_PRDTL"].Select(m_strExpr);
              foreach (DataRow objRowPDRdt in objRowsLP) {
                intDealerDiscount = (int)objRowPDRdt[4];
              }

              // After trimming and upper-casing, "IRON" maps to 1 and "WOOD" to 2; any other group
              // stays 0.
              strGroup = strGroup.Trim();
              if (strGroup.ToUpper() == "IRON") {
                intDiscountGroup = 1;
              }
              if (strGroup.ToUpper() == "WOOD") {
                intDiscountGroup = 2;
              }
              
              // Only type 4 rows with a SKU that has no product are skipped; other types are
              // inserted even with lngProductID 0. Each skip is counted but its SKU listed once:
              // rows for B, A, B give a count of 3 and the list "A | B".
              if (intDiscountType == 4 && !string.IsNullOrEmpty(strSku) && lngProductID == 0) {
                int iPosn = objArrayList.IndexOf(strSku);
                if (iPosn == -1) {
                  objArrayList.Add(strSku);
                }
                lngCountMissing++;
                blnCommit = false;
              }

              // The derived product ID, discount ID and group are written back into columns 5 to 7
              // of the source row whether or not it is inserted.
              objRow[5] = lngProductID;
              objRow[6] = intDealerDiscount;
              objRow[7] = intDiscountGroup;

              if (blnCommit) {
                m_strSQL = "INSERT INTO tblCommon_CustomerProductDiscounts ";
                m_strSQL = m_strSQL + "VALUES (";
                // The customer value is bound as @Customer, so it is inserted as read, without the
                // cleaning used for the other source.
                m_strSQL = m_strSQL + "@Customer, ";
                m_strSQL = m_strSQL + lngProductID + ", ";
                m_strSQL = m_strSQL + intDealerDiscount + ", ";
                m_strSQL = m_strSQL + intDiscountGroup + ", ";
                m_strSQL = m_strSQL + intDiscountType;
                m_strSQL = m_strSQL + ")";
                objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
                objCommand.Parameters.AddWithValue("@Customer", strCustomer);
                intResult = objCommand.ExecuteNonQuery();
                if (intResult > 0) {
                  lngCountUpdated++;
                }
                objCommand.Dispose();
                lngCountCU_Tot++;
              }
            }

            m_strMsg = "Total DEALER-PRODUCT DISCOUNT records available = " + m_objData.objData.Tables["IP_PLDTL"].Rows.Count;
            m_strMsg = m_strMsg + ", Records Added to dBase = " + lngCountCU_Tot;
            m_strMsg = m_strMsg + ", Special Product Price Records NOT added to dBase (Sku doesn't exist in dBase) = " + lngCountMissing;
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE 4a", false);

            // Sorting before joining makes the logged SKU list alphabetical and repeatable between
            // runs.
            objArrayList.Sort();
            if (objArrayList.Count > 0) {
              bool blnFirst = true;
              m_strMsg = "Following Skus have Special Discounts assigned to them but Products do not exist in the OSE dBase; ";
              IEnumerator myEnumerator = objArrayList.GetEnumerator();
              while (myEnumerator.MoveNext()) {
                strSku = myEnumerator.Current.ToString();
                if (blnFirst) {
                  m_strMsg = m_strMsg + strSku;
                  blnFirst = false;
                } else {
                  m_strMsg = m_strMsg + " | " + strSku;
                }
              }
              objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE 4", false);
            }
          } else if (m_objData.objData.Tables["IP_PLDTL_CustomerProductDiscounts"].Rows.Count > 0) {
            foreach (DataRow objRow in m_objData.objData.Tables["IP_PLDTL_CustomerProductDiscounts"].Rows) {
              int intDealerDiscount, intDiscountGroup, intDiscountType;

              strCustID = objRow[0].ToString();
              lngProductID = (int)objRow[1];
              intDealerDiscount = (int)objRow[2];
              intDiscountGroup = (int)objRow[3];
              intDiscountType = (int)objRow[4];

              // Comma handling, mode 3 and trimming, the same order used for customer IDs in the
              // replace-all branch, so the values match the IDs stored there.
              strCustID = objStrings.testStringForCommas(strCustID);
              strCustID = objStrings.format_string(strCustID, 3);
              strCustID = strCustID.Trim();
              m_strSQL = "INSERT INTO tblCommon_CustomerProductDiscounts ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + "'" + strCustID + "', ";
              m_strSQL = m_strSQL + lngProductID + ", ";
              m_strSQL = m_strSQL + intDealerDiscount + ", ";
              m_strSQL = m_strSQL + intDiscountGroup + ", ";
              m_strSQL = m_strSQL + intDiscountType;
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              if (intResult > 0) {
                lngCountUpdated++;
              }
              objCommand.Dispose();
              lngCountCU_Tot++;
            }
            m_strMsg = "Total DEALER-PRODUCT DISCOUNT records available = " + m_objData.objData.Tables["IP_PLDTL_CustomerProductDiscounts"].Rows.Count;
            m_strMsg = m_strMsg + ", Records Added to dBase = " + lngCountCU_Tot;
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE 4b", false);
          } else {
            // With neither source filled the method returns false; the list discounts inserted
            // just before remain.
            m_strMsg = "No Product Discount records exist from any source.\nOperation Cancelled !";
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB DEBUG2", false);
            return false;
          }


          // ####################################. 
          // Update Product Prices                //.
          // ####################################. 
          //ONLY REQUIRED FOR PRODUCTS LIST PRICE SYNCRONIZATION
          intNumber++;
          objResult = null;
          // Walks the snapshot loaded before the product loop, so only products that existed then
          // are checked. For each SKU key found in ProductListPrices with a different price,
          // ListPrice is updated and the product ID is added to tblMSP_ModProducts once.
          foreach (DataRow objRowPRP in m_objData.objData.Tables["tblCommon_Product"].Rows) {
            intCount = 0;
            // Columns 0, 1 and 3 follow the snapshot's SELECT order (ProductID, UserSku,
            // ListPrice) and must be an int and a double.
            lngProductID = (int)objRowPRP[0];
            strSku = objRowPRP[1].ToString();
            dblCurrentPrice = (double)objRowPRP[3];

            strSkuKey = strSku.Trim();
            strSkuKey = objStrings.format_string(strSkuKey, 1);
            // The SKU is trimmed, then formatted with mode 1, the same key form used for the
            // product lookups.
            m_strExpr = "Sku = '" + strSkuKey + "'";
            objRowsLP = m_objData.objData.Tables["ProductListPrices"].Select(m_strExpr);
            foreach (DataRow objRowPRprices in objRowsLP) {
              dblValue = (double)objRowPRprices[1];
              // Equal prices are left alone: snapshot 10.00 and list price 10.00 do nothing, while
              // 10.00 against 12.00 updates the product and marks it modified.
              if (dblCurrentPrice != dblValue) {
                strMsg = objStrings.format_string(strSku, 1);
                m_strSQL = "UPDATE tblCommon_Product SET ";
                m_strSQL = m_strSQL + "ListPrice = " + dblValue;
                // Above version 340 the update is limited to the chosen POS, matching how products
                // were looked up earlier.
                if (intDBversion > 340) {
                  m_strSQL = m_strSQL + " WHERE UserSku = '" + strMsg + "' AND PosID = " + intTargetPOS;
                } else {
                  m_strSQL = m_strSQL + " WHERE UserSku = '" + strMsg + "'";
                }
                objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
                intResult = objCommand.ExecuteNonQuery();
                objCommand.Dispose();

                m_strSQL = "SELECT COUNT(*) FROM tblMSP_ModProducts WHERE ProductID = " + lngProductID;
                objCommand = new SqlCeCommand(m_strSQL, objConnection);
                objResult = objCommand.ExecuteScalar();
                if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
                  intCount = (int)objResult;
                }
                objCommand.Dispose();
                if (intCount == 0) {
                  m_strSQL = "INSERT INTO tblMSP_ModProducts ";
                  m_strSQL = m_strSQL + "VALUES (";
                  m_strSQL = m_strSQL + lngProductID;
                  m_strSQL = m_strSQL + ")";
                  objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
                  intResult = objCommand.ExecuteNonQuery();
                  objCommand.Dispose();
                }
              }
            }
          }

          // Set only after every step of this branch finished, so a true value means discounts and
          // list prices were rebuilt in this run.
          m_MSP_OSE_dbaseUpdatedYN = true;
        }//IF MSP

        return true;
      } catch (Exception exc) {
        // With the step numbers traced at the top, steps 4 to 7 add lngCountCU_Tot (rows added so
        // far in the current step, not a row position), and step 9 adds the list-sync SKU.
        m_strMsg = exc.Message + " . Error on Operation# " + intNumber;
        if (intNumber > 3 && intNumber < 8) {
          m_strMsg = m_strMsg + ", Last Processed Record = " + lngCountCU_Tot;
        }
        if (intNumber == 9) {
          m_strMsg = m_strMsg + ", Last Processed Sku = " + strSku;
        }
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE", true);
        // The transaction and connection are released before RESTORE, so the database file is no
        // longer open through this connection while it is restored.
        if (!string.IsNullOrEmpty(strDataPath)) {
          if (objTrans != null) {
            objTrans.Dispose();
          }
          if (objConnection != null) {
            objConnection.Close();
            objConnection.Dispose();
          }
          // The restore uses the same path given to BACKUP; its result is logged only when it
          // succeeds.
          if (objDB.RESTORE("OSE", strDataPath)) {
            m_strMsg = "Original Database reStored.";
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB OSE", true);
          }
        }
        return false;
      } finally {
        // Runs on every exit, including the early false returns, resetting the cursor and closing
        // the connection when one was opened.
        Cursor.Current = Cursors.Default;
        if (objTrans != null) {
          objTrans.Dispose();
        }
        if (objConnection != null) {
          objConnection.Close();
          objConnection.Dispose();
        }
      }
    }//BOOL UpdateDB_OSE
    
    
    /// <summary>
    /// Loads price levels, customers, product prices and products into the QG database through
    /// OleDb after backing it up. Price levels come first, and their IDs are written back into the
    /// in-memory tblPriceLevels rows, because the customer and price steps look levels up there by
    /// name rather than in the database. Products are upserted with one transaction each, and
    /// INSERT column lists follow the scaled DBversion. On an exception the error is logged and, if
    /// the connection had been opened, the backup is restored.
    /// </summary>
    private bool UpdateDB_QG()
    {
        int intNumber, intResult, intCount, intDBVersion;
        long lngCount;
        long lngCountCU, lngCountCU_Tot, lngCountUpdated;
        double dblValue, dblVersion;

        string strBlank, strDataPath;
        string strSku, strTableName;
        object objResult = null;

        clsDB objDB = null;
        clsStrings objStrings;
        DataRow[] objRows;
        OleDbConnection objConnection = null;
        OleDbCommand objCommand;
        OleDbTransaction objTrans = null;

        // intNumber marks the step: 1 price levels, 2 customers, 3 product prices, 4 products. The
        // catch uses it to decide whether to add the last SKU.
        intNumber = 1;
        intDBVersion = 0;
        intResult = -1;
        intCount = 0;
        dblValue = 0;
        lngCountCU = 1;
        lngCountUpdated = 0;
        lngCountCU_Tot = 0;
        lngCount = 0;
        strSku = "";
        strBlank = "";
        strDataPath = "";
        strTableName = "";

        try
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            objDB = new clsDB();
            objStrings = new clsStrings();
            m_strExpr = "AppName = 'QUOTE GENERATOR'";
            objRows = m_objData.objData.Tables["tblAppDetails"].Select(m_strExpr);
            foreach (DataRow objRowAppDtls in objRows)
            {
                // If several rows match, the last one's column 8 wins; empty falls back to
                // VALIDATE with "QG".
                strDataPath = objRowAppDtls[8].ToString();
            }

            if (String.IsNullOrEmpty(strDataPath))
            {
                strDataPath = objDB.VALIDATE("QG");
                if (String.IsNullOrEmpty(strDataPath))
                {
                    return false;
                }
            }

            // The backup is taken before the version read and any write; a failed backup returns
            // false with nothing changed.
            if (!objDB.BACKUP("QG", strDataPath))
            {
                return false;
            }

            objDB.SET_CONNECTION_STRING("QG", strDataPath, "", "", "");

            // Check dBase version           //.
            m_strSQL = "SELECT DBversion FROM tblSystem";
            // The version is scaled by 100 and rounded, so 1.8 gives 180; without a result it
            // stays 0, which takes the default insert layout.
            objResult = objDB.ACCESS_GetValue(m_strSQL);
            if (objResult != null)
                dblValue = (double)objResult;
            dblVersion = Math.Round((dblValue * 100), 0);
            intDBVersion = (int)dblVersion;
            objResult = null;

            // Open QG dBase                 //.
            objConnection = new OleDbConnection();
            objConnection.ConnectionString = objDB.strConnection;
            objConnection.Open();


            // #########################################.
            // Price Levels                            //.
            // #########################################.
            strTableName = "tblPriceLevels";
            // Every row leaves this loop with its database ID in column 0, found or newly created,
            // which the later steps need.
            foreach (DataRow objRowPriceLevel in m_objData.objData.Tables[strTableName].Rows)
            {
                intResult = -1;
                int intID = 0;
                string strPriceLevelName, strCategory;
                strPriceLevelName = objRowPriceLevel[1].ToString();
                strCategory = objRowPriceLevel[2].ToString();
                // m_strMsg holds the mode 1 lookup key, while the stored name uses mode 3.
                m_strMsg = objStrings.format_string(strPriceLevelName, 1);
                strPriceLevelName = objStrings.format_string(strPriceLevelName, 3);

                m_strSQL = "SELECT PriceLevelID";
                m_strSQL = m_strSQL + " FROM tblPriceLevels";
                m_strSQL = m_strSQL + " WHERE Name = '" + m_strMsg + "'";
                objCommand = new OleDbCommand(m_strSQL, objConnection);
                objResult = objCommand.ExecuteScalar();
                if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                {
                    intID = (int)objResult;
                }
                objCommand.Dispose();

                // An unknown name gets MAX(PriceLevelID) plus 1. An empty table returns DBNull,
                // leaving 0, so the first ID is 1.
                if (intID == 0)
                {
                    m_strSQL = "SELECT MAX (PriceLevelID) FROM tblPriceLevels";
                    objCommand = new OleDbCommand(m_strSQL, objConnection);
                    objResult = objCommand.ExecuteScalar();
                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        intID = (int)objResult;
                    }
                    objCommand.Dispose();
                    intID++;
                    // The new ID is written back into column 0 so later lookups by name find it
                    // without a database query.
                    objRowPriceLevel[0] = intID;

                    m_strSQL = "INSERT INTO tblPriceLevels ";
                    m_strSQL = m_strSQL + "VALUES (";
                    m_strSQL = m_strSQL + intID + ", ";
                    m_strSQL = m_strSQL + "'" + strPriceLevelName + "', ";
                    // OleDb binds parameters by position, so the "?" takes the single value added
                    // next; the "@Category" name plays no part in matching.
                    m_strSQL = m_strSQL + "?";
                    m_strSQL = m_strSQL + ")";
                    objCommand = new OleDbCommand(m_strSQL, objConnection, objTrans);
                    objCommand.Parameters.AddWithValue("@Category", strCategory);
                    intResult = objCommand.ExecuteNonQuery();
                    intResult = -1;
                    objCommand.Dispose();
                }
                else
                {
                    // Existing levels also get their database ID written back.
                    objRowPriceLevel[0] = intID;
                }
            }//FOREACH

            // #########################################.
            // Customers                               //.
            // #########################################.
            intNumber++;
            strTableName = "tblCustomers";
            foreach (DataRow objRowCustomers in m_objData.objData.Tables[strTableName].Rows)
            {
                intCount = 0;
                intResult = -1;
                int intPriceLevel = 0;
                string strCustID, strCustKey, strCompany, strFirst, strLast;
                string strAddress, strCity, strState, strZip, strCountry, strPhone, strFax, strPriceLevel, strPriceLevelKey;
                strCustID = objRowCustomers[0].ToString();
                strCompany = objRowCustomers[1].ToString();
                strFirst = objRowCustomers[2].ToString();
                strLast = objRowCustomers[3].ToString();
                strAddress = objRowCustomers[4].ToString();
                strCity = objRowCustomers[5].ToString();
                strState = objRowCustomers[6].ToString();
                strZip = objRowCustomers[7].ToString();
                strCountry = objRowCustomers[8].ToString();
                strPhone = objRowCustomers[9].ToString();
                strFax = objRowCustomers[10].ToString();
                // Column 13 holds the price level name; unlike the OSE target, first and last name
                // from columns 2 and 3 are used here.
                strPriceLevel = objRowCustomers[13].ToString();

                // Both lookup keys use mode 1 on the raw text, before comma handling and mode 3
                // prepare the stored values.
                strCustKey = objStrings.format_string(strCustID, 1);
                strPriceLevelKey = objStrings.format_string(strPriceLevel, 1);
                strCustID = objStrings.testStringForCommas(strCustID);
                strCompany = objStrings.testStringForCommas(strCompany);
                strFirst = objStrings.testStringForCommas(strFirst);
                strLast = objStrings.testStringForCommas(strLast);
                strAddress = objStrings.testStringForCommas(strAddress);
                strCity = objStrings.testStringForCommas(strCity);
                strState = objStrings.testStringForCommas(strState);
                strZip = objStrings.testStringForCommas(strZip);
                strCountry = objStrings.testStringForCommas(strCountry);
                strPhone = objStrings.testStringForCommas(strPhone);
                strFax = objStrings.testStringForCommas(strFax);
                strPriceLevel = objStrings.testStringForCommas(strPriceLevel);
                strCustID = objStrings.format_string(strCustID, 3);
                strCompany = objStrings.format_string(strCompany, 3);
                strFirst = objStrings.format_string(strFirst, 3);
                strLast = objStrings.format_string(strLast, 3);
                strAddress = objStrings.format_string(strAddress, 3);
                strCity = objStrings.format_string(strCity, 3);
                strState = objStrings.format_string(strState, 3);
                strZip = objStrings.format_string(strZip, 3);
                strCountry = objStrings.format_string(strCountry, 3);
                strPhone = objStrings.format_string(strPhone, 3);
                strFax = objStrings.format_string(strFax, 3);
                strPriceLevel = objStrings.format_string(strPriceLevel, 3);

                //GET PRICELEVEL
                m_strExpr = "Name = '" + strPriceLevelKey + "'";
                // Resolved from the in-memory table filled by the price-level step; an unmatched
                // name leaves the customer's level at 0.
                objRows = m_objData.objData.Tables["tblPriceLevels"].Select(m_strExpr);
                foreach (DataRow objRow in objRows)
                {
                    intPriceLevel = (int)objRow[0];
                }

                m_strSQL = "SELECT COUNT(*)";
                m_strSQL = m_strSQL + " FROM tblCustomer";
                m_strSQL = m_strSQL + " WHERE CustID = '" + strCustKey + "'";
                objCommand = new OleDbCommand(m_strSQL, objConnection);
                objResult = objCommand.ExecuteScalar();
                if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                {
                    intCount = (int)objResult;
                }

                // Fallback when the key finds nothing and the cleaned ID is empty: match on
                // company, first and last name. A hit switches to an update using the found ID,
                // and a miss generates a new ID.
                if (intCount == 0 && string.IsNullOrEmpty(strCustID))
                {
                    m_strSQL = "SELECT CustID";
                    m_strSQL = m_strSQL + " FROM tblCustomer";
                    m_strSQL = m_strSQL + " WHERE CompanyName = '" + strCompany + "'";
                    m_strSQL = m_strSQL + " AND FirstName = '" + strFirst + "'";
                    m_strSQL = m_strSQL + " AND LastName = '" + strLast + "'";

                    objCommand = new OleDbCommand(m_strSQL, objConnection);
                    objResult = objCommand.ExecuteScalar();
                    if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                    {
                        strCustID = objResult.ToString();
                    }

                    if (string.IsNullOrEmpty(strCustID))
                    {
                        int intIDnum = 0;

                        //GET CUSTOMER ID
                        m_strSQL = "SELECT COUNT(*)";
                        m_strSQL = m_strSQL + " FROM tblCustomer";
                        // "_" in LIKE is a single-character wildcard, so this counts IDs that
                        // start with "Cust" followed by at least one more character. With 4 such
                        // IDs the new one is Cust_5.
                        m_strSQL = m_strSQL + " WHERE CustID LIKE 'Cust_%'";
                        objCommand = new OleDbCommand(m_strSQL, objConnection);
                        objResult = objCommand.ExecuteScalar();
                        if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                        {
                            intIDnum = (int)objResult;
                        }
                        intIDnum++;
                        strCustID = "Cust_" + intIDnum;

                        intCount = 0;
                    }
                    else
                    {
                        intCount = 1;
                    }
                }

                if (intCount == 0)
                {
                    // Fourteen values: ID, company, first, last, address, city, state, zip,
                    // country, phone, fax, two blanks, then the price level ID.
                    m_strSQL = "INSERT INTO tblCustomer ";
                    m_strSQL = m_strSQL + "VALUES (";
                    m_strSQL = m_strSQL + "'" + strCustID + "', ";
                    m_strSQL = m_strSQL + "'" + strCompany + "', ";
                    m_strSQL = m_strSQL + "'" + strFirst + "', ";
                    m_strSQL = m_strSQL + "'" + strLast + "', ";
                    m_strSQL = m_strSQL + "'" + strAddress + "', ";
                    m_strSQL = m_strSQL + "'" + strCity + "', ";
                    m_strSQL = m_strSQL + "'" + strState + "', ";
                    m_strSQL = m_strSQL + "'" + strZip + "', ";
                    m_strSQL = m_strSQL + "'" + strCountry + "', ";
                    m_strSQL = m_strSQL + "'" + strPhone + "', ";
                    m_strSQL = m_strSQL + "'" + strFax + "', ";
                    m_strSQL = m_strSQL + "'" + strBlank + "', ";
                    m_strSQL = m_strSQL + "'" + strBlank + "', ";
                    m_strSQL = m_strSQL + intPriceLevel;
                    m_strSQL = m_strSQL + ")";
                    objCommand = new OleDbCommand(m_strSQL, objConnection, objTrans);
                    intResult = objCommand.ExecuteNonQuery();
                    intResult = -1;
                    objCommand.Dispose();

                    lngCountCU_Tot++;
                }
                else
                {
                    // The update rewrites every field including the price level, matching on the
                    // ID after comma handling and mode 3, or on the ID found by the name fallback.
                    m_strSQL = "UPDATE tblCustomer SET ";
                    m_strSQL = m_strSQL + "CompanyName = '" + strCompany + "', ";
                    m_strSQL = m_strSQL + "FirstName = '" + strFirst + "', ";
                    m_strSQL = m_strSQL + "LastName = '" + strLast + "', ";
                    m_strSQL = m_strSQL + "Address = '" + strAddress + "', ";
                    m_strSQL = m_strSQL + "City = '" + strCity + "', ";
                    m_strSQL = m_strSQL + "State = '" + strState + "', ";
                    m_strSQL = m_strSQL + "Zip = '" + strZip + "', ";
                    m_strSQL = m_strSQL + "Country = '" + strCountry + "', ";
                    m_strSQL = m_strSQL + "Phone = '" + strPhone + "', ";
                    m_strSQL = m_strSQL + "Fax = '" + strFax + "', ";
                    m_strSQL = m_strSQL + "PriceLevelID = " + intPriceLevel + " ";
                    m_strSQL = m_strSQL + "WHERE CustID = '" + strCustID + "'";

                    objCommand = new OleDbCommand(m_strSQL, objConnection, objTrans);
                    intResult = objCommand.ExecuteNonQuery();
                    intResult = -1;
                    objCommand.Dispose();

                    lngCountUpdated++;
                }

                tbLabel2.Text = "Processing QG Customer record " + lngCountCU + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
                statusStrip1.Refresh();
                lngCountCU++;
            }//FOREACH CUSTOMER
            // Processed total is added plus updated; every customer row takes one of the two
            // paths.
            lngCount = lngCountCU_Tot + lngCountUpdated;

            m_strMsg = "Total CUSTOMER records available = " + m_objData.objData.Tables[strTableName].Rows.Count;
            m_strMsg = m_strMsg + ", Records Added = " + lngCountCU_Tot;
            m_strMsg = m_strMsg + ", Records Updated = " + lngCountUpdated;
            m_strMsg = m_strMsg + ", Records Processed to QG dBase = " + lngCount;
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QG 1", false);


            // #########################################.
            // Product Prices                          //.
            // #########################################.
            lngCountCU_Tot = 0;
            lngCountUpdated = 0;
            lngCount = 0;
            lngCountCU = 1;
            intNumber++;
            strTableName = "tblProductPrices";
            foreach (DataRow objRowProdPrices in m_objData.objData.Tables[strTableName].Rows)
            {
                int intPriceLevelID;
                double dblPrice;
                string strPriceLevel;
                intPriceLevelID = 0;
                dblPrice = 0;
                strPriceLevel = "";
                strSku = "";

                // Column 0 is the price level name, 1 the SKU, 2 the price, which must be a
                // double.
                strPriceLevel = objRowProdPrices[0].ToString();
                strSku = objRowProdPrices[1].ToString();
                dblPrice = (double)objRowProdPrices[2];
                m_strMsg = objStrings.format_string(strPriceLevel, 1);

                //GET PRICELEVEL
                m_strExpr = "Name = '" + m_strMsg + "'";
                // An unmatched name leaves the level ID at 0, and the price is stored under level
                // 0.
                objRows = m_objData.objData.Tables["tblPriceLevels"].Select(m_strExpr);
                foreach (DataRow objRow in objRows)
                {
                    intPriceLevelID = (int)objRow[0];
                }

                m_strSQL = "SELECT COUNT(*)";
                m_strSQL = m_strSQL + " FROM tblProductPrices";
                // The SKU is bound as a positional parameter while the level ID is concatenated;
                // the insert and update bind it the same way, so all three statements match the
                // same text.
                m_strSQL = m_strSQL + " WHERE PriceLevelID = " + intPriceLevelID + " AND UserSku = ?";
                objCommand = new OleDbCommand(m_strSQL, objConnection);
                objCommand.Parameters.AddWithValue("@UserSku", strSku);
                objResult = objCommand.ExecuteScalar();
                if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                {
                    intCount = (int)objResult;
                }

                // An existing (level, SKU) pair has its price replaced; a new pair is inserted.
                if (intCount == 0)
                {
                    m_strSQL = "INSERT INTO tblProductPrices ";
                    m_strSQL = m_strSQL + "VALUES (";
                    m_strSQL = m_strSQL + intPriceLevelID + ", ";
                    m_strSQL = m_strSQL + "?, ";
                    m_strSQL = m_strSQL + dblPrice;
                    m_strSQL = m_strSQL + ")";

                    objCommand = new OleDbCommand(m_strSQL, objConnection, objTrans);
                    objCommand.Parameters.AddWithValue("@UserSku", strSku);
                    intResult = objCommand.ExecuteNonQuery();
                    intResult = -1;
                    objCommand.Dispose();
                    lngCountCU_Tot++;
                }
                else
                {
                    m_strSQL = "UPDATE tblProductPrices SET ";
                    m_strSQL = m_strSQL + "Price = " + dblPrice + " ";
                    m_strSQL = m_strSQL + " WHERE PriceLevelID = " + intPriceLevelID + " AND UserSku = ?";
                    objCommand = new OleDbCommand(m_strSQL, objConnection, objTrans);
                    objCommand.Parameters.AddWithValue("@UserSku", strSku);
                    intResult = objCommand.ExecuteNonQuery();
                    intResult = -1;
                    objCommand.Dispose();
                    lngCountUpdated++;
                }

                tbLabel2.Text = "Processing QG ProductPrice record " + lngCountCU + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
                statusStrip1.Refresh();
                lngCountCU++;
            }//FOREACH PRICE
            lngCount = lngCountCU_Tot + lngCountUpdated;

            m_strMsg = "Total ProductPrice records available = " + m_objData.objData.Tables[strTableName].Rows.Count;
            m_strMsg = m_strMsg + ", Records Added = " + lngCountCU_Tot;
            m_strMsg = m_strMsg + ", Records Updated = " + lngCountUpdated;
            m_strMsg = m_strMsg + ", Records Processed to QG dBase = " + lngCount;
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QG 2", false);



            // #########################################.
            // Adding/ Updating into QG tblProducts    //.
            // #########################################.
            lngCountCU_Tot = 0;
            lngCountUpdated = 0;
            lngCount = 0;
            lngCountCU = 1;
            intNumber++;
            strTableName = "tblProducts";
            // One pass per source product: look up the SKU, skip long new SKUs, then update or
            // insert inside its own transaction.
            foreach (DataRow objRowProduct in m_objData.objData.Tables[strTableName].Rows)
            {
                bool blnCommits, blnStock, blnActive, blnSpecialOrder;
                int intDescLength;
                double dblCost, dblReplacementCost, dblMarketCost, dblRetail1, dblRetail2, dblRetail3;
                double dblRetail4, dblRetail5, dblPrice, dblListPrice;
                string strDesc, strUnit, strCategory, strVendor, strMfgSku, strVendorSku, strMfg, strNotes, strSkuKey;
                blnCommits = true;
                blnStock = false;
                blnActive = true;
                blnSpecialOrder = false;
                intDescLength = 0;
                dblCost = 0;
                dblReplacementCost = 0;
                dblMarketCost = 0;
                dblRetail1 = 0;
                dblRetail2 = 0;
                dblRetail3 = 0;
                dblRetail4 = 0;
                dblRetail5 = 0;
                dblPrice = 0;
                dblListPrice = 0;
                strDesc = "";
                strUnit = "";
                strCategory = "";
                strVendor = "";
                strMfgSku = "";
                strVendorSku = "";
                strMfg = "";
                strNotes = "";
                intResult = -1;
                intCount = 0;
                strSku = "";
                strSku = objRowProduct[0].ToString();
                strDesc = objRowProduct[1].ToString();
                strUnit = objRowProduct[2].ToString();
                dblCost = (double)objRowProduct[3];
                dblRetail1 = (double)objRowProduct[4];
                dblRetail2 = (double)objRowProduct[5];
                dblRetail3 = (double)objRowProduct[6];
                dblRetail4 = (double)objRowProduct[7];
                dblRetail5 = (double)objRowProduct[8];
                strCategory = objRowProduct[9].ToString();
                // Columns 10 to 12 add replacement cost, market cost and list price; all three
                // must be doubles.
                dblReplacementCost = (double)objRowProduct[10];
                dblMarketCost = (double)objRowProduct[11];
                dblListPrice = (double)objRowProduct[12];

                // The key is mode 1 followed by comma handling, while the stored SKU gets comma
                // handling followed by mode 3.
                strSkuKey = objStrings.format_string(strSku, 1);
                strSkuKey = objStrings.testStringForCommas(strSkuKey);

                m_strSQL = "SELECT COUNT(*)";
                m_strSQL = m_strSQL + " FROM tblP";
                m_strSQL = m_strSQL + " WHERE tblP.Sku = '" + strSkuKey + "'";
                objCommand = new OleDbCommand(m_strSQL, objConnection);
                objResult = objCommand.ExecuteScalar();
                if (!System.DBNull.Value.Equals(objResult) && objResult != null)
                {
                    intCount = (int)objResult;
                }
                objCommand.Dispose();

                // A new SKU longer than 50 characters is logged and skipped; an existing one is
                // updated whatever its length.
                if (intCount == 0 && strSku.Length > 50)
                {
                    m_strMsg = "Sku " + strSku + " > than 50 characters. Record NOT added !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QG", false);
                    blnCommits = false;
                }

                //Proceed
                if (blnCommits)
                {
                    // Update or insert, plus the tblMSkus row for new products, share this
                    // transaction and commit together.
                    objTrans = objConnection.BeginTransaction();

                    // The length is measured on the raw description, before newline removal, so
                    // the notice reflects the original text.
                    intDescLength = strDesc.Length;
                    strDesc = objStrings.RemoveNewLine(strDesc);
                    strDesc = objStrings.testStringLength(strDesc, 250);
                    if (intDescLength > 250)
                    {
                        m_strMsg = "Sku " + strSku + " Description length > 250 characters. Has been Truncated.";
                        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QG", false);
                    }

                    // Unit text is limited to 50 and category is not length-limited in this
                    // target; both get comma handling and mode 3.
                    strUnit = objStrings.testStringLength(strUnit, 50);
                    strDesc = objStrings.RemoveDoubleQuotes_BeginAndEnd(strDesc);
                    strDesc = objStrings.RemoveDoubleQuotes_SecondSet(strDesc);
                    strSku = objStrings.testStringForCommas(strSku);
                    strDesc = objStrings.testStringForCommas(strDesc);
                    strUnit = objStrings.testStringForCommas(strUnit);
                    strCategory = objStrings.testStringForCommas(strCategory);
                    strSku = objStrings.format_string(strSku, 3);
                    strDesc = objStrings.format_string(strDesc, 3);
                    strUnit = objStrings.format_string(strUnit, 3);
                    strCategory = objStrings.format_string(strCategory, 3);

                    if (intCount > 0)
                    {
                        // The update leaves category, vendor and manufacturer fields untouched and
                        // does not change list price.
                        m_strSQL = "UPDATE tblP SET ";
                        m_strSQL = m_strSQL + "Description = '" + strDesc + "', ";
                        m_strSQL = m_strSQL + "Unit = '" + strUnit + "', ";
                        m_strSQL = m_strSQL + "Cost = " + dblCost + ", ";
                        m_strSQL = m_strSQL + "Retail1 = " + dblRetail1 + ", ";
                        m_strSQL = m_strSQL + "Retail2 = " + dblRetail2 + ", ";
                        m_strSQL = m_strSQL + "Retail3 = " + dblRetail3 + ", ";
                        m_strSQL = m_strSQL + "Retail4 = " + dblRetail4 + ", ";
                        m_strSQL = m_strSQL + "Retail5 = " + dblRetail5 + ", ";
                        m_strSQL = m_strSQL + "ReplacementCost = " + dblReplacementCost + ", ";
                        m_strSQL = m_strSQL + "MarketCost = " + dblMarketCost + " ";
                        m_strSQL = m_strSQL + "WHERE Sku = '" + strSku + "'";
                        objCommand = new OleDbCommand(m_strSQL, objConnection, objTrans);
                        intResult = objCommand.ExecuteNonQuery();
                        if (intResult > 0)
                        {
                            lngCountUpdated++;
                        }
                    }
                    else
                    {
                        // The first fourteen values are SKU, description, unit, category, cost,
                        // Retail1 to Retail5 and four empty vendor and manufacturer fields; the
                        // switch adds the rest.
                        m_strSQL = "INSERT INTO tblP ";
                        m_strSQL = m_strSQL + "VALUES (";
                        m_strSQL = m_strSQL + "'" + strSku + "', ";
                        m_strSQL = m_strSQL + "'" + strDesc + "', ";
                        m_strSQL = m_strSQL + "'" + strUnit + "', ";
                        m_strSQL = m_strSQL + "'" + strCategory + "', ";
                        m_strSQL = m_strSQL + dblCost + ", ";
                        m_strSQL = m_strSQL + dblRetail1 + ", ";
                        m_strSQL = m_strSQL + dblRetail2 + ", ";
                        m_strSQL = m_strSQL + dblRetail3 + ", ";
                        m_strSQL = m_strSQL + dblRetail4 + ", ";
                        m_strSQL = m_strSQL + dblRetail5 + ", ";
                        m_strSQL = m_strSQL + "'" + strVendor + "', ";
                        m_strSQL = m_strSQL + "'" + strVendorSku + "', ";
                        m_strSQL = m_strSQL + "'" + strMfg + "', ";
                        m_strSQL = m_strSQL + "'" + strMfgSku + "', ";

                        // Tail by version: 140 to 160 add stock and active (16 values); 170 adds
                        // replacement and market cost (18); 180 adds special-order flag and notes
                        // (20); 190 to 200 add price (21); 210 to 280 add list price (22); 0 to
                        // 130 and unlisted versions add only the stock flag (15). Booleans appear
                        // as True or False via bool.ToString.
                        switch (intDBVersion)
                        {
                            case 140:
                            case 150:
                            case 160:
                                m_strSQL = m_strSQL + blnStock + ", ";
                                m_strSQL = m_strSQL + blnActive;
                                break;
                            case 170:
                                m_strSQL = m_strSQL + blnStock + ", ";
                                m_strSQL = m_strSQL + blnActive + ", ";
                                m_strSQL = m_strSQL + dblReplacementCost + ", ";
                                m_strSQL = m_strSQL + dblMarketCost;
                                break;
                            case 180:
                                m_strSQL = m_strSQL + blnStock + ", ";
                                m_strSQL = m_strSQL + blnActive + ", ";
                                m_strSQL = m_strSQL + dblReplacementCost + ", ";
                                m_strSQL = m_strSQL + dblMarketCost + ", ";
                                m_strSQL = m_strSQL + blnSpecialOrder + ", ";
                                m_strSQL = m_strSQL + "'" + strNotes + "'";
                                break;
                            case 190:
                            case 200:
                                m_strSQL = m_strSQL + blnStock + ", ";
                                m_strSQL = m_strSQL + blnActive + ", ";
                                m_strSQL = m_strSQL + dblReplacementCost + ", ";
                                m_strSQL = m_strSQL + dblMarketCost + ", ";
                                m_strSQL = m_strSQL + blnSpecialOrder + ", ";
                                m_strSQL = m_strSQL + "'" + strNotes + "', ";
                                m_strSQL = m_strSQL + dblPrice;
                                break;
                            case 210:
                            case 220:
                            case 230:
                            case 240:
                            case 250:
                            case 260:
                            case 270:
                            case 280:
                                m_strSQL = m_strSQL + blnStock + ", ";
                                m_strSQL = m_strSQL + blnActive + ", ";
                                m_strSQL = m_strSQL + dblReplacementCost + ", ";
                                m_strSQL = m_strSQL + dblMarketCost + ", ";
                                m_strSQL = m_strSQL + blnSpecialOrder + ", ";
                                m_strSQL = m_strSQL + "'" + strNotes + "', ";
                                m_strSQL = m_strSQL + dblPrice + ", ";
                                m_strSQL = m_strSQL + dblListPrice;
                                break;
                            case 0:
                            case 100:
                            case 110:
                            case 120:
                            case 130:
                            default:
                                m_strSQL = m_strSQL + blnStock;
                                break;
                        }
                        m_strSQL = m_strSQL + ")";
                        objCommand = new OleDbCommand(m_strSQL, objConnection, objTrans);
                        intResult = objCommand.ExecuteNonQuery();
                        if (intResult > 0)
                        {
                            lngCountCU_Tot++;
                        }

                        // Every new product also gets a tblMSkus row: the SKU followed by four
                        // blanks.
                        m_strSQL = "INSERT INTO tblMSkus ";
                        m_strSQL = m_strSQL + "VALUES (";
                        m_strSQL = m_strSQL + "'" + strSku + "', ";
                        m_strSQL = m_strSQL + "'" + strBlank + "', ";
                        m_strSQL = m_strSQL + "'" + strBlank + "', ";
                        m_strSQL = m_strSQL + "'" + strBlank + "', ";
                        m_strSQL = m_strSQL + "'" + strBlank + "'";
                        m_strSQL = m_strSQL + ")";
                        intResult = -1;
                        objCommand.Dispose();
                        objCommand = new OleDbCommand(m_strSQL, objConnection, objTrans);
                        intResult = objCommand.ExecuteNonQuery();
                    }

                    //COMMIT
                    objTrans.Commit();
                    objCommand.Dispose();
                }

                // The label counts every source row, including skipped long SKUs.
                tbLabel2.Text = "Processing QG Product record " + lngCountCU + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
                statusStrip1.Refresh();
                lngCountCU++;
            }//FOREACH PRODUCT
            lngCount = lngCountCU_Tot + lngCountUpdated;

            m_strMsg = "Total PRODUCT records available = " + m_objData.objData.Tables[strTableName].Rows.Count;
            m_strMsg = m_strMsg + ", Records Added = " + lngCountCU_Tot;
            m_strMsg = m_strMsg + ", Records Updated = " + lngCountUpdated;
            m_strMsg = m_strMsg + ", Records Processed to QG dBase = " + lngCount;
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QG 3", false);

            return true;
        }
        catch (Exception exc)
        {
            // ################
            // OPERATION ERROR #
            // ################
            if (intNumber < 4)
            {
                m_strMsg = "Error on Process " + intNumber + "\nTarget dBase version = " + intDBVersion + "\nError: " + exc.Message;
            }
            else
            {
                m_strMsg = "Error on Process " + intNumber + "\nLast Processed Sku = " + strSku + "\nTarget dBase version = " + intDBVersion + "\nError: " + exc.Message;
            }
            
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QG", true);

            // Restore is tried only when the connection object exists and a path was resolved; the
            // connection is closed first.
            if (objConnection != null)
            {
                objConnection.Close();
                objConnection.Dispose();
                if ( strDataPath.Length > 0 && objDB.RESTORE("QG", strDataPath))
                {
                    m_strMsg = "Original Database reStored.";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QG", true);
                }
            }
            return false;
        }
        finally
        {
            // Runs on every exit, resetting the cursor and closing the connection; the catch may
            // already have closed it.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            if (objTrans != null)
            {
                objTrans.Dispose();
            }
            if (objConnection != null)
            {
                objConnection.Close();
                objConnection.Dispose();
            }
        }
    }//BOOLUpdateDB_QG


    /// <summary>
    /// Loads price levels, customers, product prices and products into the QG SQL database through
    /// SQL Server Compact after backing it up. The steps and ID handling follow UpdateDB_QG, with
    /// named @ parameters and a wider product layout that adds stock flag and length, thickness and
    /// width fields from tblProducts. The scaled DBversion shapes both the product UPDATE and the
    /// INSERTs. On an exception the error is logged and, when a path was resolved, the backup is
    /// restored.
    /// </summary>
    private bool UpdateDB_QG_SQL() {
      int intNumber, intResult, intCount, intDBVersion;
      long lngCount;
      long lngCountCU, lngCountCU_Tot, lngCountUpdated;
      double dblValue, dblVersion;
      string strBlank, strDataPath, strSku, strTableName;
      object objResult = null;
      clsDB objDB = new clsDB();
      clsStrings objStrings;
      DataRow[] objRows;
      SqlCeConnection objConnection = null;
      SqlCeCommand objCommand = null;
      SqlCeTransaction objTrans = null;


      // intNumber marks the step: 1 price levels, 2 customers, 3 product prices, 4 products;
      // lngCountCU gives the 1-based row within the current step.
      intNumber = 1;
      intResult = -1;
      intCount = 0;
      intDBVersion = 0;
      lngCount = 0;
      lngCountCU = 1;
      lngCountCU_Tot = 0;
      lngCountUpdated = 0;
      dblValue = 0;
      strBlank = "";
      strDataPath = "";
      strSku = "";
      strTableName = "tblProducts";

      try {
        Cursor.Current = Cursors.WaitCursor;
        objStrings = new clsStrings();
        objDB = new clsDB();
        m_strExpr = "AppName = 'QUOTE GENERATOR SQL'";
        objRows = m_objData.objData.Tables["tblAppDetails"].Select(m_strExpr);
        foreach (DataRow objRowAppDtls in objRows) {
          strDataPath = objRowAppDtls[8].ToString();
        }

        if (string.IsNullOrEmpty(strDataPath)) {
          // "QGsql" is the key passed to VALIDATE, BACKUP, SET_CONNECTION_STRING and RESTORE,
          // keeping them all on the same database.
          strDataPath = objDB.VALIDATE("QGsql");
          if (string.IsNullOrEmpty(strDataPath)) {
            return false;
          }
        }

        if (!objDB.BACKUP("QGsql", strDataPath)) {
          return false;
        }

        objDB.SET_CONNECTION_STRING("QGsql", strDataPath, "", "", "");

        // ####################################. 
        // Check dBase version                  //.
        // ####################################. 
        m_strSQL = "SELECT DBversion FROM tblSystem";
        objResult = objDB.SQLCE_getValue(m_strSQL);
        // The version is scaled by 100 and rounded, so 2.6 gives 260; without a result it stays 0,
        // which takes the default branches of the switches.
        if (objResult != null) {
          dblValue = (double)objResult;
        }
        dblVersion = Math.Round((dblValue * 100), 0);
        intDBVersion = (int)dblVersion;
        objResult = null;


        // ####################################. 
        // Open QG SQL dBase                    //.
        // ####################################. 
        objConnection = new SqlCeConnection();
        objConnection.ConnectionString = objDB.strConnection;
        objConnection.Open();


        // #########################################.
        // Price Levels                            //.
        // #########################################.
        strTableName = "tblPriceLevels";
        // Every row leaves this loop with its database ID in column 0, which the customer and
        // price steps look up by name.
        foreach (DataRow objRowPriceLevel in m_objData.objData.Tables[strTableName].Rows) {
          intResult = -1;
          int intID = 0;
          string strCategory, strPriceLevelName;

          strPriceLevelName = objRowPriceLevel[1].ToString();
          strCategory = objRowPriceLevel[2].ToString();
          m_strMsg = objStrings.format_string(strPriceLevelName, 1);
          strPriceLevelName = objStrings.format_string(strPriceLevelName, 3);

          m_strSQL = "SELECT PriceLevelID";
          m_strSQL = m_strSQL + " FROM tblPriceLevels";
          m_strSQL = m_strSQL + " WHERE Name = '" + m_strMsg + "'";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          objResult = objCommand.ExecuteScalar();
          if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
            intID = (int)objResult;
          }
          objCommand.Dispose();

          // An unknown name gets MAX(PriceLevelID) plus 1, or 1 when the table is empty and MAX
          // returns DBNull.
          if (intID == 0) {
            m_strSQL = "SELECT MAX (PriceLevelID) FROM tblPriceLevels";
            objCommand = new SqlCeCommand(m_strSQL, objConnection);
            objResult = objCommand.ExecuteScalar();
            if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
              intID = (int)objResult;
            }
            objCommand.Dispose();
            intID++;
            objRowPriceLevel[0] = intID;

            m_strSQL = "INSERT INTO tblPriceLevels ";
            m_strSQL = m_strSQL + "VALUES (";
            m_strSQL = m_strSQL + intID + ", ";
            m_strSQL = m_strSQL + "'" + strPriceLevelName + "', ";
            // SQL Server Compact binds this by the name given to AddWithValue, so the name must
            // match the placeholder.
            m_strSQL = m_strSQL + "@Category";
            m_strSQL = m_strSQL + ")";
            objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
            objCommand.Parameters.AddWithValue("@Category", strCategory);
            intResult = objCommand.ExecuteNonQuery();
            intResult = -1;
            objCommand.Dispose();
          } else {
            objRowPriceLevel[0] = intID;
          }
        }//FOREACH

        // #########################################.
        // Customers                               //.
        // #########################################.
        intNumber++;
        strTableName = "tblCustomers";
        foreach (DataRow objRowCustomers in m_objData.objData.Tables[strTableName].Rows) {
          int intCustIDnum, intPriceLevel;
          string strCustID, strCustKey, strCompany, strFirst, strLast;
          string strAddress, strCity, strState, strZip, strCountry, strPhone, strFax, strPriceLevel, strPriceLevelKey;

          intCount = 0;
          intResult = -1;
          intCustIDnum = 0;
          intPriceLevel = 0;
          strCustID = objRowCustomers[0].ToString();
          strCompany = objRowCustomers[1].ToString();
          strFirst = objRowCustomers[2].ToString();
          strLast = objRowCustomers[3].ToString();
          strAddress = objRowCustomers[4].ToString();
          strCity = objRowCustomers[5].ToString();
          strState = objRowCustomers[6].ToString();
          strZip = objRowCustomers[7].ToString();
          strCountry = objRowCustomers[8].ToString();
          strPhone = objRowCustomers[9].ToString();
          strFax = objRowCustomers[10].ToString();
          strPriceLevel = objRowCustomers[13].ToString();

          // Lookup keys use mode 1 on the raw text; stored values get comma handling, length
          // limits, then mode 3.
          strCustKey = objStrings.format_string(strCustID, 1);
          strPriceLevelKey = objStrings.format_string(strPriceLevel, 1);
          strCustID = objStrings.testStringForCommas(strCustID);
          strCompany = objStrings.testStringForCommas(strCompany);
          strFirst = objStrings.testStringForCommas(strFirst);
          strLast = objStrings.testStringForCommas(strLast);
          strAddress = objStrings.testStringForCommas(strAddress);
          strCity = objStrings.testStringForCommas(strCity);
          strState = objStrings.testStringForCommas(strState);
          strZip = objStrings.testStringForCommas(strZip);
          strCountry = objStrings.testStringForCommas(strCountry);
          strPhone = objStrings.testStringForCommas(strPhone);
          strFax = objStrings.testStringForCommas(strFax);
          strPriceLevel = objStrings.testStringForCommas(strPriceLevel);

          // Length limits: ID 50, company, first, last, address, city and country 100, state and
          // zip 25, phone and fax 50.
          strCustID = objStrings.testStringLength(strCustID, 50);
          strCompany = objStrings.testStringLength(strCompany, 100);
          strFirst = objStrings.testStringLength(strFirst, 100);
          strLast = objStrings.testStringLength(strLast, 100);
          strAddress = objStrings.testStringLength(strAddress, 100);
          strCity = objStrings.testStringLength(strCity, 100);
          strState = objStrings.testStringLength(strState, 25);
          strZip = objStrings.testStringLength(strZip, 25);
          strCountry = objStrings.testStringLength(strCountry, 100);
          strPhone = objStrings.testStringLength(strPhone, 50);
          strFax = objStrings.testStringLength(strFax, 50);

          strCustID = objStrings.format_string(strCustID, 3);
          strCompany = objStrings.format_string(strCompany, 3);
          strFirst = objStrings.format_string(strFirst, 3);
          strLast = objStrings.format_string(strLast, 3);
          strAddress = objStrings.format_string(strAddress, 3);
          strCity = objStrings.format_string(strCity, 3);
          strState = objStrings.format_string(strState, 3);
          strZip = objStrings.format_string(strZip, 3);
          strCountry = objStrings.format_string(strCountry, 3);
          strPhone = objStrings.format_string(strPhone, 3);
          strFax = objStrings.format_string(strFax, 3);
          strPriceLevel = objStrings.format_string(strPriceLevel, 3);

          //GET PRICELEVEL
          m_strExpr = "Name = '" + strPriceLevelKey + "'";
          // Resolved from the in-memory tblPriceLevels; an unmatched name leaves the level at 0.
          objRows = m_objData.objData.Tables["tblPriceLevels"].Select(m_strExpr);
          foreach (DataRow objRow in objRows) {
            intPriceLevel = (int)objRow[0];
          }

          m_strSQL = "SELECT COUNT(*)";
          m_strSQL = m_strSQL + " FROM tblCustomer";
          m_strSQL = m_strSQL + " WHERE CustID = '" + strCustKey + "'";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          objResult = objCommand.ExecuteScalar();
          if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
            intCount = (int)objResult;
          }

          // Fallback when the key finds nothing and the cleaned ID is empty: match on company,
          // first and last name, or generate "Cust_" plus one more than the count of IDs matching
          // the LIKE pattern, where "_" matches any single character.
          if (intCount == 0 && string.IsNullOrEmpty(strCustID)) {
            m_strSQL = "SELECT CustID";
            m_strSQL = m_strSQL + " FROM tblCustomer";
            m_strSQL = m_strSQL + " WHERE CompanyName = '" + strCompany + "'";
            m_strSQL = m_strSQL + " AND FirstName = '" + strFirst + "'";
            m_strSQL = m_strSQL + " AND LastName = '" + strLast + "'";

            objCommand = new SqlCeCommand(m_strSQL, objConnection);
            objResult = objCommand.ExecuteScalar();
            if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
              strCustID = objResult.ToString();
            }

            if (string.IsNullOrEmpty(strCustID)) {
              //GET CUSTOMER ID
              m_strSQL = "SELECT COUNT(*)";
              m_strSQL = m_strSQL + " FROM tblCustomer";
              m_strSQL = m_strSQL + " WHERE CustID LIKE 'Cust_%'";
              objCommand = new SqlCeCommand(m_strSQL, objConnection);
              objResult = objCommand.ExecuteScalar();
              if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
                intCustIDnum = (int)objResult;
              }
              intCustIDnum++;
              strCustID = "Cust_" + intCustIDnum;

              intCount = 0;
            } else {
              intCount = 1;
            }
          }

          // Insert uses fourteen values ending in the price level ID, in the same order as
          // UpdateDB_QG.
          if (intCount == 0) {
            m_strSQL = "INSERT INTO tblCustomer ";
            m_strSQL = m_strSQL + "VALUES (";
            m_strSQL = m_strSQL + "'" + strCustID + "', ";
            m_strSQL = m_strSQL + "'" + strCompany + "', ";
            m_strSQL = m_strSQL + "'" + strFirst + "', ";
            m_strSQL = m_strSQL + "'" + strLast + "', ";
            m_strSQL = m_strSQL + "'" + strAddress + "', ";
            m_strSQL = m_strSQL + "'" + strCity + "', ";
            m_strSQL = m_strSQL + "'" + strState + "', ";
            m_strSQL = m_strSQL + "'" + strZip + "', ";
            m_strSQL = m_strSQL + "'" + strCountry + "', ";
            m_strSQL = m_strSQL + "'" + strPhone + "', ";
            m_strSQL = m_strSQL + "'" + strFax + "', ";
            m_strSQL = m_strSQL + "'" + strBlank + "', ";
            m_strSQL = m_strSQL + "'" + strBlank + "', ";
            m_strSQL = m_strSQL + intPriceLevel;
            m_strSQL = m_strSQL + ")";
            objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
            intResult = objCommand.ExecuteNonQuery();
            intResult = -1;
            objCommand.Dispose();

            lngCountCU_Tot++;
          } else {
            // The update rewrites every field including the price level, matching on the cleaned
            // ID or the ID found by the name fallback.
            m_strSQL = "UPDATE tblCustomer SET ";
            m_strSQL = m_strSQL + "CompanyName = '" + strCompany + "', ";
            m_strSQL = m_strSQL + "FirstName = '" + strFirst + "', ";
            m_strSQL = m_strSQL + "LastName = '" + strLast + "', ";
            m_strSQL = m_strSQL + "Address = '" + strAddress + "', ";
            m_strSQL = m_strSQL + "City = '" + strCity + "', ";
            m_strSQL = m_strSQL + "State = '" + strState + "', ";
            m_strSQL = m_strSQL + "Zip = '" + strZip + "', ";
            m_strSQL = m_strSQL + "Country = '" + strCountry + "', ";
            m_strSQL = m_strSQL + "Phone = '" + strPhone + "', ";
            m_strSQL = m_strSQL + "Fax = '" + strFax + "', ";
            m_strSQL = m_strSQL + "PriceLevelID = " + intPriceLevel + " ";
            m_strSQL = m_strSQL + "WHERE CustID = '" + strCustID + "'";

            objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
            intResult = objCommand.ExecuteNonQuery();
            intResult = -1;
            objCommand.Dispose();

            lngCountUpdated++;
          }

          tbLabel2.Text = "Processing QG Customer record " + lngCountCU + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
          statusStrip1.Refresh();
          lngCountCU++;
        }//FOREACH CUSTOMER

        lngCount = lngCountCU_Tot + lngCountUpdated;
        m_strMsg = "Total CUSTOMER records available = " + m_objData.objData.Tables[strTableName].Rows.Count;
        m_strMsg = m_strMsg + ", Records Added = " + lngCountCU_Tot;
        m_strMsg = m_strMsg + ", Records Updated = " + lngCountUpdated;
        m_strMsg = m_strMsg + ", Records Processed to QG SQL = " + lngCount;
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QGsql 1", false);


        // #########################################.
        // Product Prices                          //.
        // #########################################.
        lngCountCU_Tot = 0;
        lngCountUpdated = 0;
        lngCount = 0;
        lngCountCU = 1;
        intNumber++;
        strTableName = "tblProductPrices";
        // Each (level, SKU) pair is updated when present and inserted otherwise.
        foreach (DataRow objRowProdPrices in m_objData.objData.Tables[strTableName].Rows) {
          int intPriceLevelID;
          double dblPrice;
          string strPriceLevel;

          intPriceLevelID = 0;
          dblPrice = 0;
          strPriceLevel = "";
          strSku = "";
          strPriceLevel = objRowProdPrices[0].ToString();
          strSku = objRowProdPrices[1].ToString();
          dblPrice = (double)objRowProdPrices[2];
          m_strMsg = objStrings.format_string(strPriceLevel, 1);

          //GET PRICELEVEL
          m_strExpr = "Name = '" + m_strMsg + "'";
          objRows = m_objData.objData.Tables["tblPriceLevels"].Select(m_strExpr);
          foreach (DataRow objRow in objRows) {
            intPriceLevelID = (int)objRow[0];
          }

          m_strSQL = "SELECT COUNT(*)";
          m_strSQL = m_strSQL + " FROM tblProductPrices";
          // The SKU is bound as @UserSku in the count, insert and update alike, so all three match
          // the same text.
          m_strSQL = m_strSQL + " WHERE PriceLevelID = " + intPriceLevelID + " AND UserSku = @UserSku";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          objCommand.Parameters.AddWithValue("@UserSku", strSku);
          objResult = objCommand.ExecuteScalar();
          if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
            intCount = (int)objResult;
          }

          if (intCount == 0) {
            m_strSQL = "INSERT INTO tblProductPrices ";
            m_strSQL = m_strSQL + "VALUES (";
            m_strSQL = m_strSQL + intPriceLevelID + ", ";
            m_strSQL = m_strSQL + "@UserSku, ";
            m_strSQL = m_strSQL + dblPrice;
            m_strSQL = m_strSQL + ")";

            objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
            objCommand.Parameters.AddWithValue("@UserSku", strSku);
            intResult = objCommand.ExecuteNonQuery();
            intResult = -1;
            objCommand.Dispose();
            lngCountCU_Tot++;
          } else {
            m_strSQL = "UPDATE tblProductPrices SET ";
            m_strSQL = m_strSQL + "Price = " + dblPrice + " ";
            m_strSQL = m_strSQL + " WHERE PriceLevelID = " + intPriceLevelID + " AND UserSku = @UserSku";
            objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
            objCommand.Parameters.AddWithValue("@UserSku", strSku);
            intResult = objCommand.ExecuteNonQuery();
            intResult = -1;
            objCommand.Dispose();
            lngCountUpdated++;
          }

          tbLabel2.Text = "Processing QG ProductPrice record " + lngCountCU + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
          statusStrip1.Refresh();
          lngCountCU++;
        }//FOREACH PRICE

        lngCount = lngCountCU_Tot + lngCountUpdated;
        m_strMsg = "Total ProductPrice records available = " + m_objData.objData.Tables[strTableName].Rows.Count;
        m_strMsg = m_strMsg + ", Records Added = " + lngCountCU_Tot;
        m_strMsg = m_strMsg + ", Records Updated = " + lngCountUpdated;
        m_strMsg = m_strMsg + ", Records Processed to QG SQL = " + lngCount;
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QGsql 2", false);



        // #########################################.
        // Adding/ Updating into QG tblProducts    //.
        // #########################################.
        lngCountCU_Tot = 0;
        lngCountUpdated = 0;
        lngCount = 0;
        lngCountCU = 1;
        intNumber++;
        strTableName = "tblProducts";
        // One pass per source product, with more columns than UpdateDB_QG: stock flag and length,
        // thickness and width values.
        foreach (DataRow objRowProduct in m_objData.objData.Tables[strTableName].Rows) {
          bool blnCommits, blnStock;
          int intDescLength, intLengthFt, intLengthIn, intLengthX16, intThicknessIn, intThicknessX16, intWidthIn, intWidthX16;
          double dblCost, dblReplacementCost, dblMarketCost;
          double dblRetail1, dblRetail2, dblRetail3, dblRetail4, dblRetail5;
          double dblPrice, dblListPrice;
          string strDesc, strUnit, strCategory, strVendor, strMfgSku, strVendorSku, strMfg, strNotes, strSkuKey;
          blnCommits = true;
          blnStock = true;
          intDescLength = 0;
          intLengthFt = 0;
          intLengthIn = 0;
          intLengthX16 = 0;
          intThicknessIn = 0;
          intThicknessX16 = 0;
          intWidthIn = 0;
          intWidthX16 = 0;
          dblCost = 0;
          dblReplacementCost = 0;
          dblMarketCost = 0;
          dblRetail1 = 0;
          dblRetail2 = 0;
          dblRetail3 = 0;
          dblRetail4 = 0;
          dblRetail5 = 0;
          dblPrice = 0;
          dblListPrice = 0;
          strDesc = "";
          strUnit = "";
          strCategory = "";
          strVendor = "";
          strMfgSku = "";
          strVendorSku = "";
          strMfg = "";
          strNotes = "";
          intResult = -1;
          intCount = 0;
          strSku = "";
          strSku = objRowProduct[0].ToString();
          strDesc = objRowProduct[1].ToString();
          strUnit = objRowProduct[2].ToString();
          dblCost = (double)objRowProduct[3];
          dblRetail1 = (double)objRowProduct[4];
          dblRetail2 = (double)objRowProduct[5];
          dblRetail3 = (double)objRowProduct[6];
          dblRetail4 = (double)objRowProduct[7];
          dblRetail5 = (double)objRowProduct[8];
          strCategory = objRowProduct[9].ToString();
          dblReplacementCost = (double)objRowProduct[10];
          dblMarketCost = (double)objRowProduct[11];
          dblListPrice = (double)objRowProduct[12];
          // Columns 15 to 21 must be ints: thickness inches and sixteenths, width inches and
          // sixteenths, length feet, inches and sixteenths.
          intThicknessIn = (int)objRowProduct[15];
          intThicknessX16 = (int)objRowProduct[16];
          intWidthIn = (int)objRowProduct[17];
          intWidthX16 = (int)objRowProduct[18];
          intLengthFt = (int)objRowProduct[19];
          intLengthIn = (int)objRowProduct[20];
          intLengthX16 = (int)objRowProduct[21];
          // Column 22 is converted via its text, so it must read True or False in any case. Other
          // text, including the empty text of DBNull, throws FormatException and sends the run to
          // the catch.
          blnStock = System.Convert.ToBoolean(objRowProduct[22].ToString());
          strSkuKey = objStrings.format_string(strSku, 1);
          strSkuKey = objStrings.testStringForCommas(strSkuKey);

          m_strSQL = "SELECT COUNT(*)";
          // In this database the product table is tblProducts, not tblP.
          m_strSQL = m_strSQL + " FROM tblProducts";
          m_strSQL = m_strSQL + " WHERE Sku = '" + strSkuKey + "'";
          objCommand = new SqlCeCommand(m_strSQL, objConnection);
          objResult = objCommand.ExecuteScalar();
          if (!System.DBNull.Value.Equals(objResult) && objResult != null) {
            intCount = (int)objResult;
          }
          objCommand.Dispose();

          // A new SKU longer than 50 characters is logged and skipped; an existing one is updated
          // whatever its length.
          if (intCount == 0 && strSku.Length > 50) {
            m_strMsg = "Sku " + strSku + " > than 50 characters. Record NOT added !";
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QGsql", false);
            blnCommits = false;
          }

          //Proceed
          if (blnCommits) {
            objTrans = objConnection.BeginTransaction();

            // Description and category are cleaned before the length is measured, so here the
            // truncation notice refers to the cleaned text, while UpdateDB_QG measures the raw
            // description.
            strDesc = objStrings.RemoveDoubleQuotes_BeginAndEnd(strDesc);
            strDesc = objStrings.RemoveDoubleQuotes_SecondSet(strDesc);
            strDesc = objStrings.testStringForCommas(strDesc);
            strDesc = objStrings.RemoveNewLine(strDesc);
            strCategory = objStrings.RemoveDoubleQuotes_BeginAndEnd(strCategory);
            strCategory = objStrings.RemoveDoubleQuotes_SecondSet(strCategory);
            strCategory = objStrings.testStringForCommas(strCategory);
            strCategory = objStrings.RemoveNewLine(strCategory);

            intDescLength = strDesc.Length;
            if (intDescLength > 250) {
              m_strMsg = "Sku " + strSku + " Description length > 250 characters. Has been Truncated.";
              objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QGsql", false);
            }

            strDesc = objStrings.testStringLength(strDesc, 250);
            strUnit = objStrings.testStringLength(strUnit, 50);
            // Category is limited to 50 here, since the update also rewrites it.
            strCategory = objStrings.testStringLength(strCategory, 50);
            strSku = objStrings.testStringForCommas(strSku);
            strUnit = objStrings.testStringForCommas(strUnit);
            strSku = objStrings.format_string(strSku, 3);
            strDesc = objStrings.format_string(strDesc, 3);
            strUnit = objStrings.format_string(strUnit, 3);
            strCategory = objStrings.format_string(strCategory, 3);

            if (intCount > 0) {
              m_strSQL = "UPDATE tblProducts SET ";
              m_strSQL = m_strSQL + "Description = '" + strDesc + "', ";
              m_strSQL = m_strSQL + "Unit = '" + strUnit + "', ";
              m_strSQL = m_strSQL + "Category = '" + strCategory + "', ";
              m_strSQL = m_strSQL + "Cost = " + dblCost + ", ";
              m_strSQL = m_strSQL + "Retail1 = " + dblRetail1 + ", ";
              m_strSQL = m_strSQL + "Retail2 = " + dblRetail2 + ", ";
              m_strSQL = m_strSQL + "Retail3 = " + dblRetail3 + ", ";
              m_strSQL = m_strSQL + "Retail4 = " + dblRetail4 + ", ";
              m_strSQL = m_strSQL + "Retail5 = " + dblRetail5 + ", ";
              m_strSQL = m_strSQL + "ReplacementCost = " + dblReplacementCost + ", ";

              // Update tail: 100 to 140 end with MarketCost; 150 to 250 add StockItemYN as 1 or 0;
              // 260 and above, and any unlisted value including 0, also set the seven length,
              // thickness and width fields.
              switch (intDBVersion) {
                case 100:
                case 110:
                case 120:
                case 130:
                case 140:
                  m_strSQL = m_strSQL + "MarketCost = " + dblMarketCost + " ";
                  break;
                case 150:
                case 160:
                case 170:
                case 180:
                case 190:
                case 200:
                case 210:
                case 220:
                case 230:
                case 240:
                case 250:
                  m_strSQL = m_strSQL + "MarketCost = " + dblMarketCost + ", ";
                  if (blnStock) {
                    m_strSQL = m_strSQL + "StockItemYN = 1 ";
                  } else {
                    m_strSQL = m_strSQL + "StockItemYN = 0 ";
                  }
                  break;
                case 260:
                case 270:
                case 280:
                case 290:
                case 300:
                case 310:
                default:
                  m_strSQL = m_strSQL + "MarketCost = " + dblMarketCost + ", ";
                  if (blnStock) {
                    m_strSQL = m_strSQL + "StockItemYN = 1, ";
                  } else {
                    m_strSQL = m_strSQL + "StockItemYN = 0, ";
                  }
                  m_strSQL = m_strSQL + "LengthFt = " + intLengthFt + ", ";
                  m_strSQL = m_strSQL + "LengthIn = " + intLengthIn + ", ";
                  m_strSQL = m_strSQL + "LengthX16 = " + intLengthX16 + ", ";
                  m_strSQL = m_strSQL + "ThicknessIn = " + intThicknessIn + ", ";
                  m_strSQL = m_strSQL + "ThicknessX16 = " + intThicknessX16 + ", ";
                  m_strSQL = m_strSQL + "WidthIn = " + intWidthIn + ", ";
                  m_strSQL = m_strSQL + "WidthX16 = " + intWidthX16 + " ";
                  break;
              }
              m_strSQL = m_strSQL + "WHERE Sku = '" + strSku + "'";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              if (intResult > 0) {
                lngCountUpdated++;
              }
            } else {
              // The first twenty-one values are SKU, description, unit, category, cost, Retail1 to
              // Retail5, four empty vendor fields, 0, 1, replacement and market cost, 0, notes and
              // price; the switch adds the rest.
              m_strSQL = "INSERT INTO tblProducts ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + "'" + strSku + "', ";
              m_strSQL = m_strSQL + "'" + strDesc + "', ";
              m_strSQL = m_strSQL + "'" + strUnit + "', ";
              m_strSQL = m_strSQL + "'" + strCategory + "', ";
              m_strSQL = m_strSQL + dblCost + ", ";
              m_strSQL = m_strSQL + dblRetail1 + ", ";
              m_strSQL = m_strSQL + dblRetail2 + ", ";
              m_strSQL = m_strSQL + dblRetail3 + ", ";
              m_strSQL = m_strSQL + dblRetail4 + ", ";
              m_strSQL = m_strSQL + dblRetail5 + ", ";
              m_strSQL = m_strSQL + "'" + strVendor + "', ";
              m_strSQL = m_strSQL + "'" + strVendorSku + "', ";
              m_strSQL = m_strSQL + "'" + strMfg + "', ";
              m_strSQL = m_strSQL + "'" + strMfgSku + "', ";
              m_strSQL = m_strSQL + "0, ";
              m_strSQL = m_strSQL + "1, ";
              m_strSQL = m_strSQL + dblReplacementCost + ", ";
              m_strSQL = m_strSQL + dblMarketCost + ", ";
              m_strSQL = m_strSQL + "0, ";
              m_strSQL = m_strSQL + "'" + strNotes + "', ";
              m_strSQL = m_strSQL + dblPrice + ", ";

              // Tail by version: 100 to 140 add list price (22 values); 150 to 250 add the stock
              // flag (23); 260 and above, and unlisted values including 0, add the seven dimension
              // fields (30).
              switch (intDBVersion) {
                case 100:
                case 110:
                case 120:
                case 130:
                case 140:
                  m_strSQL = m_strSQL + dblListPrice;
                  break;
                case 150:
                case 160:
                case 170:
                case 180:
                case 190:
                case 200:
                case 210:
                case 220:
                case 230:
                case 240:
                case 250:
                  m_strSQL = m_strSQL + dblListPrice + ", ";
                  if (blnStock) {
                    m_strSQL = m_strSQL + "1";
                  } else {
                    m_strSQL = m_strSQL + "0";
                  }
                  break;
                case 260:
                case 270:
                case 280:
                case 290:
                case 300:
                case 310:
                default:
                  m_strSQL = m_strSQL + dblListPrice + ", ";
                  if (blnStock) {
                    m_strSQL = m_strSQL + "1, ";
                  } else {
                    m_strSQL = m_strSQL + "0, ";
                  }
                  m_strSQL = m_strSQL + intLengthFt + ", ";
                  m_strSQL = m_strSQL + intLengthIn + ", ";
                  m_strSQL = m_strSQL + intLengthX16 + ", ";
                  m_strSQL = m_strSQL + intThicknessIn + ", ";
                  m_strSQL = m_strSQL + intThicknessX16 + ", ";
                  m_strSQL = m_strSQL + intWidthIn + ", ";
                  m_strSQL = m_strSQL + intWidthX16;
                  break;
              }
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              if (intResult > 0) {
                lngCountCU_Tot++;
              }
              intResult = -1;
              objCommand.Dispose();

              // The tblMSkus row is the SKU and five blanks plus more blanks by version: 100 to
              // 120 give 7 values, 130 to 210 give 9, 220 to 250 give 11, and 260 and above, or
              // unlisted, 13.
              m_strSQL = "INSERT INTO tblMSkus ";
              m_strSQL = m_strSQL + "VALUES (";
              m_strSQL = m_strSQL + "'" + strSku + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              m_strSQL = m_strSQL + "'" + strBlank + "', ";
              switch (intDBVersion) {
                case 100:
                case 110:
                case 120:
                  m_strSQL = m_strSQL + "'" + strBlank + "'";
                  break;
                case 130:
                case 140:
                case 150:
                case 160:
                case 170:
                case 180:
                case 190:
                case 200:
                case 210:
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "'";
                  break;
                case 220:
                case 230:
                case 240:
                case 250:
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "'";
                  break;
                case 260:
                case 270:
                case 280:
                case 290:
                case 300:
                case 310:
                default:
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "', ";
                  m_strSQL = m_strSQL + "'" + strBlank + "'";
                  break;
              }
              m_strSQL = m_strSQL + ")";
              objCommand = new SqlCeCommand(m_strSQL, objConnection, objTrans);
              intResult = objCommand.ExecuteNonQuery();
              intResult = -1;
              objCommand.Dispose();
            }
            // Commits the product row and, for new products, its tblMSkus row.
            objTrans.Commit();
            objCommand.Dispose();
          }

          tbLabel2.Text = "Processing QG Product record " + lngCountCU + " of " + m_objData.objData.Tables[strTableName].Rows.Count;
          statusStrip1.Refresh();
          lngCountCU++;
        }//FOREACH PRODUCT

        lngCount = lngCountCU_Tot + lngCountUpdated;
        m_strMsg = "Total PRODUCT records available = " + m_objData.objData.Tables[strTableName].Rows.Count;
        m_strMsg = m_strMsg + ", Records Added = " + lngCountCU_Tot;
        m_strMsg = m_strMsg + ", Records Updated = " + lngCountUpdated;
        m_strMsg = m_strMsg + ", Records Processed to QG SQL = " + lngCount;
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QGsql 3", false);

        return true;
      } catch (Exception exc) {
        // lngCountCU is the 1-based row within the step that failed; the SKU is added only from
        // step 4, the product step.
        m_strMsg = exc.Message + " on Operation# " + intNumber + " on Record# " + lngCountCU;
        if (intNumber > 3) {
          m_strMsg = m_strMsg + ", Last Processed Sku = " + strSku;
        }
        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QGsql", true);

        // Restore is tried whenever a path was resolved, releasing the transaction and connection
        // first.
        if (strDataPath.Length > 0) {
          if (objTrans != null) {
            objTrans.Dispose();
          }
          if (objConnection != null) {
            objConnection.Close();
            objConnection.Dispose();
          }
          if (objDB.RESTORE("QGsql", strDataPath)) {
            objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":" + "UDB QGsql", true);
          }
        }
        return false;
      } finally {
        // Runs on every exit, resetting the cursor and closing the connection; the catch may
        // already have closed it.
        Cursor.Current = Cursors.Default;
        if (objTrans != null) {
          objTrans.Dispose();
        }
        if (objConnection != null) {
          objConnection.Close();
          objConnection.Dispose();
        }
      }
    }


    //======================. 
    public bool EXPORT(string strDestinationApp) {
      // Stays false for an unrecognised destination name or when a routine throws past its own
      // handler.
      bool blnResult;

      blnResult = false;
      try {
        // The name is upper-cased first, so matching ignores case. A null name throws
        // NullReferenceException here, which the catch logs and turns into false.
        switch (strDestinationApp.ToUpper()) {
          case "DESIGN TOOLS":
            blnResult = ExportToDTools();
            break;
          case "PROFESSIONAL ESTIMATING":
            blnResult = ExportToPE();
            break;
          case "QUOTE GENERATOR":
            blnResult = UpdateDB_QG();
            break;
          case "QUOTE GENERATOR SQL":
            blnResult = UpdateDB_QG_SQL();
            break;
          // The category step runs only after UpdateDB_OSE returns true, and its own result
          // becomes the overall result.
          case "ONSITE ESTIMATOR":
            if (UpdateDB_OSE()) {
              blnResult = AddDbaseRecords_ProductCategories_OSE();
            }            
            break;
        }//SWITCH
      } catch (Exception exc) {
        // Only exceptions escaping the routines reach here; each routine already logs and returns
        // false for its own failures.
        objMsg.writeMessageToFile(exc.Message, CLASS_TITLE + ":" + "Ex", true);
      }

      return blnResult;
    }//BOOL EXPORT
  }
}
