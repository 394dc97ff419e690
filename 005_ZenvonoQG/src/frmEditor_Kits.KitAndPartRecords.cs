/*
 * Maintains kit records, their product lines, and the kit part and part-group lists held in the
 * form's shared DataSet objDS, and mirrors deletions into the database through clsDB_SQL. New
 * records only touch objDS and raise m_RecordsModifiedYN or m_KitPartRecordsModifiedYN. Deletions
 * remove rows locally with AcceptChanges and then issue direct SQL DELETE statements. Every new
 * key is the largest UID in the local table plus one. Kits are exchanged as an XML file: export
 * writes kits and product lines with looked-up descriptions, and import renumbers them, appends
 * them and inserts placeholder tblProducts rows for unknown skus before saving. The shared
 * m_strMsg, m_strExpr, m_strSort and m_strSQL fields are overwritten by each step, and every
 * procedure reports failures through objMisc.displayMessage with its own short tag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Windows.Forms;

using C1.Win.C1TrueDBGrid;
using ZENVONO;

/*
 File:      frmEditor_Kits.cs
 Purpose:   This form provides the maintenance functions for 
            Kits associated with QuickGrid.

 Znotes:    this form is only accessed from the frmMaintenance.
*/
namespace Zenvono.QG
{
    public partial class frmEditor_Kits : Form
	{
        #region Procedures for the KIT MAINTENANCE tab control

