/*
 * Saves and reloads the lookup lists held in dsData (construction phases, manufacturers,
 * categories, usage, finishes, styles) and pushes pending sku mappings to the database. The save
 * methods write one table to an XML file under m_strPath_Data's Data folder: a root element, a
 * version, a date, then one element per row with flags as 1 or 0. The update_tbl methods read such
 * a file against an xsd, warn on a version other than 1.0, replace the in-memory rows and then
 * rewrite the database table. The update_dBaseTable methods delete every database row and insert
 * each in-memory row again. All of them reuse the class fields strSQL, strExpr, strSort, foundRows
 * and msg, overwriting whatever an earlier call left there.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Data.SqlServerCe;
using System.IO;

namespace Zenvono.QG
{
    public partial class clsData
	{
        //**********************************************************************************
        public void saveCPhases()
        {
            // Declared outside the try so the finally block can flush and close it after a
            // failure; it stays null only if the file was never opened.
            XmlTextWriter textWriter = null;

            try
            {
                // The wait cursor is set back to the default in finally, on success and on error
                // alike.
                Cursor.Current = Cursors.WaitCursor;

                clsCultural classCultural = new clsCultural();

                // create XML file
                textWriter = new XmlTextWriter(m_strPath_Data + "Data\\QGcphases.xml", null);

                // The writer opened just above creates the file or overwrites it, so every save
                // writes the whole table again rather than adding to it.
                textWriter.Formatting = Formatting.Indented;
                textWriter.WriteStartDocument();

                // The root element stays open until the WriteEndElement after the loop, so each
                // tblCPhase element nests inside it; update_tblCPhases reads Version from a table
                // of this same name, QGcphase.
                textWriter.WriteStartElement("QGcphase", "http://www.zenvono.example/QGcphase.xsd");
                // Written through classCultural; update_tblCPhases reads this value back as a
                // double and warns unless it equals 1.0.
                textWriter.WriteElementString("Version", classCultural.Convert_DoubleToString(1.0));
                textWriter.WriteElementString("ModificationDate", DateTime.Today.ToLongDateString());

                // Rows go out in the table's current order, not sorted; update_tblCPhases sorts
                // them on OrderID when it reads them back.
                foreach (DataRow row in this.dsData.Tables["tblCPhase"].Rows)
                {
                    textWriter.WriteStartElement("tblCPhase");
                    // Columns are taken by position: 0 ID, 1 Name, 2 OrderID, then three flags in
                    // 3 to 5, so moving a column in the table changes what each element holds.
                    textWriter.WriteElementString("ID", row[0].ToString());
                    textWriter.WriteElementString("Name", row[1].ToString());
                    textWriter.WriteElementString("OrderID", row[2].ToString());

                    // Convert.ToBoolean accepts only the text True or False here; a null cell
                    // gives an empty string, which throws, and control jumps to catch with the
                    // file only partly written. Flags are stored as 1 or 0, e.g. True gives "1".
                    bool ynImport = Convert.ToBoolean(row[3].ToString());
                    if (ynImport)
                        textWriter.WriteElementString("ImportYN", "1");
                    else
                        textWriter.WriteElementString("ImportYN", "0");

                    bool ynLocked = Convert.ToBoolean(row[4].ToString());
                    if (ynLocked)
                        textWriter.WriteElementString("LockYN", "1");
                    else
                        textWriter.WriteElementString("LockYN", "0");

                    bool ynDelete = Convert.ToBoolean(row[5].ToString());
                    if (ynDelete)
                        textWriter.WriteElementString("AllowDeleteYN", "1");
                    else
                        textWriter.WriteElementString("AllowDeleteYN", "0");

                    // Closes this row's element before the next row starts.
                    textWriter.WriteEndElement();
                }
                // Closes the root element opened before the loop.
                textWriter.WriteEndElement();

                // The message names the full path that was written.
                msg = "File Saved to " + m_strPath_Data + "Data\\QGcphases.xml";
                classMisc.displayMessage(msg, "Data:Save CPhases", false, true);
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Data:Save CPhases", true, true);
            }
            finally
            {
                // Runs after success and failure alike; Flush pushes out any buffered output
                // before Close releases the file.
                if (textWriter != null)
                {
                    // Write data to disk and close the textWrite object
                    textWriter.Flush();
                    textWriter.Close();
                }

                Cursor.Current = Cursors.Default;
            }
        }	
        //**********************************************************************************
        public void saveMfgs()
        {
            // Same steps as saveCPhases for tblMfg, written to Data\QGmfgs.xml, with a seventh
            // column SkuPrefix in each row.
            XmlTextWriter textWriter = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;

                clsCultural classCultural = new clsCultural();

                // create XML file
                textWriter = new XmlTextWriter(m_strPath_Data + "Data\\QGmfgs.xml", null);

                textWriter.Formatting = Formatting.Indented;
                textWriter.WriteStartDocument();

                // update_tblMfgs reads Version from a table named QGmfg, which is this root
                // element's name.
                textWriter.WriteStartElement("QGmfg", "http://www.zenvono.example/QGmfg.xsd");
                textWriter.WriteElementString("Version", classCultural.Convert_DoubleToString(1.0));
                textWriter.WriteElementString("ModificationDate", DateTime.Today.ToLongDateString());

                foreach (DataRow row in this.dsData.Tables["tblMfg"].Rows)
                {
                    textWriter.WriteStartElement("tblMfg");
                    textWriter.WriteElementString("ID", row[0].ToString());
                    textWriter.WriteElementString("Name", row[1].ToString());
                    textWriter.WriteElementString("OrderID", row[2].ToString());

                    // Columns 3 to 5 follow the same rule as in saveCPhases: True or False text
                    // becomes 1 or 0, and an empty cell throws.
                    bool ynImport = Convert.ToBoolean(row[3].ToString());
                    if (ynImport)
                        textWriter.WriteElementString("ImportYN", "1");
                    else
                        textWriter.WriteElementString("ImportYN", "0");

                    bool ynLocked = Convert.ToBoolean(row[4].ToString());
                    if (ynLocked)
                        textWriter.WriteElementString("LockYN", "1");
                    else
                        textWriter.WriteElementString("LockYN", "0");

                    bool ynDelete = Convert.ToBoolean(row[5].ToString());
                    if (ynDelete)
                        textWriter.WriteElementString("AllowDeleteYN", "1");
                    else
                        textWriter.WriteElementString("AllowDeleteYN", "0");

                    // Written as plain text; the writer escapes characters such as & and <, so any
                    // prefix text is kept.
                    textWriter.WriteElementString("SkuPrefix", row[6].ToString());

                    textWriter.WriteEndElement();
                }
                textWriter.WriteEndElement();

                msg = "File Saved to " + m_strPath_Data + "Data\\QGmfgs.xml";
                classMisc.displayMessage(msg, "Data:Save Mfgs", false, true);
            }
            catch (Exception ex)
            {
                classMisc.displayMessage(ex.Message, "Data:Save Mfgs", true, true);
            }
            finally
            {
                // Flushes and closes the file whether or not an exception occurred.
                if (textWriter != null)
                {
                    // Write data to disk and close the textWrite object
                    textWriter.Flush();
                    textWriter.Close();
                }

                Cursor.Current = Cursors.Default;
            }
        }	
        //**********************************************************************************
        public void update_tblCategories(string strFileName)
		{
			// Counts rows sent to the database, for the log line below.
			int intCount = 0;
			double doubleVersion = 0;
			// Holds the file's contents apart from dsData so that only filtered, sorted rows are
			// copied across; disposed in finally.
			DataSet tempDataSet = new DataSet();

			try
			{
				// With no tblCategories in dsData the method returns before reading anything.
				// Otherwise the in-memory rows are cleared before the file is read, so a file that
				// fails to load leaves the in-memory table empty, while the database step is
				// skipped by the jump to catch.
				if (this.dsData.Tables["tblCategories"] == null)
					return;

				// clear any residual rows in DataTable
				this.dsData.Tables["tblCategories"].Rows.Clear();
				// read the schema into a dataset
				tempDataSet.ReadXmlSchema(m_strPath_Data + "Schemas\\QGcategory.xsd");
				// this will read the XML data into a DataSet
				tempDataSet.ReadXml(strFileName, XmlReadMode.IgnoreSchema);
				// this will add any relationship for both DataTables
				XmlDataDocument xmlDoc = new XmlDataDocument(tempDataSet);


				// check that version of xml file is correct
				foreach(DataRow drT in tempDataSet.Tables["QGcategory"].Rows)
					doubleVersion = (double)drT["Version"];

				// doubleVersion holds the Version of the last QGcategory row, or stays 0 when
				// there is none, which also triggers the warning. The (double) cast needs the xsd
				// to type Version as a double. The warning does not stop the import.
				if (doubleVersion != 1.0)
				{
					msg = "Program is currently using Schema version " + doubleVersion.ToString() + "\n";
					msg = msg + "XML file is set to version " + 1.0.ToString() + "\n";
					msg += "File maybe out of Date !";
					classMisc.displayMessage(msg, "Data:Update Categories", true, true);
				}

				// Keeps rows whose ID is not an empty string and sorts them by OrderID, e.g. rows
				// with OrderID 3, 1, 2 are imported in the order 1, 2, 3.
				strExpr = "ID <> ''";
				strSort = "OrderID Asc";
				foundRows = tempDataSet.Tables["tblCategories"].Select(strExpr, strSort);

				foreach (DataRow drValue in foundRows)
                {
                    // Copies each selected row, with its values, into dsData's table.
                    this.dsData.Tables["tblCategories"].ImportRow(drValue);
                }

                // update Access database tblCategories
                clsDbase classGDb = new clsDbase();
                // Inserts run only when clearing the database table succeeded; otherwise the
                // in-memory table already holds the new rows while the database keeps its old
                // ones.
                if (classGDb.runQueryAccess_clearDbaseTable("tblCategories"))
                {
                    foreach (DataRow drValue in this.dsData.Tables["tblCategories"].Rows)
                    {
                        // Key and description pass through format_string mode 1 before they are
                        // placed inside quotes, as every text value in this file's statements
                        // does.
                        string strCategoryKey = drValue[0].ToString();
                        string strCategoryDescription = drValue[1].ToString();

                        strCategoryKey = classMisc.format_string(strCategoryKey, 1);
                        strCategoryDescription = classMisc.format_string(strCategoryDescription, 1);

                        // VALUES has no column list, so the six values must follow the database
                        // table's column order: key, description, a number and three flags.
                        strSQL = "INSERT INTO tblCategories ";
                        strSQL = strSQL + "VALUES (";
                        strSQL = strSQL + "'" + strCategoryKey + "', ";		// String
                        strSQL = strSQL + "'" + strCategoryDescription + "', ";		// String
                        // Columns 2 to 5 go in through their ToString text without quotes, so a
                        // boolean cell appears as True or False, not as the 1 or 0 that
                        // update_dBaseTable_tblCategories writes.
                        strSQL = strSQL + drValue[2] + ", ";		// Double as is
                        strSQL = strSQL + drValue[3] + ", ";		// Boolean as is
                        strSQL = strSQL + drValue[4] + ", ";		// Boolean as is
                        strSQL = strSQL + drValue[5];		// Boolean as is
                        strSQL = strSQL + ")";

                        // One statement per in-memory row.
                        classGDb.runQueryAccess_updateDbaseTableRecord(strSQL);

                        intCount++;
                    }

                    clsLog classLog = new clsLog();

                    // Logs the number of rows in the file next to the number written to the
                    // database.
                    msg = this.dsData.Tables["tblCategories"].Rows.Count.ToString() + " records in Update file. ";
                    msg = msg + intCount.ToString() + " records written to database Table. ";
                    classLog.writeMessageToFile(msg, "Data:Update Categories", false);
                }

				// Shown whether or not the database step ran.
				msg = "Records successfully updated !";
				classMisc.displayMessage(msg, "Data:Update Categories", false, true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:Update Categories", true, true);
			}
			finally
			{
				// Releases the temporary DataSet on every path, including the early return.
				tempDataSet.Dispose();
			}
		}
		//**********************************************************************************
		public void update_tblCPhases(string strFileName)
		{
			// Same steps as update_tblCategories, for tblCPhase, read against QGcphase.xsd with
			// its version in the QGcphase table.
			int intCount = 0;
			double doubleVersion = 0;
			DataSet tempDataSet = new DataSet();

			try
			{
				// Returns before anything is read when dsData has no tblCPhase; otherwise the
				// in-memory rows are cleared before the file is loaded.
				if( this.dsData.Tables["tblCPhase"] == null )
					return;

				// clear any residual rows in DataTable
				this.dsData.Tables["tblCPhase"].Rows.Clear();
				// read the schema into a dataset
				tempDataSet.ReadXmlSchema(m_strPath_Data + "Schemas\\QGcphase.xsd");
				// this will read the XML data into a DataSet
				tempDataSet.ReadXml(strFileName, XmlReadMode.IgnoreSchema);
				// this will add any relationship for both DataTables
				XmlDataDocument xmlDoc = new XmlDataDocument(tempDataSet);

				// check that version of xml file is correct
				foreach(DataRow drT in tempDataSet.Tables["QGcphase"].Rows)
					doubleVersion = (double)drT["Version"];

				// Holds the last QGcphase row's Version, or 0 when there is none; a mismatch warns
				// but the import goes on.
				if( doubleVersion != 1.0 )
				{
					msg = "Program is currently using Schema version " + doubleVersion.ToString() + "\n";
					msg = msg + "XML file is set to version " + 1.0.ToString() + "\n";
					msg += "File maybe out of Date !";
					classMisc.displayMessage(msg, "Data:Update CPhases", true, true);
				}

				// Only rows with a non-empty ID are imported, in ascending OrderID order.
				strExpr = "ID <> ''";
				strSort = "OrderID Asc";
				foundRows = tempDataSet.Tables["tblCPhase"].Select(strExpr, strSort);

				foreach( DataRow drValue in foundRows )
                {
                    this.dsData.Tables["tblCPhase"].ImportRow(drValue);                                
                }

                // update Access database tblCPhase
                clsDbase classGDb = new clsDbase();
                // Inserts run only when the database table was cleared.
                if (classGDb.runQueryAccess_clearDbaseTable("tblCPhase"))
                {
                    foreach (DataRow drValue in this.dsData.Tables["tblCPhase"].Rows)
                    {
                        string strCPhaseKey = drValue[0].ToString();
                        string strCPhaseDescription = drValue[1].ToString();

                        strCPhaseKey = classMisc.format_string(strCPhaseKey, 1);
                        strCPhaseDescription = classMisc.format_string(strCPhaseDescription, 1);

                        strSQL = "INSERT INTO tblCPhase ";
                        strSQL = strSQL + "VALUES (";
                        strSQL = strSQL + "'" + strCPhaseKey + "', ";		// String
                        strSQL = strSQL + "'" + strCPhaseDescription + "', ";		// String
                        // Columns 2 to 5 are appended as their ToString text without quotes, so
                        // flags appear as True or False.
                        strSQL = strSQL + drValue[2] + ", ";		// Double as is
                        strSQL = strSQL + drValue[3] + ", ";		// Boolean as is
                        strSQL = strSQL + drValue[4] + ", ";		// Boolean as is
                        strSQL = strSQL + drValue[5];			    // Boolean as is
                        strSQL = strSQL + ")";

                        classGDb.runQueryAccess_updateDbaseTableRecord(strSQL);

                        intCount++;
                    }

                    clsLog classLog = new clsLog();

                    // Logs rows in the file against rows written.
                    msg = this.dsData.Tables["tblCPhase"].Rows.Count.ToString() + " records in Update file. ";
                    msg = msg + intCount.ToString() + " records written to database Table. ";
                    classLog.writeMessageToFile(msg, "Data:Update CPhases", false);
                }

				msg = "Records successfully updated !";
				classMisc.displayMessage(msg, "Data:Update CPhases", false, true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:Update CPhases", true, true);
			}
			finally
			{
				// Disposed on every path, including the early return.
				tempDataSet.Dispose();
			}
		}
		//**********************************************************************************
		public void update_dBaseTable_tblCategories()
		{
			int intCount = 0;

			try
			{
				// Rewrites the database tblCategories from the in-memory table through clsDB_SQL:
				// every database row is deleted first, then each in-memory row is inserted, so the
				// database ends up as a copy of memory. If a statement throws partway, the earlier
				// rows are in place and the rest are missing.
				Cursor.Current = Cursors.WaitCursor;

                // first clear database tblCategories of all rows
                clsDB_SQL classDB_SQL = new clsDB_SQL();
                strSQL =  "DELETE FROM tblCategories";
                classDB_SQL.ExecuteNonQuery(strSQL);

				foreach (DataRow drValue in this.dsData.Tables["tblCategories"].Rows)
                {
                    String strCategoryKey = drValue[0].ToString();
                    String strCategoryDescription = drValue[1].ToString();

                    // Columns 3 to 5 must hold True or False text; each is written as 1 or 0
                    // below.
                    bool linkedByEnvisioneer = Convert.ToBoolean(drValue[3].ToString());
                    bool linkedBy20_20KItchen = Convert.ToBoolean(drValue[4].ToString());
                    bool linkedByMsp = Convert.ToBoolean(drValue[5].ToString());

                    strCategoryKey = classMisc.format_string(strCategoryKey, 1);
					strCategoryDescription = classMisc.format_string(strCategoryDescription, 1);
	
					// No column list, so the seven values must follow the database column order:
					// key, description, number, three flags, number.
					strSQL = "INSERT INTO tblCategories ";
					strSQL = strSQL + "VALUES (";
					strSQL = strSQL + "'" + strCategoryKey + "', ";		// String
					strSQL = strSQL + "'" + strCategoryDescription + "', ";	// String
					// Columns 2 and 6 go in unquoted through ToString, so they must hold numbers
					// for the statement to run.
					strSQL = strSQL + drValue[2] + ", ";					// Numeric
					if (linkedByEnvisioneer)
                        strSQL = strSQL + "1, ";						// Boolean
                    else
                        strSQL = strSQL + "0, ";						// Boolean
                    if (linkedBy20_20KItchen)
                        strSQL = strSQL + "1, ";						// Boolean
                    else
                        strSQL = strSQL + "0, ";						// Boolean
                    if (linkedByMsp)
                        strSQL = strSQL + "1, ";						// Boolean
                    else
                        strSQL = strSQL + "0, ";						// Boolean
					strSQL = strSQL + drValue[6];			// Numeric
					strSQL = strSQL + ")";

					classDB_SQL.ExecuteNonQuery(strSQL);
					intCount++;
				}

				// Reached only after every row was inserted; any throw goes to catch instead.
				msg = "Categories successfully updated !";
				classMisc.displayMessage(msg, "Save", false, true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:UDBT Cat", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		//**********************************************************************************
		public void update_dBaseTable_tblCPhases()
		{
			int intCount = 0;

			try
			{
				// Deletes every tblCPhase row in the database, then inserts each in-memory row, so
				// the database copies memory.
				Cursor.Current = Cursors.WaitCursor;

                // first clear database tblCPhase of all rows
                clsDB_SQL classDB_SQL = new clsDB_SQL();
                strSQL =  "DELETE FROM tblCPhase";
                classDB_SQL.ExecuteNonQuery(strSQL);

				foreach (DataRow drValue in this.dsData.Tables["tblCPhase"].Rows)
                {
                    String strCPhaseKey = drValue[0].ToString();
                    String strCPhaseDescription = drValue[1].ToString();
                    // Columns 3 to 5 are parsed as booleans and written as 1 or 0, e.g. False
                    // gives 0.
                    bool ynImportData = Convert.ToBoolean(drValue[3].ToString());
                    bool ynLocked = Convert.ToBoolean(drValue[4].ToString());
                    bool ynAllowDelete = Convert.ToBoolean(drValue[5].ToString());

                    strCPhaseKey = classMisc.format_string(strCPhaseKey, 1);
					strCPhaseDescription = classMisc.format_string(strCPhaseDescription, 1);
	
					// Values in database column order: key, description, number, then three flags.
					strSQL = "INSERT INTO tblCPhase ";
					strSQL = strSQL + "VALUES (";
					strSQL = strSQL + "'" + strCPhaseKey + "', ";		// String
					strSQL = strSQL + "'" + strCPhaseDescription + "', ";	// String
					strSQL = strSQL + drValue[2] + ", ";					// Numeric
					if (ynImportData)
						strSQL = strSQL + "1, ";						// Boolean
					else
						strSQL = strSQL + "0, ";						// Boolean
					if (ynLocked)
						strSQL = strSQL + "1, ";						// Boolean
					else
						strSQL = strSQL + "0, ";						// Boolean
					// The last flag ends the list, so it carries no trailing comma.
					if (ynAllowDelete)
						strSQL = strSQL + "1";							// Boolean
					else
						strSQL = strSQL + "0";							// Boolean
					strSQL = strSQL + ")";

					classDB_SQL.ExecuteNonQuery(strSQL);
					intCount++;
				}

				msg = "CPhases successfully updated !";
				classMisc.displayMessage(msg, "Save", false, true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:UDBT CP", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		//**********************************************************************************
		public void update_dBaseTable_tblMfgs()
		{
			int intCount = 0;

			try
			{
				// Deletes every tblMfg row in the database, then inserts each in-memory row with
				// its sku prefix as the last value.
				Cursor.Current = Cursors.WaitCursor;

                // first clear database MFG of all rows
                clsDB_SQL classDB_SQL = new clsDB_SQL();
                strSQL =  "DELETE FROM tblMfg";
                classDB_SQL.ExecuteNonQuery(strSQL);

				foreach (DataRow drValue in this.dsData.Tables["tblMfg"].Rows)
                {
                    String strMfgKey = drValue[0].ToString();
                    String strMfgDescription = drValue[1].ToString();
                    bool ynImportData = Convert.ToBoolean(drValue[3].ToString());
                    bool ynLocked = Convert.ToBoolean(drValue[4].ToString());
                    bool ynAllowDelete = Convert.ToBoolean(drValue[5].ToString());
                    // The prefix passes through format_string like the key, since it is placed
                    // inside quotes.
                    String strSkuPrefix = drValue[6].ToString();
                    strMfgKey = classMisc.format_string(strMfgKey, 1);
					strMfgDescription = classMisc.format_string(strMfgDescription, 1);
					strSkuPrefix = classMisc.format_string(strSkuPrefix, 1);

					// Values in database column order: key, description, number, three flags and
					// the quoted sku prefix.
					strSQL = "INSERT INTO tblMfg ";
					strSQL = strSQL + "VALUES (";
					strSQL = strSQL + "'" + strMfgKey + "', ";		// String
					strSQL = strSQL + "'" + strMfgDescription + "', ";	// String
					strSQL = strSQL + drValue[2] + ", ";					// Double as is
					if (ynImportData)
						strSQL = strSQL + "1, ";						// Boolean
					else
						strSQL = strSQL + "0, ";						// Boolean
					if (ynLocked)
						strSQL = strSQL + "1, ";						// Boolean
					else
						strSQL = strSQL + "0, ";						// Boolean
					if (ynAllowDelete)
						strSQL = strSQL + "1, ";						// Boolean
					else
						strSQL = strSQL + "0, ";						// Boolean
					strSQL = strSQL + "'" + strSkuPrefix + "'";					// String
					strSQL = strSQL + ")";

					classDB_SQL.ExecuteNonQuery(strSQL);
					intCount++;
				}

				msg = "Mfgs successfully updated !";
				classMisc.displayMessage(msg, "Save", false, true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:UDBT Mfgs", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		//**********************************************************************************
		public void update_dBaseTable_tblUsage()
		{
			int intCount = 0;

			try
			{
				// Same layout as update_dBaseTable_tblCPhases: delete all tblUsage rows, then
				// insert key, description, a number and three flags per in-memory row.
				Cursor.Current = Cursors.WaitCursor;

                // first clear database tblUsage of all rows
                clsDB_SQL classDB_SQL = new clsDB_SQL();
                strSQL =  "DELETE FROM tblUsage";
                classDB_SQL.ExecuteNonQuery(strSQL);

                foreach (DataRow drValue in this.dsData.Tables["tblUsage"].Rows)
                {
                    String strUsageKey = drValue[0].ToString();
                    String strUsageDescription = drValue[1].ToString();
                    // Each flag column must hold True or False text; it is written as 1 or 0.
                    bool ynImportData = Convert.ToBoolean(drValue[3].ToString());
                    bool ynLocked = Convert.ToBoolean(drValue[4].ToString());
                    bool ynAllowDelete = Convert.ToBoolean(drValue[5].ToString());
                    strUsageKey = classMisc.format_string(strUsageKey, 1);
					strUsageDescription = classMisc.format_string(strUsageDescription, 1);
	
					strSQL = "INSERT INTO tblUsage ";
					strSQL = strSQL + "VALUES (";
					strSQL = strSQL + "'" + strUsageKey + "', ";		// String
					strSQL = strSQL + "'" + strUsageDescription + "', ";	// String
					strSQL = strSQL + drValue[2] + ", ";					// Double as is
					if (ynImportData)
						strSQL = strSQL + "1, ";						// Boolean
					else
						strSQL = strSQL + "0, ";						// Boolean
					if (ynLocked)
						strSQL = strSQL + "1, ";						// Boolean
					else
						strSQL = strSQL + "0, ";						// Boolean
					if (ynAllowDelete)
						strSQL = strSQL + "1";							// Boolean
					else
						strSQL = strSQL + "0";							// Boolean
					// The final flag carries no comma, so the statement closes directly after it.
					strSQL = strSQL + ")";

					classDB_SQL.ExecuteNonQuery(strSQL);
					intCount++;
				}

				msg = "Usage records successfully updated !";
				classMisc.displayMessage(msg, "Save", false, true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:UDBT Usage", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		//**********************************************************************************
		public void update_dBaseTable_tblFinishes()
		{
			int intCount = 0;

			try
            {
                // Deletes every tblFinishes row in the database and inserts each in-memory row
                // again.
                Cursor.Current = Cursors.WaitCursor;

                // first clear database tblFinishes of all rows
                clsDB_SQL classDB_SQL = new clsDB_SQL();
                strSQL =  "DELETE FROM tblFinishes";
                classDB_SQL.ExecuteNonQuery(strSQL);

                // Only columns 0 and 1 are written; any other column of the in-memory table is not
                // stored.
                foreach (DataRow drValue in this.dsData.Tables["tblFinishes"].Rows)
				{
					String strFinishKey = drValue[0].ToString();
					String strFinishDescription = drValue[1].ToString();
					strFinishKey = classMisc.format_string(strFinishKey, 1);
					strFinishDescription = classMisc.format_string(strFinishDescription, 1);
	
					strSQL = "INSERT INTO tblFinishes ";
					strSQL = strSQL + "VALUES (";
					strSQL = strSQL + "'" + strFinishKey + "', ";		// String
					strSQL = strSQL + "'" + strFinishDescription + "'";		// String
					strSQL = strSQL + ")";

					classDB_SQL.ExecuteNonQuery(strSQL);
					intCount++;
				}

				msg = "Finishes successfully updated !";
				classMisc.displayMessage(msg, "Save", false, true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:UDBT F", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		//**********************************************************************************
		public void update_dBaseTable_tblStyles()
		{
			int intCount = 0;

			try
			{
				// Deletes every tblStyles row in the database and inserts each in-memory row
				// again.
				Cursor.Current = Cursors.WaitCursor;

                // first clear database tblStyles of all rows
                clsDB_SQL classDB_SQL = new clsDB_SQL();
                strSQL =  "DELETE FROM tblStyles";
                classDB_SQL.ExecuteNonQuery(strSQL);

                // As with finishes, only key and description are written.
                foreach (DataRow drValue in this.dsData.Tables["tblStyles"].Rows)
				{
					String strStyleKey = drValue[0].ToString();
					String strStyleDescription = drValue[1].ToString();
					strStyleKey = classMisc.format_string(strStyleKey, 1);
					strStyleDescription = classMisc.format_string(strStyleDescription, 1);
	
					strSQL = "INSERT INTO tblStyles ";
					strSQL = strSQL + "VALUES (";
					strSQL = strSQL + "'" + strStyleKey + "', ";		// String
					strSQL = strSQL + "'" + strStyleDescription + "'";		// String
					strSQL = strSQL + ")";

					classDB_SQL.ExecuteNonQuery(strSQL);
					intCount++;
				}

				msg = "Styles successfully updated !";
				classMisc.displayMessage(msg, "Save", false, true);
			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:UDBT S", true, true);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		//**********************************************************************************
		public void update_tblMfgs(string strFileName)
		{
			// Same reading steps as update_tblCategories for tblMfg, but the database side goes
			// through clsDB_SQL: the DELETE runs without a success check and the inserts always
			// follow.
			int intCount = 0;
            double doubleVersion = 0;
            DataSet tempDataSet = new DataSet();

			try
            {
                // Returns early when dsData has no tblMfg; otherwise the in-memory rows are
                // cleared before the file is read.
                if (this.dsData.Tables["tblMfg"] == null)
                    return;

                // clear any residual rows in DataTable
                this.dsData.Tables["tblMfg"].Rows.Clear();
                // read the schema into a dataset
                tempDataSet.ReadXmlSchema(m_strPath_Data + "Schemas\\QGmfg.xsd");
                // this will read the XML data into a DataSet
                tempDataSet.ReadXml(strFileName, XmlReadMode.IgnoreSchema);
                // this will add any relationship for both DataTables
                XmlDataDocument xmlDoc = new XmlDataDocument(tempDataSet);

                // check that version of xml file is correct
                foreach (DataRow drT in tempDataSet.Tables["QGmfg"].Rows)
                    doubleVersion = (double)drT["Version"];

                // Holds the last QGmfg row's Version, or 0 when there is none; a mismatch only
                // warns.
                if (doubleVersion != 1.0)
                {
                    msg = "Program is currently using Schema version " + doubleVersion.ToString() + "\n";
                    msg = msg + "XML file is set to version " + 1.0.ToString() + "\n";
                    msg += "File maybe out of Date !";
                    classMisc.displayMessage(msg, "Data:Update Mfgs", true, true);
                }

                // Rows with an empty ID are skipped; the rest arrive in ascending OrderID order.
                strExpr = "ID <> ''";
                strSort = "OrderID Asc";
                foundRows = tempDataSet.Tables["tblMfg"].Select(strExpr, strSort);

                foreach (DataRow drValue in foundRows)
                {
                    this.dsData.Tables["tblMfg"].ImportRow(drValue);
                }

                // update database tblMfg
                clsDB_SQL classDB_SQL = new clsDB_SQL();
                // Every database row is removed before the inserts, so the database ends up as a
                // copy of the imported rows.
                strSQL = "DELETE FROM tblMfg";
                classDB_SQL.ExecuteNonQuery(strSQL);

				foreach (DataRow drValue in this.dsData.Tables["tblMfg"].Rows)
                {
                    String strMfgKey = drValue[0].ToString();
                    String strMfgDescription = drValue[1].ToString();
                    String strMfgSkuPrefix = drValue[6].ToString();

                    strMfgKey = classMisc.format_string(strMfgKey, 1);
					strMfgDescription = classMisc.format_string(strMfgDescription, 1);
					strMfgSkuPrefix = classMisc.format_string(strMfgSkuPrefix, 1);
	
					strSQL = "INSERT INTO tblMfg ";
					strSQL = strSQL + "VALUES (";
					strSQL = strSQL + "'" + strMfgKey + "', ";		    // String
					strSQL = strSQL + "'" + strMfgDescription + "', ";	// String
					strSQL = strSQL + drValue[2] + ", ";				// Double as is
					// Unlike update_tblCategories, the flags are turned into 1 or 0 in line, e.g.
					// "True" gives 1.
					strSQL = strSQL + (Convert.ToBoolean(drValue[3].ToString()) ? "1" : "0") + ", ";				// Boolean
					strSQL = strSQL + (Convert.ToBoolean(drValue[4].ToString()) ? "1" : "0") + ", ";				// Boolean
					strSQL = strSQL + (Convert.ToBoolean(drValue[5].ToString()) ? "1" : "0") + ", ";				// Boolean
					strSQL = strSQL + "'" + strMfgSkuPrefix + "'";		// String
					strSQL = strSQL + ")";

					classDB_SQL.ExecuteNonQuery(strSQL);
					intCount++;
				}
                clsLog classLog = new clsLog();
                
                // Logs rows in the file against rows written to the database.
                msg =   this.dsData.Tables["tblMfg"].Rows.Count.ToString() + " records in Update file. ";
                msg = msg + intCount.ToString() + " records written to database.";
                classLog.writeMessageToFile(msg, "Data:Update Mfgs", false);
                msg = "Records successfully updated !";
                classMisc.displayMessage(msg, "Data:Update Mfgs", false, true);

            }
			catch(Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:Update Mfgs", true, true);
			}
            finally
            {
                tempDataSet.Dispose();
            }
        }
		//**********************************************************************************
        public void updateMappedSkus(StatusBarPanel Panel1, string strDToolsPath)
		{
            // Set once any pending entry belongs to the design tools case; the mappedskus.txt step
            // after the database loop runs only then.
            bool ynProcessDTools = false;
			int intCount = 0;

			string strUserSku = null;
			String strSourceApp = null;
			string strMappedSku = null;
			String strMappedDescription = null;

			try
			{
				// With nothing pending the method returns at once; the finally block still clears
				// the status panel.
				if (dsData.Tables["tblUpdatedMappedSkusList"].Rows.Count == 0)
					return;

				clsDB_SQL classDB_SQL = new clsDB_SQL();
                
                // Each pending entry, in the order MapToUserSku added them (project, user sku,
                // quote sku, description), becomes one UPDATE; a repeated entry just runs the same
                // update again.
                foreach (DataRow drValue in dsData.Tables["tblUpdatedMappedSkusList"].Rows)
                {
                    strSourceApp = drValue[0].ToString();
                    strUserSku = drValue[1].ToString();
                    strMappedSku = drValue[2].ToString();
                    strMappedDescription = drValue[3].ToString();

                    strUserSku = classMisc.format_string(strUserSku, 1);
                    strMappedSku = classMisc.format_string(strMappedSku, 1);
                    // Skus go through format_string mode 1, while the description uses mode 3.
                    strMappedDescription = classMisc.format_string(strMappedDescription, 3);

                    // The cases match the project names in MapToUserSku. The design tools case
                    // updates tblProducts where Sku matches; every other case updates its own pair
                    // of columns in tblMSkus where UserSku matches.
                    switch (strSourceApp.ToUpper())
                    {
                        case "20-20 KITCHEN":
                            strSQL = "UPDATE tblMSkus SET ";
                            strSQL = strSQL + "Twenty20Sku = '" + strMappedSku + "', ";
                            strSQL = strSQL + "Twenty20Description = '" + strMappedDescription + "' ";
                            strSQL = strSQL + "WHERE UserSku = '" + strUserSku + "'";
                            break;
                        case "ENVISIONEER":
                            strSQL = "UPDATE tblMSkus SET ";
                            strSQL = strSQL + "CadSoftSku = '" + strMappedSku + "', ";
                            strSQL = strSQL + "CadSoftDescription = '" + strMappedDescription + "' ";
                            strSQL = strSQL + "WHERE UserSku = '" + strUserSku + "'";
                            break;
                        case "ZENVONO DESIGNTOOLS":
                            strSQL = "UPDATE tblProducts SET ";
                            strSQL = strSQL + "LPakSku = '" + strMappedSku + "', ";
                            strSQL = strSQL + "LPakSkuDescription = '" + strMappedDescription + "' ";
                            strSQL = strSQL + "WHERE Sku = '" + strUserSku + "'";
                            ynProcessDTools = true;
                            break;
                        case "ZENVONOTAKEOFF":
                            strSQL = "UPDATE tblMSkus SET ";
                            strSQL = strSQL + "OseSku = '" + strMappedSku + "', ";
                            strSQL = strSQL + "OseDescription = '" + strMappedDescription + "' ";
                            strSQL = strSQL + "WHERE UserSku = '" + strUserSku + "'";
                            break;
                        case "MSP":
                            strSQL = "UPDATE tblMSkus SET ";
                            strSQL = strSQL + "MspSku = '" + strMappedSku + "', ";
                            strSQL = strSQL + "MspDescription = '" + strMappedDescription + "' ";
                            strSQL = strSQL + "WHERE UserSku = '" + strUserSku + "'";
                            break;
                        case "PROFESSIONAL ESTIMATING":
                            strSQL = "UPDATE tblMSkus SET ";
                            strSQL = strSQL + "PeSku = '" + strMappedSku + "', ";
                            strSQL = strSQL + "PeDescription = '" + strMappedDescription + "' ";
                            strSQL = strSQL + "WHERE UserSku = '" + strUserSku + "'";
                            break;
                        case "WEYERHAEUSER":
                            strSQL = "UPDATE tblMSkus SET ";
                            strSQL = strSQL + "WeyerhaeuserSku = '" + strMappedSku + "', ";
                            strSQL = strSQL + "WeyerhaeuserDescription = '" + strMappedDescription + "' ";
                            strSQL = strSQL + "WHERE UserSku = '" + strUserSku + "'";
                            break;
                    }

                    // One database statement per pending entry.
                    classDB_SQL.ExecuteNonQuery(strSQL); // save changes to the Revised record

                    // The panel ends up showing the last user sku processed.
                    Panel1.Text = "Mapping Sku: " + strUserSku;
                    intCount++;
                }   

				// msg starts with the count of database updates, gains the file result below and
				// is logged at the end.
				msg = "Mapped records Updated to dBase = " + intCount;
                
                if (ynProcessDTools)
				{
					int intDT_Count = 0;
					String strRecord = "";
					// Checked before the file name is added to strDToolsPath, to decide whether
					// the file needs its header. When it does not yet exist, the first line
					// written is "VERSION |1.0", with the space kept from the label.
					bool ynMappedSkuFileExists = File.Exists(strDToolsPath + "\\mappedskus.txt");
					
					// With an empty path no file is touched and msg notes that the folder was not
					// found.
					if (!String.IsNullOrEmpty(strDToolsPath))
					{
						strDToolsPath = strDToolsPath + "\\mappedskus.txt";
					
						// Opened in append mode, so each run adds its records after the ones
						// already there.
						StreamWriter sw = new StreamWriter(strDToolsPath, true);
										
						if  (!(ynMappedSkuFileExists))
						{
							strRecord = String.Format("{0}|{1}", "VERSION ", "1.0");
							sw.WriteLine(strRecord);
						}
					
						// Picks the pending entries that belong to the design tools source.
						strExpr = "SourceApp = 'Zenvono DesignTools'";
						foundRows = dsData.Tables["tblUpdatedMappedSkusList"].Select(strExpr);
						
						// can be multiple rows that need same change 
						foreach( DataRow drRow in foundRows )
						{
							// These are the unformatted values stored in the row, not the
							// format_string copies used in the SQL above.
							strUserSku = drRow[1].ToString();
							strMappedSku = drRow[2].ToString();
							strMappedDescription = drRow[3].ToString();
							
							// The mapped sku is escaped only when it holds quotes, so it can sit
							// inside the quoted filter that follows.
							if (classMisc.testStringForSingleDoubleQuotes(strMappedSku))
								strMappedSku = classMisc.format_string(strMappedSku, 1);
							
							strExpr = "LPakSku = '" + strMappedSku + "'";
							// Reassigning foundRows does not change the outer loop, which keeps
							// walking the array it started with because foreach reads its
							// collection once.
							foundRows = dsData.Tables["tblProducts"].Select(strExpr); 
							
							// Every product whose LPakSku equals the mapped sku gets a record.
							// tblProducts still holds the in-memory changes from MapToUserSku,
							// since it is reloaded only after this step.
							foreach( DataRow drDTools in foundRows )
							{
								string strDTool_User_Description = drDTools[1].ToString();
								string strDTool_User_Unit = drDTools[2].ToString();
								string strDTool_User_Category = drDTools[3].ToString();
								string strDTool_User_Mfg = drDTools[11].ToString();
								string strDTool_LPak_Sku = drDTools[10].ToString();
								
								// Writes seven label|value lines per product in a fixed order,
								// e.g. one product gives DT_Sku|, ynSku_Unmapped|False, User_Sku|,
								// User_Description|, User_Unit|, User_Category| and User_Mfg|,
								// each followed by its value.
								for (int intR = 0; intR < 7; intR++)			// writes each Tool record
								{
									string strLabel = "";
									string strRecData = "";
									
									switch (intR)
									{
										case 0:
											strLabel = "DT_Sku";
											strRecData = strDTool_LPak_Sku;
											break;
										case 1:
											strLabel = "ynSku_Unmapped";
											strRecData = "False";
											break;
										case 2:
											strLabel = "User_Sku";
											strRecData = strUserSku;
											break;
										case 3:
											strLabel = "User_Description";
											strRecData = strDTool_User_Description;
											break;
										case 4:
											strLabel = "User_Unit";
											strRecData = strDTool_User_Unit;
											break;
										case 5:
											strLabel = "User_Category";
											strRecData = strDTool_User_Category;
											break;
										case 6:
											strLabel = "User_Mfg";
											strRecData = strDTool_User_Mfg;
											break;
									} 

									strRecord = String.Format("{0}|{1}", strLabel, strRecData);
									sw.WriteLine(strRecord);
								}
							
								// Counts products, not lines: two matching products add 2 here and
								// write 14 lines.
								intDT_Count++;
							} 
						}
					
						// Closing flushes the appended lines to the file.
						sw.Close();
						msg = msg + ", " + intDT_Count + " Mapped records written to mappedskus.txt file";
					}
					else
					{
						msg = msg + ", DTools folder was not found ! Mapped Sku Update file could not be Updated.";
					}
				}

                // Reloads the product and mapped sku tables from the database so memory matches
                // the updates just run. An exception earlier skips both this reload and the clear
                // below, so the pending entries stay for the next call.
                REPOPULATE_PRODUCT_TABLES();

                // empty any residual rows to prepare for next batch
                dsData.Tables["tblUpdatedMappedSkusList"].Rows.Clear();

				// The outcome goes to the log file rather than to a message box.
				if (!String.IsNullOrEmpty(msg))
				{
					clsLog classLog = new clsLog();
                    classLog.writeMessageToFile(msg, "Data:UMS", false);
				}

			}
			catch (Exception ex)
			{
				classMisc.displayMessage(ex.Message, "Data:UMS", true, true);
			}
			finally
			{
				// Clears the status text on every path, including the early return.
				Panel1.Text = "";
			}
        }
        //**********************************************************************************
    }
}
