/*
 * Holds a unit-of-measure lookup in memory. The constructor builds an empty DataSet with a Unit
 * table (ID, Name, Abbreviation) and a Synonyms table (ID, Abbreviation), then fills it from
 * UOM.xsd and UOM.xml in the Data folder under the registry DataPath. UpdateToZenvonoUOM maps a
 * client's unit text to a Unit abbreviation by trying names, then abbreviations, then synonyms,
 * and Save writes both tables back to the same XML file. Errors are shown through clsMessaging and
 * are never thrown to the caller, so a failed load leaves the tables empty or only partly filled.
 */
using System;
using System.Data;
using System.Xml;

namespace LorvaFen
{
    /// <summary>
    /// This class set up the Unit of Measurement Table
    /// and creates default values
    /// </summary>
    public class clsUOM
    {
        #region Class wide variables

        /// <summary>
        /// STRING variable for the Class Name
        /// </summary>
        private const string CLASS_TITLE = "C_UOM";

        /// <summary>
        /// DOUBLE variable for the Schema Version
        /// </summary>
        private const double FILE_SCHEMA_VERSION = 1.0;

        /// <summary>
        /// STRING variables for the Messages/Expressions/Sort
        /// </summary>
        private string m_strMsg;
        /// <summary>
        /// Filter and sort strings shared by Save and UpdateToZenvonoUOM; each method sets them
        /// before every Select, so no value carries meaning from one call to the next.
        /// </summary>
        private string m_strExpr;
        private string m_strSort;

        /// <summary>
        /// Objects
        /// </summary>
        private clsMessaging objMsg;
        /// <summary>
        /// Public, so callers can read or edit the tables directly; Save writes whatever rows are
        /// in it at the time.
        /// </summary>
        public DataSet objDS;

        #endregion

        #region methods

        /// <summary>
        /// This is a public constructor
        /// </summary>
        public clsUOM()
        {
            objMsg = new clsMessaging();
            objDS = new DataSet();

            // Order matters: Populate imports rows into tables that CreateTables must have added
            // first, because ImportRow copies values into an existing table by column name.
            CreateTables();
            Populate();
        }

        /// <summary>
        /// This method creates the schema for the tables
        /// </summary>
        private void CreateTables()
        {
            try
            {
                DataTable dt;

                //Create a Table with three columns for the Units
                if(objDS.Tables["Unit"] == null)
                {
                    // Created only when absent, so a second call leaves an existing table and its
                    // rows alone. Column order matters because Save and UpdateToZenvonoUOM read
                    // Abbreviation as index 2.
                    dt = new DataTable("Unit");
                    dt.Columns.Add(new DataColumn("ID", typeof(System.Int32))); //PRIMARY KEY
                    dt.Columns.Add(new DataColumn("Name", typeof(System.String)));
                    dt.Columns.Add(new DataColumn("Abbreviation", typeof(System.String)));
                    objDS.Tables.Add(dt);
                }

                //Create a Table with two columns for the synonyms of the Units Table
                if (objDS.Tables["Synonyms"] == null)
                {
                    dt = new DataTable("Synonyms");
                    // Each synonym row points at a Unit row through ID; a synonym whose ID has no
                    // Unit row never produces a match in the lookup.
                    dt.Columns.Add(new DataColumn("ID", typeof(System.Int32))); //FOREIGN KEY
                    dt.Columns.Add(new DataColumn("Abbreviation", typeof(System.String)));
                    objDS.Tables.Add(dt);
                }
            }
            catch (Exception  ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":CT", true, true);
            }
        }