        /// <summary>
        /// Deletes the kit chosen in cboKitName together with its product lines and coverage rows,
        /// but only after a Yes/No confirmation. An empty combo or a No answer leaves everything
        /// untouched.
        /// </summary>
        private void KitRecord_Delete()
        {
            int iID = 0;                   // the tblParts UID value for the record
            string sSku = "";              // identifying Sku

            try
            {
                // Returning here still runs the finally block, which resets the cursor.
                if (cboKitName.Items.Count == 0) return;

                // ------------------------------------------------------
                // This procedure removes 
                // records from the tblKit* tables.
                // ------------------------------------------------------

                m_strMsg = "This operation will Permantly Delete the current" + "\n";
                m_strMsg += "Kit and it's associated Products. Continue ?" + "\n";
                m_strMsg += "Press Yes to Continue" + "\n";
                m_strMsg += "No to Cancel operation";

                if (MessageBox.Show(m_strMsg, "Delete",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                DataRow[] Rows;
                clsDB_SQL objSQL = new clsDB_SQL();

                sSku = cboKitName.Text;
                // The combo text is passed to GetKitID, which supplies the UID used as the key in
                // every local and SQL delete below.
                iID = GetKitID(sSku);

                // - - - - - - - - - - - - - - - - - - - - - - -
                // delete local records

                m_strExpr = "UID = " + iID; // primary key
                // AcceptChanges right after Delete removes the rows from objDS outright, so they
                // no longer sit in the table as pending deletions. The database copy is removed by
                // the SQL statements that follow.
                Rows = objDS.Tables["tblKits"].Select(m_strExpr);
                foreach (DataRow row in Rows) row.Delete();
                objDS.Tables["tblKits"].AcceptChanges();

                // Product lines belong to a kit through KitID, so the same UID clears every line
                // of the deleted kit.
                m_strExpr = "KitID = " + iID;
                Rows = objDS.Tables["tblKitProducts"].Select(m_strExpr);
                foreach (DataRow row in Rows) row.Delete();
                objDS.Tables["tblKitProducts"].AcceptChanges();

                // - - - - - - - - - - - - - - - - - - - - - - -
                // delete tblKits
                // and children records 

                m_strSQL = "DELETE FROM tblKits ";
                m_strSQL += " WHERE tblKits.UID = " + iID;
                objSQL.ExecuteNonQuery(m_strSQL);

                m_strSQL = "DELETE FROM tblKitProducts ";
                m_strSQL += " WHERE tblKitProducts.KitID = " + iID;
                objSQL.ExecuteNonQuery(m_strSQL);

                // Remove Coverage records if exists
                m_strSQL = "DELETE FROM tblKitPaintStainCoverage ";
                // Coverage rows are cleared only in the database here; a kit with no coverage rows
                // makes this statement delete nothing.
                m_strSQL += " WHERE tblKitPaintStainCoverage.KitID = " + iID;
                objSQL.ExecuteNonQuery(m_strSQL);

                // - - - - - - - - - - - - - - - - - - - - - - -
                // refresh UI objects

                FilterRecords_KitTypes();
                
                // Refiltering rebuilds the kit list without the deleted name. The first remaining
                // kit is then selected, or the selection is cleared when none is left.
                if (cboKitName.Items.Count > 0) cboKitName.SelectedIndex = 0;
                else cboKitName.SelectedIndex = -1;

            }
            catch (Exception e)
            {
                // The tag identifies this procedure in the shared error display.
                objMisc.displayMessage(e.Message, "fKitEditor:KRD", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Prompts for a kit name and sku, rejects a duplicate of either, and appends a new tblKits
        /// row to objDS only. Nothing is written to the database here; the method raises
        /// m_RecordsModifiedYN instead.
        /// </summary>
        private void KitRecord_New()
        {
            // ------------------------------------------------------
            // This procedure adds a blank record to tblKits 
            // and defaults tblKitProducts
            // ------------------------------------------------------

            int iID = 0;                 // the UID value for the record
            string sKitName = "";        // the Product name
            string sSku = "";            // the identifying sku
            // "NA" is stored as the kit type unless the kit-type filter supplies one below.
            string sKitType = "NA";      // the category name ( not required )
            string sTable = "tblKits";   //

            try
            {
                // An empty result ends the procedure with nothing added.
                sKitName = objMisc.displayStrDialogbox("Enter Kit Name", false);

                // check for known parameters

                if (String.IsNullOrEmpty(sKitName)) return;

                DataRow[] Rows;
                DataRow row;

                // The name goes through format_string only for the Select filter; the unformatted
                // sKitName is what gets stored in the row.
                string sKit = objMisc.format_string(sKitName, 1);
                m_strExpr = "Name = '" + sKit + "'";
                Rows = objDS.Tables[sTable].Select(m_strExpr);

                // Any existing row with the same name cancels the add, so kit names stay unique
                // within objDS.
                if (Rows.Length > 0)
                {
                    m_strMsg = "Kit Name already exists." + "\n";
                    m_strMsg += "Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "New record",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                // When m_Display2020EditorYN is set and the kit-type filter names a specific type
                // rather than ALL, the new kit takes that type.
                if (m_Display2020EditorYN && cboFilterByKitTypes.Text != "ALL")
                    sKitType = cboFilterByKitTypes.Text;

                // ----------------------------------------------

                sSku = objMisc.displayStrDialogbox("Enter Kit Sku", false);

                if (String.IsNullOrEmpty(sSku)) return;

                string sKitSku = objMisc.format_string(sSku, 1);
                // The sku is checked against IdentifyingSku, the same column that import uses to
                // detect kits already present.
                m_strExpr = "IdentifyingSku = '" + sKitSku + "'";
                Rows = objDS.Tables[sTable].Select(m_strExpr);

                if (Rows.Length > 0)
                {
                    m_strMsg = "Kit Sku already exists." + "\n";
                    m_strMsg += "Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "New record",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                // Find max ID value and += 1

                m_strExpr = "UID > 0";
                // Sorting UID in descending order puts the largest key first. For UIDs 3, 8 and 5
                // the first row gives 8, so the new kit gets 9; an empty table leaves iID at 0, so
                // the first kit gets 1.
                m_strSort = "UID DESC";
                Rows = objDS.Tables[sTable].Select(m_strExpr, m_strSort);

                if (Rows.Length > 0) iID = (int)Rows[0][0]; //max value of ID     
                iID += 1;

                // Create a new record and append

                row = objDS.Tables[sTable].NewRow();
                // Columns are set by position, so this order must match the tblKits column order.
                // The trailing columns are filled with zero, false or an empty string.
                row[0] = iID;                       // UID
                row[1] = sKitName;                  // Name
                row[2] = sSku;                      // Sku
                // ModifiedYN starts true, which is the same flag that KitRecord_MarkAsModified
                // sets.
                row[3] = true;                      // ModifiedYN
                row[4] = sKitType;                  // KitType
                row[5] = 0;                         // StyleID
                row[6] = 0;                         // FinishID
                row[7] = "";                        // CnC ID !

                row[8] = 0;                          // StockID
                row[9] = 0;                          // StockThicknessID
                row[10] = 0;                         // Use2020Dims !
                row[11] = 0;                         // EdgesCut !
                row[12] = false;                     // EdgesOversized !
                row[13] = 0;                         // thk !
                row[14] = 0;                         // wth !
                row[15] = 0;                         // lth !
                row[16] = 0;                         // RadiusSize !
                row[17] = 0;                         // LiftConfiguration !
                row[18] = "";                        // UnitsOfMeasureCode !

                // The row enters objDS in the Added state.
                objDS.Tables[sTable].Rows.Add(row);  // add to tblData

                // - - - - - - - - - - - - - - - - - - - - - - - - -
                // activate display for filling record data
                // and alert User...

                lblKitComplete.Visible = true;

                // NOTE must refilter for the new SKU to display

                FilterRecords_KitTypes();
                // FilterRecords_KitTypes has just rebuilt the combo, so the new name can be found.
                // If the rebuilt list still leaves it out, IndexOf returns -1 and the selection is
                // cleared.
                int i = cboKitName.Items.IndexOf(sKitName);
                cboKitName.SelectedIndex = i;

                // This flag marks objDS as holding unsaved kit changes; KitRecords_Import checks
                // it and saves before reading a file.
                m_RecordsModifiedYN = true;
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "fKitEditor:KRN", true, true);
            }
        }
        /// <summary>
        /// Sets ModifiedYN (column 3) on the tblKits row whose UID matches iID. A UID with no row
        /// changes nothing, and the returned string is always empty.
        /// </summary>
        private string KitRecord_MarkAsModified(int iID)
        {
            string sMsg = "";                      // return msg

            string sTable = "tblKits";             // ! DB table name

            try
            {
                m_strExpr = "UID = " + iID;       // primary key

                DataRow[] Rows = objDS.Tables[sTable].Select(m_strExpr);

                foreach (DataRow row in Rows)
                {
                    // Only the objDS row is changed here.
                    row[3] = true;
                }
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "fKitEditor:KR MAM", true, true);
            }
            return sMsg;

        }
        /// <summary>
        /// Writes every tblKits and tblKitProducts row of objDS to QGkits.xml in the Exports folder
        /// under m_strPath_Data. It uses the element names that KitRecords_Import reads back as
        /// tables.
        /// </summary>
        private void KitRecords_Export()
        {
            // iPROC records the stage reached (1 while writing kits, 2 while writing product
            // lines) and is shown with any error.
            int iPROC = 1;                                  // process info
            string sTable = "tblKits";                      // table of WANT data
            XmlTextWriter writer = null;                    // set up the xml writer

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                DataRow[] Rows;
                clsCultural objCulture = new clsCultural();

                // A null encoding makes XmlTextWriter write UTF-8, and an existing file at this
                // path is overwritten.
                writer = new XmlTextWriter(m_strPath_Data + "Exports\\QGkits.xml", null);
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();

                // Write <QGkits> 

                writer.WriteStartElement("QGkits",
                   "http://www.zenvono.example/QGcategory.xsd");
                writer.WriteElementString("Version", objCulture.Convert_DoubleToString(1.0));
                // CreationDate holds today's date as a long date string in the current culture.
                writer.WriteElementString("CreationDate", DateTime.Today.ToLongDateString());

                // Write one <tblKit...> entry for each Attribute row in the data table array

                foreach (DataRow row1 in objDS.Tables[sTable].Rows)
                {
                    // Each kit becomes one tblKits element holding only the first eight columns.
                    // The dimension and option columns are not exported, so a kit created by
                    // import leaves them at the column defaults.
                    writer.WriteStartElement("tblKits");

                    writer.WriteElementString("UID", row1[0].ToString());
                    writer.WriteElementString("Name", row1[1].ToString());
                    writer.WriteElementString("IdentifyingSku", row1[2].ToString());
                    writer.WriteElementString("ModifiedYN", row1[3].ToString());
                    writer.WriteElementString("KitType", row1[4].ToString());
                    writer.WriteElementString("StyleID", row1[5].ToString());
                    writer.WriteElementString("FinishID", row1[6].ToString());
                    writer.WriteElementString("KitCnCPath", row1[7].ToString());

                    writer.WriteEndElement();
                }

                iPROC += 1;

                sTable = "tblKitProducts";
                bool bYN;
                string sStr1;
                string sStr2;
                string sSku;

                foreach (DataRow row2 in objDS.Tables[sTable].Rows)
                {
                    // KitYN is cast straight to bool, so a null value in that column raises an
                    // exception and stops the export at stage 2.
                    bYN = (bool)row2[3];
                    sStr1 = row2[4].ToString();

                    writer.WriteStartElement("tblKitProducts");

                    writer.WriteElementString("UID", row2[0].ToString());
                    writer.WriteElementString("KitID", row2[1].ToString());
                    writer.WriteElementString("CategoryKitID", row2[2].ToString());

                    // KitYN tells how CategoryKitID is read; KitPartRecord_Delete treats lines
                    // with KitYN False as references to a part UID.
                    if (bYN) writer.WriteElementString("KitYN", "True");
                    else writer.WriteElementString("KitYN", "False");

                    writer.WriteElementString("Sku", sStr1);
                    writer.WriteElementString("Qty", row2[5].ToString());
                    writer.WriteElementString("AppRate", row2[6].ToString());
                    writer.WriteElementString("StyleID", row2[7].ToString());
                    writer.WriteElementString("FinishID", row2[8].ToString());

                    // Lookup Description and Unit used by Import

                    sStr1 = "";
                    sStr2 = "";
                    // The product is found in objData.dsData tblProducts by the formatted sku. If
                    // nothing matches, Description and Unit are written empty; if several rows
                    // match, the last one wins.
                    sSku = objMisc.format_string(row2[4].ToString(), 1);
                    m_strExpr = "Sku = '" + sSku + "'";
                    Rows = objData.dsData.Tables["tblProducts"].Select(m_strExpr);
                    foreach (DataRow row in Rows)
                    {
                        sStr1 = row[1].ToString();
                        sStr2 = row[2].ToString();

                    }

                    writer.WriteElementString("Description", sStr1);
                    writer.WriteElementString("Unit", sStr2);

                    writer.WriteEndElement();
                }
                // ------------------------------------------------------

                writer.WriteEndElement();                    // end - QGkits

                // The confirmation repeats the full output path.
                m_strMsg = "File Saved to " + m_strPath_Data + 
                    "Exports\\QGkits.xml";

                MessageBox.Show(m_strMsg, "Export", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception e)
            {
                // The stage number shows which table was being written when the error occurred.
                m_strMsg = e.Message + "\n" + "error on process #" + iPROC;
                objMisc.displayMessage(m_strMsg, "fKitEditor:KR E", true, true);
            }
            finally
            {
                // The writer is flushed and closed even after an error, so the part of the file
                // written so far stays at the export path.
                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }

                Cursor.Current = Cursors.Default;
            }

        }
        /// <summary>
        /// Reads a chosen kit XML file and appends each kit whose IdentifyingSku is not already in
        /// objDS under a fresh UID. Its product lines are copied under the new kit UID. A
        /// placeholder tblProducts row is inserted in the database for every sku it lacks, then the
        /// data is saved and the kit list refreshed.
        /// </summary>
        private void KitRecords_Import()
        {
            // Set when at least one kit in the file was skipped because its sku already exists; it
            // extends the final message.
            bool bKitExists = false;                        // a msg flag
            int iPROC = 1;                                  // process info
            int iCnt = 0;                                   // counter

            int iID = 0;                                    // current PK

            string sPath = "";                              // file to import
            string sStr = "";                               // generic use
            
            DataSet dsImport = new DataSet();               // create dataset


            try
            {
                // Open a file search box

                OpenFileDialog opnDlg = new OpenFileDialog();
                opnDlg.Multiselect = false;
                opnDlg.Title = "Select a Kit Import File";
                opnDlg.InitialDirectory = Application.StartupPath;
                opnDlg.Filter = "Kit File (*.xml)|*.xml";
                // Cancelling the dialog leaves sPath empty, so the next line returns. The finally
                // block still runs and rewrites the status label.
                if (opnDlg.ShowDialog() == DialogResult.OK) sPath = opnDlg.FileName;

                if (string.IsNullOrEmpty(sPath)) return;

                // Pending edits are saved first; the import calls Save again at the end to write
                // the appended rows.
                if (m_RecordsModifiedYN) Save();

                Cursor.Current = Cursors.WaitCursor;

                // Import the records

                tsLabel2.Text = "Importing Kits !";
                statusStrip1.Refresh();

                DataRow[] Rows;
                DataRow row;

                clsDB_SQL objSQL = new clsDB_SQL();

                // - - - - - - - - - - - - - - - - - - - - - - -

                // copy the table schema and data into virgin DS

                DataTable dt1 = objDS.Tables["tblKits"].Clone();
                DataTable dt2 = objDS.Tables["tblKitProducts"].Clone();

                // XmlReadMode.Auto infers tables from element names, so the file must contain
                // tblKits and tblKitProducts elements. If either is missing, the Tables lookup
                // gives null and the loop throws, which is reported with the current iPROC.
                dsImport.ReadXml(sPath, XmlReadMode.Auto);

                // - - - - - - - - - - - - - - - - - - - - - - -

                // import table data

                foreach (DataRow row1 in dsImport.Tables["tblKits"].Rows)
                {
                    dt1.ImportRow(row1);
                }
                iPROC += 1;

                foreach (DataRow row2 in dsImport.Tables["tblKitProducts"].Rows)
                {
                    dt2.ImportRow(row2);
                }

                // - - - - - - - - - - - - - - - - - - - - - - -

                iPROC += 1;

                // iKitID and iKitProductsCnt hold the next free UID in each local table and
                // advance as rows are appended.
                int iKitID;             // source import ID
                int iKitProductsCnt;    // current PK 
                int iAddCnt;            // count non-Stock Products added

                string sKitName;        // kit name
                string sSku;            // id sku
                string sDescription;    // product description
                string sUnit;           // product unit
                string sBlank;          // empty value

                iKitID = 0;             // current PK 
                iKitProductsCnt = 0;    // current PK 

                m_strExpr = "UID > 0";
                m_strSort = "UID DESC";
                Rows = objDS.Tables["tblKits"].Select(m_strExpr, m_strSort);

                // This uses the same largest-plus-one rule as new records: with local kit UIDs up
                // to 12, the first imported kit gets 13.
                if (Rows.Length > 0) iKitID = (int)Rows[0][0];
                iKitID += 1;

                // - - - - - - - - - - - - - - - - - - - - - - -
                // - - - - - - - - - - - - - - - - - - - - - - -

                m_strExpr = "UID > 0";
                m_strSort = "UID DESC";
                Rows = objDS.Tables["tblKitProducts"].Select(m_strExpr, m_strSort);

                if (Rows.Length > 0) iKitProductsCnt = (int)Rows[0][0]; // max value of ID
                iKitProductsCnt += 1;

                // - - - - - - - - - - - - - - - - - - - - - - -
                // - - - - - - - - - - - - - - - - - - - - - - -

                iAddCnt = 0;
                iPROC += 1;

                // Each kit is checked by its formatted IdentifyingSku. A match sets bKitExists and
                // skips both the kit and its lines. Because iKitID only advances at the end of the
                // loop body, skipped kits use up no UID.
                foreach (DataRow row1 in dt1.Rows)
                {
                    sSku = row1[2].ToString();
                    sSku = objMisc.format_string(sSku, 1);
                    m_strExpr = "IdentifyingSku = '" + sSku + "'";
                    Rows = objDS.Tables["tblKits"].Select(m_strExpr);

                    if (Rows.Length > 0)
                    {
                        bKitExists = true;
                        continue;
                    }

                    // The UID from the file is kept only to find this kit's lines in dt2; the row
                    // stored locally gets iKitID instead.
                    iID = (int)row1[0]; 

                    // from sources table

                    row = objDS.Tables["tblKits"].NewRow();
                    // For example, a file kit with UID 3 and two lines with KitID 3, imported when
                    // the local maxima are 12 and 40, becomes kit 13. Its lines become 41 and 42,
                    // both with KitID 13.
                    row[0] = iKitID;                     // UID

                    sKitName = row1[1].ToString();       
                    row[1] = row1[1];                    // Kit Name

                    row[2] = sSku;                       // Kit Sku
                    // Every imported kit is flagged as modified.
                    row[3] = true;                       // Modified
                    row[4] = row1[4];                    // Kit Type
                    row[5] = row1[5];                    // Style ID
                    row[6] = row1[6];                    // Finish ID
                    row[7] = row1[7];                    // CnC Path

                    // loaded to DS

                    objDS.Tables["tblKits"].Rows.Add(row);

                    // ------------------------------------------------
                    // add Kit Prod recs

                    m_strExpr = "KitID = " + iID;
                    // Lines are matched by the kit's UID in the file, so a line whose KitID names
                    // no kit in the file, or names a skipped kit, is never imported.
                    Rows = dt2.Select(m_strExpr);
                    foreach (DataRow row2 in Rows)
                    {
                        sStr = row2[4].ToString();
                        // Positions 9 and 10 of the cloned tblKitProducts hold Description and
                        // Unit, which the export fills from the product lookup.
                        sDescription = row2[9].ToString();
                        sUnit = row2[10].ToString();
                        sBlank = "";
                        // The formatted sku, description and unit are what get stored in the line
                        // and built into the SQL below.
                        sStr = objMisc.format_string(sStr, 1);
                        sDescription = objMisc.format_string(sDescription, 1);
                        sUnit = objMisc.format_string(sUnit, 1);

                        row = objDS.Tables["tblKitProducts"].NewRow();
                        row[0] = iKitProductsCnt;     // UID
                        row[1] = iKitID;              // KitID NEW

                        row[2] = row2[2];             // CategoryKitID
                        row[3] = row2[3];             // KitYN
                        row[4] = sStr;                // SKU
                        row[5] = row2[5];             // Qty
                        row[6] = row2[6];             // AppRate
                        row[7] = row2[7];             // StyleID
                        row[8] = row2[8];             // FinishID
                        row[9] = sDescription;        // Description
                        row[10] = sUnit;              // Unit

                        // loaded to DS

                        objDS.Tables["tblKitProducts"].Rows.Add(row);

                        // ----------------------------------------

                        // load to SQL if not present

                        m_strSQL = "SELECT COUNT(*)";
                        m_strSQL += " FROM tblProducts";
                        m_strSQL += " WHERE tblProducts.Sku = '" + sStr + "'";

                        // The sku is looked up in the database tblProducts, not in objDS, so a
                        // product already stored there is not inserted again.
                        iCnt = objSQL.TestForRecord(m_strSQL);

                        if (iCnt == 0)
                        {
                            // The INSERT supplies values by position with no column list, so their
                            // count and order must match the tblProducts columns exactly. The sku,
                            // description and unit come from the file; the other columns get
                            // zeros, ones or empty strings.
                            m_strSQL = "INSERT INTO tblProducts ";
                            m_strSQL += "VALUES (";
                            m_strSQL += "'" + sStr + "', ";          // sku
                            m_strSQL += "'" + sDescription + "', ";  // description
                            m_strSQL += "'" + sUnit + "', ";         // wfn
                            m_strSQL += "'" + sBlank + "', ";        // fsn
                            m_strSQL += "0" + ", ";              // lth
                            m_strSQL += "0" + ", ";              // wth
                            m_strSQL += "0" + ", ";              // hth
                            m_strSQL += "0" + ", ";              // vol
                            m_strSQL += "0" + ", ";              // grw
                            m_strSQL += "0" + ", ";              // txw
                            m_strSQL += "'" + sBlank + "', ";    // welmc
                            m_strSQL += "'" + sBlank + "', ";    // welmc2
                            m_strSQL += "'" + sBlank + "', ";    // welmc3
                            m_strSQL += "'" + sBlank + "', ";    // welmc4
                            m_strSQL += "1" + ", ";              // scg
                            m_strSQL += "0" + ", ";              // wce
                            m_strSQL += "0" + ", ";              // prc
                            m_strSQL += "0" + ", ";              // wat
                            m_strSQL += "1" + ", ";              // cost
                            m_strSQL += "'" + sUnit + "', ";     // upp

                            m_strSQL += "0" + ", ";              // txs
                            m_strSQL += "0" + ", ";              // txn
                            m_strSQL += "0" + ", ";              // grs
                            m_strSQL += "0" + ", ";              // grn
                            m_strSQL += "0" + ", ";              // lbs
                            m_strSQL += "0" + ", ";              // lbn
                            m_strSQL += "0" + ", ";              // cus
                            m_strSQL += "0" + ", ";              // cun
                            m_strSQL += "0" + ", ";              // wis
                            m_strSQL += "0" + ", ";              // win

                            m_strSQL += "'" + sBlank + "', ";    // img1
                            m_strSQL += "'" + sBlank + "', ";    // img2
                            m_strSQL += "'" + sBlank + "'";      // img3

                            m_strSQL += ")";

                            iCnt = objSQL.ExecuteNonQuery(m_strSQL);
                            // iAddCnt counts these placeholder products for the closing message.
                            iAddCnt += 1;   // count non-Stock Products added
                        }

                        // The line key advances for every line appended, whether or not a product
                        // was inserted.
                        iKitProductsCnt += 1;
                    }

                    iKitID += 1;
                }

                iPROC += 1;

                // Save sources changes
                // put changes into UI objects

                Save();
                Populate_tblProducts();
                // The appended kits and lines were only in objDS until the Save above; refiltering
                // rebuilds the kit combo so the imported kits can be chosen.
                FilterRecords_KitTypes();

                m_strMsg = "Kits successfully Imported !";

                if (bKitExists)
                {
                    m_strMsg += "\n" + "Some Import Kits had Kit Skus that already exist.";
                    m_strMsg += "\n" + "These Kits were not Imported.";
                }

                // This part of the message appears only when at least one database product was
                // inserted.
                if (iAddCnt > 0)
                {
                    m_strMsg += "\n" + "\n" + iAddCnt + " non-Stock Kit Products have been added to";
                    m_strMsg += "\nQG and should be replaced with Stocked Products.";
                    m_strMsg += "\n(non-Stock Products are marked in Red text)";
                }
                MessageBox.Show(m_strMsg, "Import",
                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


            }
            catch (Exception e)
            {
                m_strMsg = e.Message + "\n" + "Error on process #" + iPROC;
                objMisc.displayMessage(m_strMsg, "fKitEditor:KR I", true, true);
            }
            finally
            {

                // The finally block always disposes the import set and replaces the status text,
                // even when the dialog was cancelled or the import failed.
                dsImport.Dispose();
                tsLabel2.Text = "Products in Red text are non-Stock items and should be replaced";
                statusStrip1.Refresh();
                Cursor.Current = Cursors.Default;
            }

        }
        #endregion

        #region Procedures for the Kit Parts tab control

        /// <summary>
        /// Adds a part to the group selected in cboPartGroups after prompting for a unique Part ID
        /// and a name. The row stays in objDS, and m_KitPartRecordsModifiedYN is raised.
        /// </summary>
        private void KitPartRecord_New()
        {
            bool bYN = false;
            int iID = 0;                 // the UID value for the recordset
            int iGroupID = 0;            // associated GroupID

            string sTable = "tblKitParts";
            string sName = "";           // the record name
            string sID = "";             // the id for this groupname

            try
            {
                // "ALL" is the first combo entry added by KitPartGroupRecord_New rather than a
                // stored group, so it has no UID to assign.
                if (cboPartGroups.Text == "ALL")
                {
                    m_strMsg = "Cannot add a Part to Group 'ALL'." + "\n";
                    m_strMsg += "Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "New record",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                // The Part ID is stored as PartSku and must be unique across tblKitParts.
                sID = objMisc.displayStrDialogbox("Enter Part ID", false);

                if (String.IsNullOrEmpty(sID)) return;

                DataRow[] Rows;
                DataRow row;

                string sGroup = objMisc.format_string(sID, 1);
                m_strExpr = "PartSku = '" + sGroup + "'";
                Rows = objDS.Tables[sTable].Select(m_strExpr);

                if (Rows.Length > 0)
                {
                    m_strMsg = "ID already exists." + "\n";
                    m_strMsg += "Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "New record",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                sName = objMisc.displayStrDialogbox("Enter Part Name", false);
                // check for known parameters

                if (String.IsNullOrEmpty(sName)) return;

                // Need the GroupID from tblKitPartGroups

                m_strExpr = "Name = '" + cboPartGroups.Text + "'";
                // The group's UID is read by its displayed name. With no match iGroupID stays 0;
                // with several matches the last one wins.
                Rows = objDS.Tables["tblKitPartGroups"].Select(m_strExpr);
                foreach (DataRow row2 in Rows)
                {
                    iGroupID = (int)row2[0];
                }

                // Find max ID value and += 1

                m_strExpr = "UID > 0";
                m_strSort = "UID DESC";
                Rows = objDS.Tables[sTable].Select(m_strExpr, m_strSort);

                // The largest-plus-one rule applies again: part UIDs 1, 2 and 6 give the new part
                // UID 7.
                if (Rows.Length > 0) iID = (int)Rows[0][0]; //max value of ID
                iID += 1;

                // Create a new record and append

                row = objDS.Tables[sTable].NewRow();
                // Column order must match tblKitParts, and Pull starts as false.
                row[0] = iID;                       // UID
                row[1] = iGroupID;                  // PartGroupID
                row[2] = sID;                       // PartSku
                row[3] = sName;                     // Name
                row[4] = bYN;                       // Pull
                objDS.Tables[sTable].Rows.Add(row);  // add to data set

                UpdateGrid_KitParts();
                m_KitPartRecordsModifiedYN = true;
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "fKitEditor:CPR N", true, true);
            }
        }
        /// <summary>
        /// Deletes the parts selected in c1GridParts from objDS and the database. It skips reserved
        /// parts and parts still referenced by kit lines.
        /// </summary>
        private void KitPartRecord_Delete()
        {
            DataRow[] Rows;
            ArrayList cList = new ArrayList();

            try
            {
                // Each selected index is used as a row position in tblGrid_KitParts.
                if (c1GridParts.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected." + "\n";
                    m_strMsg += "Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "Delete",
                       MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                // This procedure removes 
                // record from the tblKitParts

                Cursor.Current = Cursors.WaitCursor;

                clsDB_SQL objSQL = new clsDB_SQL();

                int iID;
                int iPFID; // protectect field id value
                string rName; // row name

                // IDs are collected first and rows deleted afterwards. Deleting with AcceptChanges
                // inside this loop would shift row positions, so later selected indices would
                // point at the wrong rows.
                foreach (int i in c1GridParts.SelectedRows)
                {
                    iID = Convert.ToInt32(objDS.Tables["tblGrid_KitParts"].Rows[i][0].ToString());
                    iPFID = Convert.ToInt32(objDS.Tables["tblGrid_KitParts"].Rows[i][1].ToString());
                    rName = objDS.Tables["tblGrid_KitParts"].Rows[i][2].ToString();

                    // Rows whose column-1 value is 9 or 30 are refused with a message and left out
                    // of cList; every other selected part goes on to the usage check.
                    switch (iPFID)
                    {
                        case 9:
                            m_strMsg = "Part# " + rName + " is a Reserved Part" + "\n";
                            m_strMsg += "and cannot be re-Named or Deleted.";
                            MessageBox.Show(m_strMsg, "Delete",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        case 30:
                            m_strMsg = "Part# " + rName + " is a Reserved Part" + "\n";
                            m_strMsg += "and cannot be re-Named or Deleted.";
                            MessageBox.Show(m_strMsg, "Delete",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        default:
                            cList.Add(iID);
                            break;
                    }
                }

                foreach (int i in cList)
                {

                    bool bYN = true;

                    // see if part is linked to kit 

                    m_strExpr = "KitYN = False AND CategoryKitID = " + i;
                    // A line with KitYN False refers to a part through CategoryKitID, so any such
                    // line keeps the part, and the message is shown once per blocked part.
                    Rows = objDS.Tables["tblKitProducts"].Select(m_strExpr);
                    if (Rows.Length > 0)
                    {
                        m_strMsg = "Parts used in Kits cannot be deleted." + "\n";
                        m_strMsg += "Delete Part from all Kits first.";
                        MessageBox.Show(m_strMsg, "Delete",
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        bYN = false;
                    }

                    if (bYN)
                    {
                        // The same UID filter is applied to the part table and to the grid table,
                        // so both lose the row together.
                        m_strExpr = "UID = " + i;      // primary key

                        // delete local records in tblKitParts

                        Rows = objDS.Tables["tblKitParts"].Select(m_strExpr);
                        foreach (DataRow row in Rows) row.Delete();
                        objDS.Tables["tblKitParts"].AcceptChanges();

                        // delete local records in tblGrid_KitParts

                        Rows = objDS.Tables["tblGrid_KitParts"].Select(m_strExpr);
                        foreach (DataRow row in Rows) row.Delete();
                        objDS.Tables["tblGrid_KitParts"].AcceptChanges();
                    }

                    // - - - - - - - - - - - - - - - - - - - - - - -
                    // delete tblKitParts

                    m_strSQL = "DELETE FROM tblKitParts ";
                    // The SQL delete runs only when the part passed the usage check.
                    m_strSQL += " WHERE tblKitParts.UID = " + i;

                    if (bYN) objSQL.ExecuteNonQuery(m_strSQL);

                } // done list

                // refresh UI object

                c1GridParts.Rebind(true);
                // The flag is raised even when every selected part was refused.
                m_KitPartRecordsModifiedYN = true;
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "fKitEditor:CPR D", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Prompts for a unique group name, appends it to tblKitPartGroups with the next UID, and
        /// rebuilds cboPartGroups.
        /// </summary>
        private void KitPartGroupRecord_New()
        {
            // ------------------------------------------------------
            // This procedure adds a named record to tblKitPartGroups 
            // and refreshes the Part Group list
            // ------------------------------------------------------

            int iID = 0;                 // the UID value for the record
            string sTable = "tblKitPartGroups";

            string sName = "";           // the record name

            try
            {
                sName = objMisc.displayStrDialogbox("Enter Group Name", false);
                // check for known parameters

                if (String.IsNullOrEmpty(sName)) return;

                DataRow[] Rows;
                DataRow row;

                // Formatting is used only for the duplicate check; the raw sName is what gets
                // stored.
                string sGroup = objMisc.format_string(sName, 1);
                m_strExpr = "Name = '" + sGroup + "'";
                Rows = objDS.Tables[sTable].Select(m_strExpr);

                if (Rows.Length > 0)
                {
                    m_strMsg = "Group Name already exists." + "\n";
                    m_strMsg += "Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "New record",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                // Find max ID value and += 1

                m_strExpr = "UID > 0";
                m_strSort = "UID DESC";
                Rows = objDS.Tables[sTable].Select(m_strExpr, m_strSort);

                if (Rows.Length > 0) iID = (int)Rows[0][0]; //max value of ID
                // With group UIDs up to 30, the new group gets 31.
                iID += 1;

                // Create a new record and append

                row = objDS.Tables[sTable].NewRow();
                row[0] = iID;                       // UID
                row[1] = sName;                     // Name
                objDS.Tables[sTable].Rows.Add(row);  // add to data set

                UpdateGrid_KitPartGroups();

                // The combo is rebuilt from scratch: "ALL" first, then every group with a UID
                // above 0 in name order.
                cboPartGroups.Items.Clear();
                cboPartGroups.Items.Add("ALL");

                m_strExpr = "UID > 0";
                m_strSort = "Name ASC";
                Rows = objDS.Tables[sTable].Select(m_strExpr, m_strSort);

                foreach (DataRow row2 in Rows)
                {
                    cboPartGroups.Items.Add(row2[1].ToString());
                }

                // "ALL" is always present, so the selection returns to it rather than to the new
                // group.
                if (cboPartGroups.Items.Count > 0) cboPartGroups.SelectedIndex = 0;

                m_KitPartRecordsModifiedYN = true;
            }
            catch (Exception e)
            {

                objMisc.displayMessage(e.Message, "fKitEditor:CPGR N", true, true);
            }
        }
        /// <summary>
        /// Deletes the selected part groups that are neither reserved nor assigned to any part, in
        /// objDS and in the database.
        /// </summary>
        private void KitPartGroupRecord_Delete()
        {
            DataRow[] Rows;
            ArrayList cList = new ArrayList();

            try
            {
                if (c1GridPartGroups.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected." + "\n";
                    m_strMsg += "Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "Delete",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                Cursor.Current = Cursors.WaitCursor;

                clsDB_SQL objSQL = new clsDB_SQL();

                int iID;
                string rName; // row name

                foreach (int i in c1GridPartGroups.SelectedRows)
                {
                    // Both values read column 0, so the reserved-group message shows the group's
                    // UID.
                    iID = Convert.ToInt32(objDS.Tables["tblGrid_KitPartGroups"].Rows[i][0].ToString());
                    rName = objDS.Tables["tblGrid_KitPartGroups"].Rows[i][0].ToString();

                    // check for reserved records...

                    switch (iID)
                    {
                        // UIDs 7, 9 and 30 are refused as reserved and never reach cList.
                        case 7:
                            m_strMsg = "Group " + rName + " is a" + "\n";
                            m_strMsg += "Reserved and cannot be Deleted.";
                            MessageBox.Show(m_strMsg, "Delete",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            break;
                        case 9:
                            m_strMsg = "Group " + rName + " is a" + "\n";
                            m_strMsg += "Reserved and cannot be Deleted.";
                            MessageBox.Show(m_strMsg, "Delete",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            break;
                        case 30:
                            m_strMsg = "Group " + rName + " is a" + "\n";
                            m_strMsg += "Reserved and cannot be Deleted.";
                            MessageBox.Show(m_strMsg, "Delete",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                        default:
                            cList.Add(iID);
                            break;
                    }
                }

                foreach (int i in cList)
                {
                    bool bDelYN = true;

                    // see if assigned to cat parts 

                    m_strExpr = "PartGroupID = " + i;
                    // A group still named in any part's PartGroupID is kept; its parts must be
                    // removed from the group first.
                    Rows = objDS.Tables["tblKitParts"].Select(m_strExpr);
                    if (Rows.Length > 0)
                    {
                        m_strMsg = "Groups assigned to Parts cannot be Deleted." + "\n";
                        m_strMsg += "Delete Parts from Group to Delete Group";
                        MessageBox.Show(m_strMsg, "Delete",
                           MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        bDelYN = false;
                    }

                    if (bDelYN)
                    {

                        m_strExpr = "UID = " + i;      // primary key

                        // delete local records in tblKitPartGroups

                        Rows = objDS.Tables["tblKitPartGroups"].Select(m_strExpr);
                        foreach (DataRow row in Rows) row.Delete();
                        objDS.Tables["tblKitPartGroups"].AcceptChanges();

                        // delete local records in tblGrid_KitPartGroups

                        Rows = objDS.Tables["tblGrid_KitPartGroups"].Select(m_strExpr);
                        foreach (DataRow row in Rows) row.Delete();
                        objDS.Tables["tblGrid_KitPartGroups"].AcceptChanges();

                        // Unlike part deletion, the flag is raised only when a group is actually
                        // removed.
                        m_KitPartRecordsModifiedYN = true;
                    }

                    // - - - - - - - - - - - - - - - - - - - - - - -
                    // delete tblKitPartGroups

                    m_strSQL = "DELETE FROM tblKitPartGroups ";
                    m_strSQL += " WHERE tblKitPartGroups.UID = " + i;

                    if (bDelYN) objSQL.ExecuteNonQuery(m_strSQL);

                    // - - - - - - - - - - - - - - - - - - - - - - -

                } // done list

                // Rebinding refreshes the grid after the local rows are gone.
                c1GridPartGroups.Rebind(true);

            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "fKitEditor:CPGR D", true, true);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion
        /// <summary>
        /// Opens the paint-stain coverage editor for the one product line selected in
        /// c1GridProducts. This happens only when that line has a kit sku, a positive UID and the
        /// sku PAINT-STAIN.
        /// </summary>
        private void OpenForm_Coverages()
        {
            // Open form to enter info concerning the entered coverage area
            // This is for Paint-Stain types not the Categories 
            int iID = 0;                     // the tblKit... PK value for record
            string sSku = "";                // SKU
            string sKitSku = "";             // KitSKU

            try
            {
                if (c1GridProducts.SelectedRows.Count == 0)
                {
                    m_strMsg = "No records selected." + "\n";
                    m_strMsg += "Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "Open Editor",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                // Exactly one selected row is required, because the editor is opened for a single
                // kit.
                if (c1GridProducts.SelectedRows.Count > 1)
                {
                    m_strMsg = "Select 1 record only." + "\n";
                    m_strMsg += "Operation Cancelled !";
                    MessageBox.Show(m_strMsg, "Open Editor",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    return;
                }

                // there should only be 1 row selected

                foreach (int i in c1GridProducts.SelectedRows)
                {
                    // Column 0 is the line's UID, column 1 its sku and column 2 the kit sku.
                    iID = Convert.ToInt32(objDS.Tables["tblGrid_KitProducts"].Rows[i][0].ToString());
                    sSku = objDS.Tables["tblGrid_KitProducts"].Rows[i][1].ToString();
                    sKitSku = objDS.Tables["tblGrid_KitProducts"].Rows[i][2].ToString();
                }

                if (!(String.IsNullOrEmpty(sKitSku)))
                {
                    if (iID > 0)
                    {
                        // ToUpper makes the comparison ignore case; any other sku returns without
                        // a message.
                        if (sSku.ToUpper() == "PAINT-STAIN")
                        {
                            // Use iID Value to get 
                            // KitID from tblKitProducts

                            int iKitID = GetKitID_FromKitProducts(iID);

                            // now open the editor frm

                            frmEditor_KitPaintStainCoverage objform =
                                new frmEditor_KitPaintStainCoverage(iKitID, sKitSku);

                            // ShowDialog blocks until the editor closes. The form is disposed
                            // right after, because a form shown modally is not disposed when it
                            // closes.
                            objform.ShowDialog();
                            objform.Dispose();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, "fKitEditor:OF C", true, true);
            }
        }

    }
	
}