        /// <summary>
        /// This method populates the 'UNIT OF MEASUREMENT' TABLE and SYNONYMS in a dataset 
        /// with the data loaded from an XML file.
        /// </summary>
        private void Populate()
        {
            // Reported in the error message: 1 while reading the files, 2 while importing Unit
            // rows, 3 while importing Synonyms rows.
            int intStep = 1;
            DataSet objCloneDS = new DataSet();

            try
            {
                clsRegistry objReg = new clsRegistry();
                string strDataPath = objReg.readRegistry("MilaFen", "DataPath");
                if (String.IsNullOrEmpty(strDataPath))
                {
                    m_strMsg = "MilaFen Data Path NOT Found.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":PIO", true, true);
                    return;
                }

                //LOAD FILE
                objCloneDS.ReadXmlSchema(strDataPath + "\\Data\\UOM.xsd");
                // IgnoreSchema keeps only the structure read from UOM.xsd just above, so the xsd
                // must define Unit and Synonyms tables; if either is missing, the matching foreach
                // below throws and the step number shows which one.
                objCloneDS.ReadXml(strDataPath + "\\Data\\UOM.xml", System.Data.XmlReadMode.IgnoreSchema);
                XmlDataDocument myXmlDataDocument = new XmlDataDocument(objCloneDS); 

                intStep++;

                //IMPORT DATA FROM FILE INTO DATASET
                foreach (DataRow myRow in objCloneDS.Tables["Unit"].Rows)
                {
                    // ImportRow copies each row with its values and row state into the class's own
                    // table, so the clone can be disposed in finally without losing data.
                    objDS.Tables["Unit"].ImportRow(myRow);
                }

                intStep++;

                foreach (DataRow myRow in objCloneDS.Tables["Synonyms"].Rows)
                {
                    objDS.Tables["Synonyms"].ImportRow(myRow);
                }
            }
            catch (Exception ex)
            {
                m_strMsg = ex.Message + "\nError on Process #" + intStep;
                objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":PoP", true, true);
            }
            finally
            {
                if (objCloneDS != null)
                {
                    objCloneDS.Dispose();
                }
            }
        }

        /// <summary>
        /// This method saves the 'UNIT OF MEASUREMENT' TABLE and SYNONYMS from the 
        /// dataset into an XML file.
        /// </summary>
        public void Save()
        {
            XmlTextWriter xtw = null;
            DataRow[] myrows;

            try
            {
                clsRegistry objReg = new clsRegistry();
                string strDataPath = objReg.readRegistry("MilaFen", "DataPath");
                if (String.IsNullOrEmpty(strDataPath))
                {
                    m_strMsg = "MilaFen Data Path NOT Found.\nOperation Cancelled !";
                    objMsg.displayMessage(m_strMsg, CLASS_TITLE + ":Save", true, true);
                    return;
                }

                // Overwrites UOM.xml in place; with a null encoding the writer uses UTF-8. Empty
                // tables still produce the root, Version and ModificationDate elements.
                xtw = new XmlTextWriter(strDataPath + "\\Data\\UOM.xml", null);
                xtw.Formatting = Formatting.Indented;

                xtw.WriteStartDocument();
                xtw.WriteStartElement("UOM", "http://www.zenvono.example/UOM.xsd");

                xtw.WriteElementString("Version", FILE_SCHEMA_VERSION.ToString());
                xtw.WriteElementString("ModificationDate", DateTime.Today.ToLongDateString());

                // Rows with ID 0, a negative ID or a null ID are left out of the file; the
                // remaining rows are written in ascending ID order.
                m_strExpr = "ID > 0";
                m_strSort = "ID ASC";
                myrows = objDS.Tables["Unit"].Select(m_strExpr, m_strSort);
                foreach (DataRow dr in myrows)
                {
                    xtw.WriteStartElement("Unit");
                    // Columns are read by position, matching the order set in CreateTables: 0 is
                    // ID, 1 is Name, 2 is Abbreviation.
                    xtw.WriteElementString("ID", dr[0].ToString());
                    xtw.WriteElementString("Name", dr[1].ToString());
                    xtw.WriteElementString("Abbreviation", dr[2].ToString());
                    xtw.WriteEndElement();
                }

                m_strExpr = "ID > 0";
                m_strSort = "ID ASC";
                myrows = objDS.Tables["Synonyms"].Select(m_strExpr, m_strSort);
                foreach (DataRow dr in myrows)
                {
                    xtw.WriteStartElement("Synonyms");
                    xtw.WriteElementString("ID", dr[0].ToString());
                    xtw.WriteElementString("Abbreviation", dr[1].ToString());
                    xtw.WriteEndElement();
                }

                xtw.WriteEndElement();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Sv", true, true);
            }
            finally
            {
                // Runs even after an error, so whatever was written so far is flushed and the file
                // handle is released.
                if (xtw != null)
                {
                    xtw.Flush();
                    xtw.Close();
                }
            }
        }

        /// <summary>
        /// This method updates the unit of measurement to Zenvono's
        /// </summary>
        /// <param name="strClientUnit">STRING - Client Unit</param>
        /// <returns>STRING - Zenvono Unit</returns>
        public string UpdateToZenvonoUOM(string strClientUnit)
        {
            // Returned when nothing matches, when the input is empty, or when the lookup throws; a
            // null argument, for example, fails at ToUpper.
            string strReturnValue = "EA";
            DataRow[] drUnit;
            int intID;

            try
            {
                // Single quotes are doubled so the value stays one literal inside the filter
                // string; for example o'z becomes O''Z and the filter reads Name = 'O''Z'.
                string strUnit = strClientUnit.ToUpper().Replace("'", "''");

                m_strExpr = "Name = '" + strUnit + "'";
                drUnit = objDS.Tables["Unit"].Select(m_strExpr);

                if (drUnit.Length > 0)
                {
                    // Index 2 is the Abbreviation column, so a match on Name still returns the
                    // abbreviation; if names repeat, the first row returned wins.
                    strReturnValue = drUnit[0][2].ToString();
                    return strReturnValue;
                }               

                m_strExpr = "Abbreviation = '" + strUnit + "'";
                drUnit = objDS.Tables["Unit"].Select(m_strExpr);

                if (drUnit.Length > 0)
                {
                    strReturnValue = drUnit[0][2].ToString();
                    return strReturnValue;
                }                

                m_strExpr = "Abbreviation = '" + strUnit + "'";
                // Last resort: the synonym's ID leads back to its Unit row. For example, input pcs
                // becomes PCS, a synonym row (3, PCS) gives ID 3, and Unit row 3 with Abbreviation
                // EA returns EA.
                drUnit = objDS.Tables["Synonyms"].Select(m_strExpr);

                if (drUnit.Length > 0)
                {
                    intID = Convert.ToInt32(drUnit[0][0].ToString());

                    m_strExpr = "ID = " + intID;
                    drUnit = objDS.Tables["Unit"].Select(m_strExpr);

                    if (drUnit.Length > 0)
                    {
                        strReturnValue = drUnit[0][2].ToString();
                        return strReturnValue;
                    }
                }

                return strReturnValue;
            }
            catch(Exception ex)
            {
                objMsg.displayMessage(ex.Message, CLASS_TITLE + ":Std UOM", true, true);
                return strReturnValue;
            }           
        }

        #endregion
    }
}
