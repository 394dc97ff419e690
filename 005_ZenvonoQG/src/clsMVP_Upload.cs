/*
 * Uploads a quote back to the MVP web service as a takeoff XML document built from the original
 * takeoff file and the quote's current prices. UploadQuote runs the steps in a set order.
 * ClearMembers resets state. Validate checks the quote and gathers the upload URL, takeoff ID and
 * name, login and original file name from the OSE database, the registry and the quote. FileRead
 * parses that file into member strings and two in-memory tables. UpdateTakeoffRecords copies price
 * and quantity from the quote's tblOrder rows onto the product rows, and DataWrite serialises
 * everything into m_strData for the web service call. Each step reports its errors through
 * objMisc.displayMessage and returns false or -1, and UploadQuote stops at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlServerCe;

using System.IO;
using System.Text;


namespace Zenvono.QG
{
    /// <summary>
    /// Holds one upload's state in fields that Validate and the parse methods fill and DataWrite
    /// reads. An instance can be reused for a later upload only because UploadQuote calls
    /// ClearMembers first, which drops the previous run's values and table rows.
    /// </summary>
    public class clsMVP_Upload
    {
        // 
        // \Description : Upload Quote Data to MVP
        //               
        private const string CLASS_TITLE = "C_MVPU";

        #region "Members"

        /// <summary>
        /// Passed unchanged as the first argument of UploadTakeoff; nothing else in this class
        /// reads it.
        /// </summary>
        private const int MVP_STATUS_ID = 3;
        /// <summary>
        /// Given to the clsWebService constructor in UploadQuote before the upload call.
        /// </summary>
        private const int MVP_WEB_SERVICE_CALLING_APP_ID = 2;

        /// <summary>
        /// Upload address read from the URL_Upload column of tblCommon_WEB by Validate; an empty
        /// value stops validation with -1.
        /// </summary>
        private string strURL = "";
        /// <summary>
        /// The login pair comes from tblCommon_POS, or from the login dialog when either value is
        /// still empty after that lookup.
        /// </summary>
        private string strLoginName = "";
        private string strLoginPswrd = "";

        /// <summary>
        /// strTakeoffName comes from the TakeoffName column and strMVP_TakeoffFile_ORG from the
        /// Name column of the same tblMVP_TakeoffDownloadLOG row; Validate adds an .xml ending to
        /// the file name when it lacks one, before FileRead opens it.
        /// </summary>
        private string strTakeoffName = "";
        private string strMVP_TakeoffFile_ORG = "";

        /// <summary>
        /// Per-category margins read from the Job element by ParseElement_Job and written back
        /// unchanged under Job by DataWrite.
        /// </summary>
        private string m_strMargin_ExtDoors;
        private string m_strMargin_Hardware;
        private string m_strMargin_IntDoors;

        private string m_strMargin_Lumber;
        private string m_strMargin_Misc;
        private string m_strMargin_Trim;
        private string m_strMargin_Stairs;

        /// <summary>
        /// Ship-to address from the Job element. Job and Customer both carry Address, City, State
        /// and Zip; separate methods parse them, so the two sets land in separate fields.
        /// </summary>
        private string m_strShipToAddress;
        private string m_strShipToCity;
        private string m_strShipToState;
        private string m_strShipToZip;


        /// <summary>
        /// General and per-category notes from the Job element, written back under the same element
        /// names by DataWrite.
        /// </summary>
        private string m_strNotes;
        private string m_strNotes_ExtDoors;
        private string m_strNotes_Hardware;
        private string m_strNotes_IntDoors;
        private string m_strNotes_Lumber;
        private string m_strNotes_Misc;
        private string m_strNotes_Trim;
        private string m_strNotes_Stairs;

        /// <summary>
        /// Set from the Job element's Transaction text; DataWrite writes its own constant
        /// Transaction text instead of this value.
        /// </summary>
        private string m_strTransaction;

        /// <summary>
        /// Estimator fields read by ParseElement_Estimator and written under the Estimator element.
        /// </summary>
        private string m_strEstimatorName;
        private string m_strEstimatorNumber;

        /// <summary>
        /// Customer fields read by ParseElement_Customer and written under the Customer element.
        /// </summary>
        private string m_strCustomerAddress;
        private string m_strCustomerCity;
        private string m_strCustomerCell;
        private string m_strCustomerEMail;
        private string m_strCustomerFax;
        private string m_strCustomerName;
        private string m_strCustomerNumber;
        private string m_strCustomerPhone;
        private string m_strCustomerState;
        private string m_strCustomerZip;

        /// <summary>
        /// Takeoff ID taken from objQuote.iMisc1 in Validate; zero is rejected. It keys both
        /// download log lookups and is passed to UploadTakeoff.
        /// </summary>
        private int iTakeoffID = 0;

        /// <summary>
        /// XML text built by DataWrite; UploadQuote refuses to upload when it is empty.
        /// </summary>
        private string m_strData;

        /// <summary>
        /// Root folder for data files, set once in the constructor. The original takeoff is
        /// expected at this value followed directly by MVP\ and the file name, so the value needs a
        /// trailing separator.
        /// </summary>
        private string m_strPath_Data;

        /// <summary>
        /// Scratch text for user messages, rebuilt by each method before display.
        /// </summary>
        private string m_strMsg;

        /// <summary>
        /// m_strSQL, m_strExpr and m_strSort are scratch strings shared across methods. Each method
        /// assigns them right before its query or DataTable.Select, and nested loops overwrite
        /// them, so no method relies on the value another left behind.
        /// </summary>
        private string m_strSQL;
        private string m_strExpr;
        private string m_strSort;

        /// <summary>
        /// Holds tblTakeoffs and tblTakeoffProducts as created by CreateTables; ClearMembers
        /// empties their rows, but the tables stay for the life of the instance.
        /// </summary>
        private System.Data.DataSet objData;
        /// <summary>
        /// Quote being uploaded. Its dsQuote tblOrder table supplies prices and quantities, and its
        /// estimator notes, iMisc1 and iMisc2 feed Validate.
        /// </summary>
        private readonly clsQuote objQuote;
        private readonly Misc objMisc;
        /// <summary>
        /// Status bar panel whose text names the current stage; UploadQuote clears it in its
        /// finally block.
        /// </summary>
        protected StatusBarPanel objSBPanel;
        #endregion

        /// <summary>
        /// Creates objMisc first because the catch blocks in SetPaths and CreateTables report
        /// through it. SetPaths then sets the data path, and CreateTables builds the empty tables
        /// that every later run reuses.
        /// </summary>
        public clsMVP_Upload(clsQuote objQuote, StatusBarPanel panel1)
        {
            objMisc = new Misc();

            objData = new System.Data.DataSet();

            this.objQuote = objQuote;

            this.objSBPanel = panel1;

            SetPaths();

            CreateTables();
        }

        /// <summary>
        /// Resets every value a previous run could have left. This must run before Validate, which
        /// assigns strURL, strTakeoffName and the other lookups only when a value is found and
        /// otherwise keeps what the field already holds. A failure shows the message and leaves the
        /// remaining fields as they were.
        /// </summary>
        private void ClearMembers()
        {
            try
            {
                iTakeoffID = 0;

                strURL = "";
                strLoginName = "";
                strLoginPswrd = "";

                this.strTakeoffName = "";
                this.strMVP_TakeoffFile_ORG = "";

                m_strData = "";


                m_strMargin_ExtDoors = "";
                m_strMargin_Hardware = "";
                m_strMargin_IntDoors = "";
                m_strMargin_Lumber = "";
                m_strMargin_Misc = "";
                m_strMargin_Trim = "";
                m_strMargin_Stairs = "";


                m_strShipToAddress = "";
                m_strShipToCity = "";
                m_strShipToState = "";
                m_strShipToZip = "";

                m_strNotes = "";
                m_strNotes_ExtDoors = "";
                m_strNotes_Hardware = "";
                m_strNotes_IntDoors = "";
                m_strNotes_Lumber = "";
                m_strNotes_Misc = "";
                m_strNotes_Trim = "";
                m_strNotes_Stairs = "";


                m_strTransaction = "";

                m_strEstimatorName = "";
                m_strEstimatorNumber = "";

                m_strCustomerAddress = "";
                m_strCustomerCity = "";
                m_strCustomerCell = "";
                m_strCustomerEMail = "";
                m_strCustomerFax = "";
                m_strCustomerName = "";
                m_strCustomerNumber = "";
                m_strCustomerPhone = "";
                m_strCustomerState = "";
                m_strCustomerZip = "";


                // Emptying the rows lets the UID calculation in the parse methods start again at
                // 1. Rows left over would also be matched by UpdateTakeoffRecords and written
                // again by DataWrite.
                ClearTable("tblTakeoffs");
                ClearTable("tblTakeoffProducts");

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":Clr", true, true);
            }
        }

        /// <summary>
        /// Removes the rows of one table but keeps its columns. A name that is not in objData is
        /// ignored instead of raising an error.
        /// </summary>
        private void ClearTable(string strTableName)
        {
            try
            {
                if (objData.Tables[strTableName] != null)
                {
                    objData.Tables[strTableName].Rows.Clear();
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":ClrT", true, true);
            }
        }

        /// <summary>
        /// Builds the schema once. Column order is part of the contract, because DataWrite,
        /// UpdateTakeoffRecords and the parse methods read and write columns by index. In
        /// tblTakeoffs, 0 is UID, 1 Usage, 2 Name, 3 Location, 4 Notes, 5 Margin, and 6 to 16 are
        /// the door fields. In tblTakeoffProducts, 0 is UID, 1 OrderID, 2 Category, 3 ProductID, 4
        /// SpecialID, 5 Sku, 6 Description, 7 Unit, 8 Qty, 9 Price, 10 Type and 11 Pieces.
        /// Inserting a column shifts every later index.
        /// </summary>
        private void CreateTables()
        {
            try
            {
                // -------------------------------------------------------
                // REM tblTakeoffs

                DataColumn objCol;
                DataTable objDataTable = new DataTable("tblTakeoffs");

                objCol = new DataColumn();
                // UID is the shared key: each tblTakeoffProducts row carries the UID of the
                // tblTakeoffs row it belongs to, and the filters in DataWrite and
                // UpdateTakeoffRecords join on it.
                objCol.DataType = System.Type.GetType("System.Int32");
                objCol.ColumnName = "UID";
                objDataTable.Columns.Add(objCol);

                //IntDoor/ExtDoor/Hardware/Trim/Lumber/Misc/Stair/
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Usage";
                objDataTable.Columns.Add(objCol);

                //DoorName
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Name";
                objDataTable.Columns.Add(objCol);

                //DoorLocation
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Location";
                objDataTable.Columns.Add(objCol);

                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Notes";
                objDataTable.Columns.Add(objCol);

                //DoorMargin
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Margin";
                objDataTable.Columns.Add(objCol);

                //
                //IntDoor
                //DoorBore
                objCol = new DataColumn();
                // Columns 6 to 16 receive real values only from ParseElement_Door;
                // ParseElement_SingleItems writes empty strings into them.
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorBore";
                objDataTable.Columns.Add(objCol);

                //DoorHeight
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorHeight";
                objDataTable.Columns.Add(objCol);

                //DoorSize
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorSize";
                objDataTable.Columns.Add(objCol);

                //DoorStyle
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorStyle";
                objDataTable.Columns.Add(objCol);

                //DoorSwing
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorSwing";
                objDataTable.Columns.Add(objCol);

                //DoorType
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorType";
                objDataTable.Columns.Add(objCol);

                //
                //ExtDoor
                //DoorSizeHt
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorSizeHt";
                objDataTable.Columns.Add(objCol);

                //DoorSizeThick
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorSizeThick";
                objDataTable.Columns.Add(objCol);

                //DoorSizeWidth
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorSizeWidth";
                objDataTable.Columns.Add(objCol);

                //DoorWidth
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "DoorWidth";
                objDataTable.Columns.Add(objCol);

                //DoorImageID
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "ImageID";
                objDataTable.Columns.Add(objCol);


                //
                objData.Tables.Add(objDataTable);

                // -------------------------------------------------------
                // REM tblTakeoffProducts

                objDataTable = new DataTable("tblTakeoffProducts");

                //
                objCol = new DataColumn();
                // Same UID as the owning tblTakeoffs row; several product rows may share one UID
                // when they belong to a door.
                objCol.DataType = System.Type.GetType("System.Int32");
                objCol.ColumnName = "UID";
                objDataTable.Columns.Add(objCol);

                //TakeoffOrderID
                objCol = new DataColumn();
                // OrderID numbers products within one UID from 1 upward, in the order
                // ParseElement_Door meets them. DataWrite sorts on it, so the output keeps the
                // original product order.
                objCol.DataType = System.Type.GetType("System.Int32");
                objCol.ColumnName = "OrderID";
                objDataTable.Columns.Add(objCol);

                //Category
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Category";
                objDataTable.Columns.Add(objCol);


                //ProductID
                objCol = new DataColumn();
                // ProductID is typed Int32, so the Product text assigned to it is converted when
                // it is stored. Text that does not convert makes the assignment throw, and the
                // calling parse method returns false.
                objCol.DataType = System.Type.GetType("System.Int32");
                objCol.ColumnName = "ProductID";
                objDataTable.Columns.Add(objCol);

                //SpecialID
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "SpecialID";
                objDataTable.Columns.Add(objCol);

                //Sku
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Sku";
                objDataTable.Columns.Add(objCol);

                //Description
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Description";
                objDataTable.Columns.Add(objCol);

                //Unit
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Unit";
                objDataTable.Columns.Add(objCol);

                //Qty
                objCol = new DataColumn();
                // Qty and Price hold doubles. The parse methods store the file's values, and
                // UpdateTakeoffRecords then overwrites both with the values from the matching
                // quote row.
                objCol.DataType = System.Type.GetType("System.Double");
                objCol.ColumnName = "Qty";
                objDataTable.Columns.Add(objCol);

                //Price
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.Double");
                objCol.ColumnName = "Price";
                objDataTable.Columns.Add(objCol);

                //Type
                objCol = new DataColumn();
                // Type keeps the text of the Type element. For non-door rows, UpdateTakeoffRecords
                // converts it with Convert.ToInt32 to look up a category name.
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Type";
                objDataTable.Columns.Add(objCol);

                //
                objCol = new DataColumn();
                objCol.DataType = System.Type.GetType("System.String");
                objCol.ColumnName = "Pieces";
                objDataTable.Columns.Add(objCol);


                //
                objData.Tables.Add(objDataTable);


                // -------------------------------------------------------

            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":CT", true, true);
            }
        }

        /// <summary>
        /// Reports whether the registry holds a non-empty OSE dbPath entry. It checks the path
        /// entry only; GetDbaseValueOSE also needs dbName and returns null when that entry is
        /// missing.
        /// </summary>
        private bool ConfirmOSE()
        {
            bool functionReturnValue = false;
            string strOSE_DatabasePath = "";

            try
            {
                strOSE_DatabasePath = objMisc.readRegistry("OSE", "dbPath");
                if (!string.IsNullOrEmpty(strOSE_DatabasePath))
                {
                    functionReturnValue = true;
                }
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":Confirm", true, true);
            }
            // Reached only when readRegistry throws; by then the message has been shown and the
            // result is still false.
            return functionReturnValue;
        }

        //REM Data Functions
        private bool DataWrite()
        {
            // Serialises the member strings and both tables into m_strData and returns true, or
            // shows the exception message and returns false. The output is a Takeoff root holding
            // Job, Estimator and Customer, then one element per tblTakeoffs row in UID order,
            // named by that row's Usage value. It runs after UpdateTakeoffRecords, so the Price
            // and Quantity it writes are the quote's values rather than those read from the
            // original file.
            DataRow[] dr;
            DataRow[] drP;

            System.IO.MemoryStream objMemoryStream = null;
            System.Xml.XmlWriter objXmlWriter = null;

            int intUID;
            string strUsage;


            try
            {
                var objXmlTextWriterSettings = new System.Xml.XmlWriterSettings();

                // UTF8Encoding(false) writes no byte order mark, so the string decoded at the end
                // starts with the XML declaration instead of a BOM character.
                objXmlTextWriterSettings.Encoding = new System.Text.UTF8Encoding(false);
                objXmlTextWriterSettings.Indent = false;
                // The declaration is kept, so m_strData begins with an XML declaration that names
                // UTF-8 as its encoding.
                objXmlTextWriterSettings.OmitXmlDeclaration = false;

                //Create the memory stream
                objMemoryStream = new System.IO.MemoryStream();

                //Pass the settings to XmlTextWriter
                objXmlWriter = System.Xml.XmlWriter.Create(objMemoryStream, objXmlTextWriterSettings);

                //Write the opening node to the XmlTextWriter
                objXmlWriter.WriteStartDocument();

                //Write the body element to the XmlTextWriter
                objXmlWriter.WriteStartElement("Takeoff");


                //REM Write the beginning of the Job element node to the XmlTextWriter
                objXmlWriter.WriteStartElement("Job");

                // Transaction is always written as the constant text Priced Order, whatever the
                // original file held.
                objXmlWriter.WriteStartElement("Transaction");
                objXmlWriter.WriteString("Priced Order");
                objXmlWriter.WriteEndElement();

                // Ship-to values read from the original Job element go back under Job with the
                // same element names.
                objXmlWriter.WriteStartElement("Address");
                objXmlWriter.WriteString(m_strShipToAddress);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("City");
                objXmlWriter.WriteString(m_strShipToCity);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("State");
                objXmlWriter.WriteString(m_strShipToState);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("Zip");
                objXmlWriter.WriteString(m_strShipToZip);
                objXmlWriter.WriteEndElement();


                // Margins and notes are written under the element names that ParseElement_Job
                // recognises, so a document produced here could be read back by the same parser.
                objXmlWriter.WriteStartElement("DoorMarginInt");
                objXmlWriter.WriteString(m_strMargin_IntDoors);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("DoorMarginExt");
                objXmlWriter.WriteString(m_strMargin_ExtDoors);
                objXmlWriter.WriteEndElement();


                objXmlWriter.WriteStartElement("TrimMargin");
                objXmlWriter.WriteString(m_strMargin_Trim);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("LumberMargin");
                objXmlWriter.WriteString(m_strMargin_Lumber);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("MiscMargin");
                objXmlWriter.WriteString(m_strMargin_Misc);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("StairMargin");
                objXmlWriter.WriteString(m_strMargin_Stairs);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("HardwareMargin");
                objXmlWriter.WriteString(m_strMargin_Hardware);
                objXmlWriter.WriteEndElement();


                objXmlWriter.WriteStartElement("Notes");
                objXmlWriter.WriteString(m_strNotes);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("ExtNotes");
                objXmlWriter.WriteString(m_strNotes_ExtDoors);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("IntNotes");
                objXmlWriter.WriteString(m_strNotes_IntDoors);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("TrimNotes");
                objXmlWriter.WriteString(m_strNotes_Trim);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("LumberNotes");
                objXmlWriter.WriteString(m_strNotes_Lumber);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("MiscNotes");
                objXmlWriter.WriteString(m_strNotes_Misc);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("StairNotes");
                objXmlWriter.WriteString(m_strNotes_Stairs);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("HardwareNotes");
                objXmlWriter.WriteString(m_strNotes_Hardware);
                objXmlWriter.WriteEndElement();

                //REM Write the ending element for Job node to the XmlTextWriter
                objXmlWriter.WriteEndElement();


                //REM Write the beginning of the Estimator element node to the XmlTextWriter
                objXmlWriter.WriteStartElement("Estimator");

                // Estimator and Customer both use Number and Name child elements; the enclosing
                // element tells them apart when the file is read.
                objXmlWriter.WriteStartElement("Number");
                objXmlWriter.WriteString(m_strEstimatorNumber);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("Name");
                objXmlWriter.WriteString(m_strEstimatorName);
                objXmlWriter.WriteEndElement();

                //REM Write the ending element for Estimator node to the XmlTextWriter
                objXmlWriter.WriteEndElement();


                //REM Write the beginning of the Customer element node to the XmlTextWriter
                objXmlWriter.WriteStartElement("Customer");

                objXmlWriter.WriteStartElement("Number");
                objXmlWriter.WriteString(m_strCustomerNumber);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("Name");
                objXmlWriter.WriteString(m_strCustomerName);
                objXmlWriter.WriteEndElement();


                objXmlWriter.WriteStartElement("Address");
                objXmlWriter.WriteString(m_strCustomerAddress);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("City");
                objXmlWriter.WriteString(m_strCustomerCity);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("State");
                objXmlWriter.WriteString(m_strCustomerState);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("Zip");
                objXmlWriter.WriteString(m_strCustomerZip);
                objXmlWriter.WriteEndElement();


                objXmlWriter.WriteStartElement("Phone");
                objXmlWriter.WriteString(m_strCustomerPhone);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("Fax");
                objXmlWriter.WriteString(m_strCustomerFax);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("Cellular");
                objXmlWriter.WriteString(m_strCustomerCell);
                objXmlWriter.WriteEndElement();

                objXmlWriter.WriteStartElement("Email");
                objXmlWriter.WriteString(m_strCustomerEMail);
                objXmlWriter.WriteEndElement();


                //REM Write the ending element for Customer node to the XmlTextWriter
                objXmlWriter.WriteEndElement();



                //REM IntDoor/ExtDoor/Trim/Hardware/Lumber/Misc/Stair
                m_strExpr = "UID >  0";
                // UID > 0 matches every row because UIDs start at 1, so this Select returns all
                // takeoff rows in ascending UID order, which is the order in which the parse
                // methods created them.
                m_strSort = "UID ASC";
                dr = objData.Tables["tblTakeoffs"].Select(m_strExpr, m_strSort);
                foreach (DataRow r in dr)
                {
                    intUID = 0;
                    strUsage = "";

                    // The cast unboxes column 0 directly, which works because the UID column is
                    // Int32 and every row added by the parse methods has a UID.
                    intUID = (int)r[0];
                    strUsage = r[1].ToString();

                    // Only the two door usages get the nested product layout. Every other Usage
                    // value, including Trim, Hardware, Lumber, Misc and Stair, takes the default
                    // branch.
                    switch (strUsage.ToUpper())
                    {
                        case "EXTDOOR":
                        case "INTDOOR":

                            // The element name is the Usage text as stored, ExtDoor or IntDoor,
                            // which FileRead's upper-cased comparison also accepts when reading.
                            objXmlWriter.WriteStartElement(strUsage);

                            objXmlWriter.WriteStartElement("Name");
                            objXmlWriter.WriteString(r[2].ToString());
                            objXmlWriter.WriteEndElement();

                            objXmlWriter.WriteStartElement("Style");
                            // Indices follow the CreateTables layout: 9 Style, 8 Size, 11 Type, 10
                            // Swing and 6 Bore. The output order therefore differs from the column
                            // order, and changing one needs checking against the other.
                            objXmlWriter.WriteString(r[9].ToString());
                            objXmlWriter.WriteEndElement();

                            objXmlWriter.WriteStartElement("Size");
                            objXmlWriter.WriteString(r[8].ToString());
                            objXmlWriter.WriteEndElement();

                            objXmlWriter.WriteStartElement("Type");
                            objXmlWriter.WriteString(r[11].ToString());
                            objXmlWriter.WriteEndElement();

                            objXmlWriter.WriteStartElement("Swing");
                            objXmlWriter.WriteString(r[10].ToString());
                            objXmlWriter.WriteEndElement();

                            objXmlWriter.WriteStartElement("Bore");
                            objXmlWriter.WriteString(r[6].ToString());
                            objXmlWriter.WriteEndElement();


                            //
                            m_strExpr = "UID = " + intUID;
                            // Products of this door in OrderID order. The filter is built from an
                            // integer, so it needs no quoting.
                            m_strSort = "OrderID ASC";
                            drP = objData.Tables["tblTakeoffProducts"].Select(m_strExpr, m_strSort);
                            foreach (DataRow r2 in drP)
                            {
                                // Each product element is named by its stored Category, such as
                                // Slab or Hinges, the names ParseElement_Door gave them.
                                // UpdateTakeoffRecords maps categories to display names only in a
                                // local variable, so names containing spaces, such as Weather
                                // Strip, never reach this call; XmlWriter rejects such names as
                                // element names.
                                objXmlWriter.WriteStartElement(r2[2].ToString());

                                objXmlWriter.WriteStartElement("Desc");
                                objXmlWriter.WriteString(r2[6].ToString());
                                objXmlWriter.WriteEndElement();
                                
                                objXmlWriter.WriteStartElement("Sku");
                                objXmlWriter.WriteString(r2[5].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Product");
                                objXmlWriter.WriteString(r2[3].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Price");
                                // Price and Qty are doubles turned into text with ToString, so the
                                // written number follows the current culture's format, e.g. 12.5.
                                objXmlWriter.WriteString(r2[9].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Quantity");
                                objXmlWriter.WriteString(r2[8].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Unit");
                                objXmlWriter.WriteString(r2[7].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Type");
                                objXmlWriter.WriteString(r2[10].ToString());
                                objXmlWriter.WriteEndElement();
                                
                                objXmlWriter.WriteEndElement();
                            }
                            // Door-level fields follow the products; Notes, Margin and Location
                            // come from the takeoff row r, not from a product row.
                            objXmlWriter.WriteStartElement("Notes");
                            objXmlWriter.WriteString(r[4].ToString());
                            objXmlWriter.WriteEndElement();
                            
                            // Sizeheight, Sizewidth and Sizethick come from columns 12, 14 and 13
                            // and are written for both door kinds. Height, Width and ImageID below
                            // appear only for exterior doors.
                            objXmlWriter.WriteStartElement("Sizeheight");
                            objXmlWriter.WriteString(r[12].ToString());
                            objXmlWriter.WriteEndElement();
                            
                            objXmlWriter.WriteStartElement("Sizewidth");
                            objXmlWriter.WriteString(r[14].ToString());
                            objXmlWriter.WriteEndElement();

                            objXmlWriter.WriteStartElement("Sizethick");
                            objXmlWriter.WriteString(r[13].ToString());
                            objXmlWriter.WriteEndElement();

                            // Exterior doors also carry Height from column 7 and Width from column
                            // 15; interior doors omit both elements.
                            if (strUsage.ToUpper() == "EXTDOOR")
                            {
                                objXmlWriter.WriteStartElement("Height");
                                objXmlWriter.WriteString(r[7].ToString());
                                objXmlWriter.WriteEndElement();
                                
                                objXmlWriter.WriteStartElement("Width");
                                objXmlWriter.WriteString(r[15].ToString());
                                objXmlWriter.WriteEndElement();
                            }
                            
                            objXmlWriter.WriteStartElement("Margin");
                            objXmlWriter.WriteString(r[5].ToString());
                            objXmlWriter.WriteEndElement();
                           
                            objXmlWriter.WriteStartElement("Location");
                            objXmlWriter.WriteString(r[3].ToString());
                            objXmlWriter.WriteEndElement();


                            if (strUsage.ToUpper() == "EXTDOOR")
                            {
                                objXmlWriter.WriteStartElement("ImageID");
                                objXmlWriter.WriteString(r[16].ToString());
                                objXmlWriter.WriteEndElement();
                            }

                            // Closes the ExtDoor or IntDoor element opened at the start of this
                            // case.
                            objXmlWriter.WriteEndElement();

                            break;

                        default:
                            // Non-door rows: the element is named by Usage, and each product row
                            // writes its fields directly inside it, with no wrapper per product.
                            // ParseElement_SingleItems adds exactly one product row for each such
                            // takeoff row, so each field appears once.
                            objXmlWriter.WriteStartElement(strUsage);

                            m_strExpr = "UID = " + intUID;
                            m_strSort = "OrderID ASC";
                            drP = objData.Tables["tblTakeoffProducts"].Select(m_strExpr, m_strSort);
                            foreach (DataRow r2 in drP)
                            {
                                objXmlWriter.WriteStartElement("Product");
                                objXmlWriter.WriteString(r2[3].ToString());
                                objXmlWriter.WriteEndElement();

                                // SpecialID is written for every non-door usage except Trim, and
                                // Pieces below only for Trim.
                                if (strUsage.ToUpper() != "TRIM")
                                {
                                    objXmlWriter.WriteStartElement("SpecialID");
                                    objXmlWriter.WriteString(r2[4].ToString());
                                    objXmlWriter.WriteEndElement();
                                }


                                objXmlWriter.WriteStartElement("Sku");
                                objXmlWriter.WriteString(r2[5].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Name");
                                objXmlWriter.WriteString(r2[6].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Unit");
                                objXmlWriter.WriteString(r2[7].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Price");
                                objXmlWriter.WriteString(r2[9].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Quantity");
                                objXmlWriter.WriteString(r2[8].ToString());
                                objXmlWriter.WriteEndElement();

                                // Margin, Location and Notes are taken from the parent takeoff row
                                // r, not from the product row r2.
                                objXmlWriter.WriteStartElement("Margin");
                                objXmlWriter.WriteString(r[5].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Type");
                                objXmlWriter.WriteString(r2[10].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Location");
                                objXmlWriter.WriteString(r[3].ToString());
                                objXmlWriter.WriteEndElement();

                                objXmlWriter.WriteStartElement("Notes");
                                objXmlWriter.WriteString(r[4].ToString());
                                objXmlWriter.WriteEndElement();

                                if (strUsage.ToUpper() == "TRIM")
                                {
                                    objXmlWriter.WriteStartElement("Pieces");
                                    objXmlWriter.WriteString(r2[11].ToString());
                                    objXmlWriter.WriteEndElement();
                                }

                            }

                            objXmlWriter.WriteEndElement();
                            break;
                    }
                }


                //REM Write the ending element-node for the Takeoff element to the XmlTextWriter
                objXmlWriter.WriteEndElement();

                // Closing the writer flushes its buffered output into the memory stream.
                // MemoryStream.ToArray still returns the bytes after the stream is closed, so the
                // text can be decoded after both Close calls.
                objXmlWriter.Close();
                objMemoryStream.Close();

                //Convert the memory stream to a string
                m_strData = Encoding.UTF8.GetString(objMemoryStream.ToArray());

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":DW", true, true);
                return false;
            }
            finally
            {
                // Runs after success and after failure. On success the stream was already closed,
                // and disposing it again has no further effect.
                if (objMemoryStream != null)
                {
                    objMemoryStream.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs one SQL query against the OSE SQL Server Compact database whose folder and name
        /// come from the registry, and returns column 0 of the last row read. It returns null when
        /// either registry value is empty, when the query yields no rows, or after showing the
        /// message of a thrown exception. A database NULL comes back as DBNull, not null; its
        /// ToString is empty, so the callers' IsNullOrEmpty checks still reject it.
        /// </summary>
        private object GetDbaseValueOSE(string strSQL)
        {
            string strOSE_DatabasePath = "";
            string strOSE_DatabasePathName = "";
            string strOSE_DatabaseName = "";

            string strConnectionString;

            object objValue = null;


            try
            {
                strOSE_DatabasePath = clsRegistry.ReadRegistry("OSE", "dbPath");
                if (string.IsNullOrEmpty(strOSE_DatabasePath))
                {
                    return null;
                }

                strOSE_DatabaseName = clsRegistry.ReadRegistry("OSE", "dbName");
                if (string.IsNullOrEmpty(strOSE_DatabaseName))
                {
                    return null;
                }


                // The .sdf extension is appended here, so dbName holds the bare database name:
                // path P and name N give the data source P\N.sdf.
                strOSE_DatabasePathName = "Data Source = '" + strOSE_DatabasePath + "\\" + strOSE_DatabaseName + ".sdf';";
                strConnectionString = strOSE_DatabasePathName;

                strConnectionString = strConnectionString + " Persist Security Info = False;";
                strConnectionString = strConnectionString + " Password = 'YOUR_DB_PASSWORD';";

                var conn = new SqlCeConnection();
                try
                {
                    conn.ConnectionString = strConnectionString;
                    conn.Open();

                    var cmd = conn.CreateCommand();
                    cmd.CommandText = strSQL;
                    SqlCeDataReader dr = cmd.ExecuteReader();

                    // Each row overwrites objValue, so only the first column of the last row
                    // survives. Example: three rows returned give the third row's value. The
                    // callers' queries each select a single column.
                    while (dr.Read())
                    {
                        objValue = dr.GetValue(0);
                    }

                    dr.Close();
                    conn.Close();
                    conn.Dispose();
                }
                finally
                {
                    // Disposes the connection even when Open or the query throws; the outer catch
                    // then reports the error and returns objValue as it stood.
                    if (conn != null)
                        ((IDisposable)conn).Dispose();
                }
            }
            catch (Exception e)
            {
                objMisc.displayMessage(e.Message, CLASS_TITLE + ":GDV OSE", true, true);
            }
            return objValue;
        }

        /// <summary>
        /// Parses the original takeoff file in the MVP folder of the data path. Each recognised
        /// top-level element is read whole with ReadInnerXml, which also moves the reader past it,
        /// and its inner XML goes to the matching parse method. A false result from any of them
        /// stops the read and returns false. Names are compared upper-cased, so IntDoor and INTDOOR
        /// are treated alike.
        /// </summary>
        private bool FileRead()
        {
            System.Xml.XmlTextReader objXmlReader = null;
            string strElementString;

            try
            {
                //Open input stream
                objXmlReader = new System.Xml.XmlTextReader(m_strPath_Data + @"MVP\" + strMVP_TakeoffFile_ORG);
                // With XmlResolver set to null, the reader does not fetch external DTDs or
                // entities that the file refers to.
                objXmlReader.XmlResolver = null;
                // Whitespace nodes are dropped, so the loop only steps over elements, text and end
                // tags.
                objXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                // MoveToContent lands on the root element. Its name matches no case, so the
                // default branch reads into its children.
                objXmlReader.MoveToContent();

                // Parse the file and display each of the nodes.
                while (!objXmlReader.EOF)
                {
                    strElementString = "";

                    //REM Element
                    if (objXmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        // A Misc element nested inside a door never reaches this switch, because
                        // the door's ReadInnerXml consumes it. Only a top-level Misc is parsed as
                        // a single item.
                        switch (objXmlReader.Name.ToUpper())
                        {
                            case "JOB":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_Job(strElementString))
                                {
                                    return false;
                                }
                                break;

                            case "ESTIMATOR":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_Estimator(strElementString))
                                {
                                    return false;
                                }
                                break;

                            case "CUSTOMER":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_Customer(strElementString))
                                {
                                    return false;
                                }
                                break;

                            case "INTDOOR":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_Door(strElementString, false))
                                {
                                    return false;
                                }
                                break;

                            case "EXTDOOR":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_Door(strElementString, true))
                                {
                                    return false;
                                }
                                break;

                            case "TRIM":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_SingleItems("Trim", strElementString))
                                {
                                    return false;
                                }
                                break;

                            case "HARDWARE":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_SingleItems("Hardware", strElementString))
                                {
                                    return false;
                                }
                                break;

                            case "LUMBER":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_SingleItems("Lumber", strElementString))
                                {
                                    return false;
                                }
                                break;

                            case "MISC":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_SingleItems("Misc", strElementString))
                                {
                                    return false;
                                }
                                break;

                            case "STAIR":
                                strElementString = objXmlReader.ReadInnerXml();
                                if (!ParseElement_SingleItems("Stair", strElementString))
                                {
                                    return false;
                                }
                                break;

                            // SrcApp and any unknown element are not skipped whole. Read moves
                            // into their content, so known elements nested inside an unknown
                            // element are still matched.
                            case "SRCAPP":
                            default:
                                objXmlReader.Read();
                                break;
                        }
                    }
                    else
                    {
                        // Text nodes and end tags are stepped over one at a time until the reader
                        // reaches end of file.
                        objXmlReader.Read();
                    }
                }

                // Reached only at end of file. Both tables and the member strings now hold the
                // file's data for UpdateTakeoffRecords and DataWrite.
                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":FR", true, true);
                return false;
            }
            finally
            {
                if (objXmlReader != null)
                {
                    objXmlReader.Close();
                }
            }
        }

        /// <summary>
        /// Copies the customer fields from the inner XML of the Customer element into the
        /// m_strCustomer members; members for absent elements keep the empty values from
        /// ClearMembers. The fragment is wrapped in an RE element and read back through a memory
        /// stream, the same pattern the other parse methods use.
        /// </summary>
        private bool ParseElement_Customer(string strElementString)
        {
            string objElement = "<RE>";

            System.Xml.XmlTextReader objXmlReader = null;
            System.IO.MemoryStream objMemoryStream = null;
            System.IO.StreamWriter objStreamWriter = null;

            try
            {
                //open new memorystream
                objMemoryStream = new System.IO.MemoryStream();
                //open new streamwriter
                objStreamWriter = new System.IO.StreamWriter(objMemoryStream);

                // The wrapper gives the fragment one root. Example: <Name>A</Name><City>B</City>
                // becomes <RE><Name>A</Name><City>B</City></RE>; without it the reader would fail
                // at the second top-level element.
                objElement = objElement + strElementString + "</RE>";

                objStreamWriter.Write(objElement);
                // Flush pushes the encoded bytes into the memory stream, and rewinding to position
                // 0 lets the reader start from the first byte. Without both, the reader would see
                // an empty or partial document.
                objStreamWriter.Flush();

                objMemoryStream.Position = 0;

                //Create new XmlTextReader
                objXmlReader = new System.Xml.XmlTextReader(objMemoryStream);

                objXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                // Lands on RE, which takes the default branch and steps into its children.
                objXmlReader.MoveToContent();


                // Parse the file and display each of the nodes.
                while (!objXmlReader.EOF)
                {
                    //REM Element
                    if (objXmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        bool blnEmpty = objXmlReader.IsEmptyElement;
                        switch (objXmlReader.Name.ToUpper())
                        {
                            case "ADDRESS":
                                // ReadString returns the element's text and leaves the reader on
                                // its end tag, which the else branch then steps over on the next
                                // pass.
                                m_strCustomerAddress = objXmlReader.ReadString();
                                break;

                            case "CITY":
                                m_strCustomerCity = objXmlReader.ReadString();
                                break;

                            case "CELLULAR":
                                m_strCustomerCell = objXmlReader.ReadString();
                                break;

                            case "EMAIL":
                                m_strCustomerEMail = objXmlReader.ReadString();
                                break;

                            case "FAX":
                                m_strCustomerFax = objXmlReader.ReadString();
                                break;

                            case "NAME":
                                m_strCustomerName = objXmlReader.ReadString();
                                break;

                            case "NUMBER":
                                m_strCustomerNumber = objXmlReader.ReadString();
                                break;

                            case "PHONE":
                                m_strCustomerPhone = objXmlReader.ReadString();
                                break;

                            case "STATE":
                                m_strCustomerState = objXmlReader.ReadString();
                                break;

                            case "ZIP":
                                m_strCustomerZip = objXmlReader.ReadString();
                                break;

                            default:
                                // A non-empty unknown element is entered rather than skipped, so
                                // its children are tested against the same names.
                                if (!blnEmpty)
                                {
                                    objXmlReader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        if (blnEmpty)
                        {
                            objXmlReader.Read();
                        }
                    }
                    else
                    {
                        objXmlReader.Read();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":PE C", true, true);
                return false;
            }
            finally
            {
                // Releases the writer, the stream and the reader on every path. Closing the writer
                // also closes the memory stream it wraps, so the later Close and Dispose calls on
                // the stream do nothing more.
                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                    objStreamWriter.Dispose();
                }
                if (objMemoryStream != null)
                {
                    objMemoryStream.Close();
                    objMemoryStream.Dispose();
                }
                if (objXmlReader != null)
                {
                    objXmlReader.Close();
                }
            }
        }

        /// <summary>
        /// Turns one IntDoor or ExtDoor element into one tblTakeoffs row plus one
        /// tblTakeoffProducts row per product sub-element. The door's UID is computed before
        /// parsing so products can be stored with it as they are met. The takeoff row itself is
        /// added only after the whole fragment has been read. ExtDoorYN only selects the Usage
        /// text; every field is read for either kind.
        /// </summary>
        private bool ParseElement_Door(string strElementString, bool ExtDoorYN)
        {
            int intUID = 1;
            int intOrderID = 1;

            string strName = "";
            string strType = "";
            string strBore = "";
            string strSize = "";
            string strStyle = "";
            string strSwing = "";
            string strHeight = "";

            string strSizeHt = "";
            string strSizeThick = "";
            string strSizeWidth = "";
            string strWidth = "";

            string strLocation = "";
            string strMargin = "";
            string strNotes = "";
            string strImageID = "";

            // A local variable despite its prefix. It is stored in column 1, and DataWrite and
            // UpdateTakeoffRecords use it to choose their door branches.
            string m_strUsage = "IntDoor";

            string strDataTable = "tblTakeoffs";

            string objElement = "<RE>";

            DataRow drR;

            System.Xml.XmlTextReader objXmlReader = null;
            System.IO.MemoryStream objMemoryStream = null;
            System.IO.StreamWriter objStreamWriter = null;


            try
            {
                if (ExtDoorYN == true)
                {
                    m_strUsage = "ExtDoor";
                }


                //Calc UniqueID
                m_strExpr = "UID > 0";
                // The next UID is one more than the highest existing UID, or 1 on an empty table.
                // Example: rows with UIDs 1, 2 and 5 give 6. Doors and single items share this
                // sequence, so a door that follows two trim elements gets 3.
                m_strSort = "UID DESC";
                DataRow[] drS = objData.Tables[strDataTable].Select(m_strExpr, m_strSort);
                if (drS.Length > 0)
                {
                    // The cast unboxes the Int32 UID column of the highest row returned by the
                    // descending sort.
                    intUID = (int)drS[0][0];
                    intUID = intUID + 1;
                }


                //open new memorystream
                objMemoryStream = new System.IO.MemoryStream();
                //open new streamwriter
                objStreamWriter = new System.IO.StreamWriter(objMemoryStream);

                objElement = objElement + strElementString + "</RE>";

                objStreamWriter.Write(objElement);
                objStreamWriter.Flush();

                objMemoryStream.Position = 0;

                //Create new XmlTextReader
                objXmlReader = new System.Xml.XmlTextReader(objMemoryStream);

                objXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                objXmlReader.MoveToContent();


                // Parse the file and display each of the nodes.
                while (!objXmlReader.EOF)
                {
                    string strResult = "";

                    //REM Element
                    if (objXmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        bool blnEmpty = objXmlReader.IsEmptyElement;
                        // Remembering OrderID lets the empty-element check below tell whether a
                        // product case ran.
                        int intOrderIDOld = intOrderID;
                        switch (objXmlReader.Name.ToUpper())
                        {
                            case "BORE":
                                strBore = objXmlReader.ReadString();
                                break;

                            case "HEIGHT":
                                strHeight = objXmlReader.ReadString();
                                break;

                            case "IMAGEID":
                                strImageID = objXmlReader.ReadString();
                                break;

                            case "LOCATION":
                                strLocation = objXmlReader.ReadString();
                                break;

                            case "MARGIN":
                                strMargin = objXmlReader.ReadString();
                                break;

                            case "NAME":
                                strName = objXmlReader.ReadString();
                                break;

                            case "NOTES":
                                strNotes = objXmlReader.ReadString();
                                break;

                            case "SIZE":
                                strSize = objXmlReader.ReadString();
                                break;

                            case "SIZEHEIGHT":
                                strSizeHt = objXmlReader.ReadString();
                                break;

                            case "SIZETHICK":
                                strSizeThick = objXmlReader.ReadString();
                                break;

                            case "SIZEWIDTH":
                                strSizeWidth = objXmlReader.ReadString();
                                break;

                            case "SWING":
                                strSwing = objXmlReader.ReadString();
                                break;

                            case "STYLE":
                                strStyle = objXmlReader.ReadString();
                                break;

                            case "TYPE":
                                strType = objXmlReader.ReadString();
                                break;

                            case "WIDTH":
                                strWidth = objXmlReader.ReadString();
                                break;

                            // Each product case reads the sub-element whole and passes its
                            // category name, with the capitalisation that UpdateTakeoffRecords and
                            // DataWrite compare against. The counter moves on only after a
                            // successful parse, so Slab, Hinges and Stops get OrderIDs 1, 2 and 3.
                            // A false result ends the door without adding its takeoff row, though
                            // product rows already added remain.
                            case "GENERIC":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "Generic", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            case "SLAB":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "Slab", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            case "EXTJAMBS":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "ExtJambs", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            case "INTJAMBS":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "IntJambs", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            case "HCASING":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "Hcasing", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            case "HINGES":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "Hinges", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            case "OCASING":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "Ocasing", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            case "STOPS":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "Stops", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            case "THRESHOLD":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "Threshold", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            case "WSTRIP":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "Wstrip", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            // Misc here is a door product with category Misc, separate from the
                            // top-level Misc that ParseElement_SingleItems handles.
                            case "MISC":
                                strResult = objXmlReader.ReadInnerXml();
                                if (!ParseSubElement_Product(intUID, intOrderID, "Misc", strResult))
                                {
                                    return false;
                                }
                                intOrderID = intOrderID + 1;
                                break;

                            default:
                                if (!blnEmpty)
                                {
                                    objXmlReader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        // ReadInnerXml has already stepped past an empty product element, and
                        // its case has moved OrderID on.
                        if (blnEmpty && intOrderID == intOrderIDOld)
                        {
                            // Example: an empty <Bore/> leaves OrderID unchanged, so this Read
                            // moves past it to the next sibling instead of meeting the same
                            // element again.
                            objXmlReader.Read();
                        }
                    }
                    else
                    {
                        objXmlReader.Read();
                    }
                }


                // The loop ends only at end of input, so the takeoff row is added whenever parsing
                // reaches this point without returning.
                if (objXmlReader.EOF)
                {
                    //Write TakeoffRecord

                    drR = objData.Tables[strDataTable].NewRow();
                    //
                    drR[0] = intUID;
                    drR[1] = m_strUsage;
                    drR[2] = strName;
                    drR[3] = strLocation;
                    drR[4] = strNotes;
                    drR[5] = strMargin;
                    // Door fields follow the CreateTables layout: 6 Bore, 7 Height, 8 Size, 9
                    // Style, 10 Swing, 11 Type, 12 SizeHt, 13 SizeThick, 14 SizeWidth, 15 Width
                    // and 16 ImageID. DataWrite reads them back by the same indices.
                    drR[6] = strBore;
                    drR[7] = strHeight;
                    drR[8] = strSize;
                    drR[9] = strStyle;
                    drR[10] = strSwing;
                    drR[11] = strType;
                    drR[12] = strSizeHt;
                    drR[13] = strSizeThick;
                    drR[14] = strSizeWidth;
                    drR[15] = strWidth;
                    drR[16] = strImageID;
                    objData.Tables[strDataTable].Rows.Add(drR);
                }

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":PE D", true, true);
                return false;
            }
            finally
            {
                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                    objStreamWriter.Dispose();
                }
                if (objMemoryStream != null)
                {
                    objMemoryStream.Close();
                    objMemoryStream.Dispose();
                }
                if (objXmlReader != null)
                {
                    objXmlReader.Close();
                }
            }
        }

        /// <summary>
        /// Reads Name and Number from the Estimator element's inner XML into the estimator members;
        /// all other elements are stepped through and ignored.
        /// </summary>
        private bool ParseElement_Estimator(string strElementString)
        {
            string objElement = "<RE>";

            System.Xml.XmlTextReader objXmlReader = null;
            System.IO.MemoryStream objMemoryStream = null;
            System.IO.StreamWriter objStreamWriter = null;


            try
            {
                //open new memorystream
                objMemoryStream = new System.IO.MemoryStream();
                //open new streamwriter
                objStreamWriter = new System.IO.StreamWriter(objMemoryStream);

                objElement = objElement + strElementString + "</RE>";

                objStreamWriter.Write(objElement);
                objStreamWriter.Flush();

                objMemoryStream.Position = 0;

                //Create new XmlTextReader
                objXmlReader = new System.Xml.XmlTextReader(objMemoryStream);

                objXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                objXmlReader.MoveToContent();


                // Parse the file and display each of the nodes.
                while (!objXmlReader.EOF)
                {
                    //REM Element
                    if (objXmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        bool blnEmpty = objXmlReader.IsEmptyElement;
                        switch (objXmlReader.Name.ToUpper())
                        {
                            case "NAME":
                                m_strEstimatorName = objXmlReader.ReadString();
                                break;

                            case "NUMBER":
                                m_strEstimatorNumber = objXmlReader.ReadString();
                                break;

                            default:
                                if (!blnEmpty)
                                {
                                    objXmlReader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        if (blnEmpty)
                        {
                            objXmlReader.Read();
                        }
                    }
                    else
                    {
                        objXmlReader.Read();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":PE E", true, true);
                return false;
            }
            finally
            {
                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                    objStreamWriter.Dispose();
                }
                if (objMemoryStream != null)
                {
                    objMemoryStream.Close();
                    objMemoryStream.Dispose();
                }
                if (objXmlReader != null)
                {
                    objXmlReader.Close();
                }
            }
        }

        /// <summary>
        /// Reads the ship-to address, the seven category margins, the notes and the Transaction
        /// text from the Job element's inner XML. The names match those DataWrite writes under Job,
        /// compared here in upper case.
        /// </summary>
        private bool ParseElement_Job(string strElementString)
        {
            string objElement = "<RE>";

            System.Xml.XmlTextReader objXmlReader = null;
            System.IO.MemoryStream objMemoryStream = null;
            System.IO.StreamWriter objStreamWriter = null;

            try
            {
                //open new memorystream
                objMemoryStream = new System.IO.MemoryStream();
                //open new streamwriter
                objStreamWriter = new System.IO.StreamWriter(objMemoryStream);

                objElement = objElement + strElementString + "</RE>";

                objStreamWriter.Write(objElement);
                objStreamWriter.Flush();

                objMemoryStream.Position = 0;

                //Create new XmlTextReader
                objXmlReader = new System.Xml.XmlTextReader(objMemoryStream);

                objXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                objXmlReader.MoveToContent();


                // Parse the file and display each of the nodes.
                while (!objXmlReader.EOF)
                {
                    //REM Element
                    if (objXmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        bool blnEmpty = objXmlReader.IsEmptyElement;
                        switch (objXmlReader.Name.ToUpper())
                        {
                            case "ADDRESS":
                                m_strShipToAddress = objXmlReader.ReadString();
                                break;

                            case "CITY":
                                m_strShipToCity = objXmlReader.ReadString();
                                break;

                            case "STATE":
                                m_strShipToState = objXmlReader.ReadString();
                                break;

                            case "ZIP":
                                m_strShipToZip = objXmlReader.ReadString();
                                break;


                            case "DOORMARGININT":
                                m_strMargin_IntDoors = objXmlReader.ReadString();
                                break;

                            case "DOORMARGINEXT":
                                m_strMargin_ExtDoors = objXmlReader.ReadString();
                                break;


                            case "TRIMMARGIN":
                                m_strMargin_Trim = objXmlReader.ReadString();
                                break;

                            case "LUMBERMARGIN":
                                m_strMargin_Lumber = objXmlReader.ReadString();
                                break;

                            case "MISCMARGIN":
                                m_strMargin_Misc = objXmlReader.ReadString();
                                break;

                            case "STAIRMARGIN":
                                m_strMargin_Stairs = objXmlReader.ReadString();
                                break;

                            case "HARDWAREMARGIN":
                                m_strMargin_Hardware = objXmlReader.ReadString();
                                break;


                            case "NOTES":
                                m_strNotes = objXmlReader.ReadString();
                                break;

                            case "INTNOTES":
                                m_strNotes_IntDoors = objXmlReader.ReadString();
                                break;

                            case "EXTNOTES":
                                m_strNotes_ExtDoors = objXmlReader.ReadString();
                                break;

                            case "HARDWARENOTES":
                                m_strNotes_Hardware = objXmlReader.ReadString();
                                break;

                            case "LUMBERNOTES":
                                m_strNotes_Lumber = objXmlReader.ReadString();
                                break;

                            case "MISCNOTES":
                                m_strNotes_Misc = objXmlReader.ReadString();
                                break;

                            case "STAIRNOTES":
                                m_strNotes_Stairs = objXmlReader.ReadString();
                                break;

                            // Kept in m_strTransaction; the Transaction value DataWrite sends does
                            // not come from it.
                            case "TRANSACTION":
                                m_strTransaction = objXmlReader.ReadString();
                                break;

                            case "TRIMNOTES":
                                m_strNotes_Trim = objXmlReader.ReadString();
                                break;

                            default:
                                if (!blnEmpty)
                                {
                                    objXmlReader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        if (blnEmpty)
                        {
                            objXmlReader.Read();
                        }
                    }
                    else
                    {
                        objXmlReader.Read();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":PE J", true, true);
                return false;
            }
            finally
            {
                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                    objStreamWriter.Dispose();
                }
                if (objMemoryStream != null)
                {
                    objMemoryStream.Close();
                    objMemoryStream.Dispose();
                }
                if (objXmlReader != null)
                {
                    objXmlReader.Close();
                }
            }
        }

        /// <summary>
        /// Turns one Trim, Hardware, Lumber, Misc or Stair element into one tblTakeoffs row and
        /// exactly one tblTakeoffProducts row that share a new UID, with OrderID 1. strUsage is the
        /// capitalised name FileRead passes and becomes the row's Usage. The product fields sit
        /// directly in the element, so a repeated Product or Price element overwrites the earlier
        /// value instead of adding a row.
        /// </summary>
        private bool ParseElement_SingleItems(string strUsage, string strElementString)
        {
            int intUID = 1;
            int intOrderID = 1;

            double dblQuantity = 0;
            double dblPrice = 0;

            string strProduct = "";
            string strSpecialID = "";
            string strSku = "";

            string strName = "";
            string strCategory = "";
            string strType = "";
            string strUnit = "";

            string strLocation = "";
            string strMargin = "";
            string strNotes = "";
            string strPieces = "";

            string strDescription = "";


            string strDataTable = "tblTakeoffs";
            string objElement = "<RE>";

            System.Xml.XmlTextReader objXmlReader = null;
            System.IO.MemoryStream objMemoryStream = null;
            System.IO.StreamWriter objStreamWriter = null;


            try
            {
                //Calc UniqueID
                m_strExpr = "UID > 0";
                // Same UID rule as ParseElement_Door, so doors and single items share one
                // increasing sequence.
                m_strSort = "UID DESC";
                DataRow[] drS = objData.Tables[strDataTable].Select(m_strExpr, m_strSort);
                if (drS.Length > 0)
                {
                    intUID = (int)drS[0][0];
                    intUID = intUID + 1;
                }


                //open new memorystream
                objMemoryStream = new System.IO.MemoryStream();
                //open new streamwriter
                objStreamWriter = new System.IO.StreamWriter(objMemoryStream);

                objElement = objElement + strElementString + "</RE>";

                objStreamWriter.Write(objElement);
                objStreamWriter.Flush();

                objMemoryStream.Position = 0;

                //Create new XmlTextReader
                objXmlReader = new System.Xml.XmlTextReader(objMemoryStream);

                objXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                objXmlReader.MoveToContent();


                // Parse the file and display each of the nodes.
                while (!objXmlReader.EOF)
                {
                    string strResult = "";

                    //REM Element
                    if (objXmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        bool blnEmpty = objXmlReader.IsEmptyElement;
                        switch (objXmlReader.Name.ToUpper())
                        {
                            case "LOCATION":
                                strLocation = objXmlReader.ReadString();
                                break;

                            case "MARGIN":
                                strMargin = objXmlReader.ReadString();
                                break;

                            case "NAME":
                                // The Name element becomes the product Description. The takeoff
                                // row's Name column stays empty, and UpdateTakeoffRecords uses
                                // Location, not Name, as the CPhase for these usages.
                                strDescription = objXmlReader.ReadString();
                                break;

                            case "NOTES":
                                strNotes = objXmlReader.ReadString();
                                break;

                            case "PIECES":
                                strPieces = objXmlReader.ReadString();
                                break;

                            case "PRODUCT":
                                strProduct = objXmlReader.ReadString();
                                break;

                            case "PRICE":
                                strResult = objXmlReader.ReadString();
                                // Price and Quantity are parsed only when the text is present and
                                // testForNonNumericCharacters returns false; otherwise they stay
                                // 0. double.Parse uses the current culture, so 12.50 gives 12.5
                                // only where the dot is the decimal separator.
                                if (!string.IsNullOrEmpty(strResult))
                                {
                                    if (!objMisc.testForNonNumericCharacters(strResult, true, false))
                                    {
                                        dblPrice = double.Parse(strResult);
                                    }
                                }
                                break;

                            case "QUANTITY":
                                strResult = objXmlReader.ReadString();
                                if (!string.IsNullOrEmpty(strResult))
                                {
                                    if (!objMisc.testForNonNumericCharacters(strResult, true, false))
                                    {
                                        dblQuantity = double.Parse(strResult);
                                    }
                                }
                                break;

                            case "SPECIALID":
                                strSpecialID = objXmlReader.ReadString();
                                break;

                            case "SKU":
                                strSku = objXmlReader.ReadString();
                                break;

                            case "TYPE":
                                strType = objXmlReader.ReadString();
                                break;

                            case "UNIT":
                                strUnit = objXmlReader.ReadString();
                                break;

                            default:
                                if (!blnEmpty)
                                {
                                    objXmlReader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        if (blnEmpty)
                        {
                            objXmlReader.Read();
                        }
                    }
                    else
                    {
                        objXmlReader.Read();
                    }
                }


                if (objXmlReader.EOF)
                {
                    DataRow drR = objData.Tables[strDataTable].NewRow();
                    //
                    drR[0] = intUID;
                    drR[1] = strUsage;
                    drR[2] = strName;
                    drR[3] = strLocation;
                    drR[4] = strNotes;
                    drR[5] = strMargin;
                    // Door-only columns 6 to 16 are set to empty strings for non-door rows.
                    drR[6] = "";
                    drR[7] = "";
                    drR[8] = "";
                    drR[9] = "";
                    drR[10] = "";
                    drR[11] = "";
                    drR[12] = "";
                    drR[13] = "";
                    drR[14] = "";
                    drR[15] = "";
                    drR[16] = "";
                    objData.Tables[strDataTable].Rows.Add(drR);


                    // The same UID links this product row to the takeoff row just added. Category
                    // stays empty for single items, and UpdateTakeoffRecords looks the category up
                    // from Type instead.
                    strDataTable = "tblTakeoffProducts";

                    drR = objData.Tables[strDataTable].NewRow();
                    //
                    drR[0] = intUID;
                    drR[1] = intOrderID;
                    drR[2] = strCategory;
                    drR[3] = strProduct;
                    drR[4] = strSpecialID;
                    drR[5] = strSku;
                    drR[6] = strDescription;
                    drR[7] = strUnit;
                    drR[8] = dblQuantity;
                    drR[9] = dblPrice;
                    drR[10] = strType;
                    drR[11] = strPieces;
                    objData.Tables[strDataTable].Rows.Add(drR);
                }

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":PE SI", true, true);
                return false;
            }
            finally
            {
                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                    objStreamWriter.Dispose();
                }
                if (objMemoryStream != null)
                {
                    objMemoryStream.Close();
                    objMemoryStream.Dispose();
                }
                if (objXmlReader != null)
                {
                    objXmlReader.Close();
                }
            }
        }

        /// <summary>
        /// Extracts one labelled value from the pipe-separated estimator notes. ID -1 selects
        /// Transaction: and -2 selects ShipDate:; any other ID returns empty. iPad is the label
        /// length, 12 and 9 characters, and is removed after cutting the text at the label.
        /// Example: Transaction: Estimate | ShipDate: x gives Estimate. A missing label returns
        /// empty; null notes throw inside the try, show the message and also return empty.
        /// </summary>
        private string ParseEstimatorNotes(int iReportID, string strEstimatorNotes)
        {
            int iStart = -1;
            int iPad = 0;
            string strFind = "";
            string strData = "";
            try
            {
                switch (iReportID)
                {
                    case -2:
                        strFind = "ShipDate:";
                        iPad = 9;
                        break;

                    case -1:
                        strFind = "Transaction:";
                        iPad = 12;
                        break;
                }

                if (string.IsNullOrEmpty(strFind))
                {
                    return "";
                }

                // The search is case-sensitive and stops at the first occurrence of the label.
                iStart = strEstimatorNotes.IndexOf(strFind);
                if (iStart == -1)
                {
                    return "";
                }

                strData = strEstimatorNotes.Substring(iStart);
                strData = strData.Remove(0, iPad);


                iStart = -1;

                // The value runs to the next pipe, or to the end when there is no later pipe.
                iStart = strData.IndexOf("|");
                // Example: after the label is removed, ' Estimate | ShipDate: x' is cut to '
                // Estimate ', and the Trim below gives Estimate.
                if (iStart >= 0)
                {
                    strData = strData.Remove(iStart);
                }

                strData = strData.Trim();
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":PEN", true, true);
            }

            return strData;
        }

        /// <summary>
        /// Adds one tblTakeoffProducts row for a door product from its inner XML. The row is keyed
        /// by the door's UID and the OrderID chosen by ParseElement_Door, and strDoorCatagory is
        /// stored as Category. Desc fills the Description column. Absent elements leave empty
        /// strings, and an absent or non-numeric Price or Quantity leaves 0.
        /// </summary>
        private bool ParseSubElement_Product(int iUID, int iOrderID, string strDoorCatagory, string strElementString)
        {
            double dblPrice = 0;
            double dblQuantity = 0;

            string strProduct = "";
            string strSpecialID = "";
            string strSKU = "";
            string strDescription = "";
            string strPieces = "";
            string strUnit = "";
            string strType = "";

            DataRow drR;
            string strDataTable = "tblTakeoffProducts";

            string objElement = "<RE>";

            System.Xml.XmlTextReader objXmlReader = null;
            System.IO.MemoryStream objMemoryStream = null;
            System.IO.StreamWriter objStreamWriter = null;


            try
            {
                //open new memorystream
                objMemoryStream = new System.IO.MemoryStream();
                //open new streamwriter
                objStreamWriter = new System.IO.StreamWriter(objMemoryStream);

                objElement = objElement + strElementString + "</RE>";

                objStreamWriter.Write(objElement);
                objStreamWriter.Flush();

                objMemoryStream.Position = 0;

                //Create new XmlTextReader
                objXmlReader = new System.Xml.XmlTextReader(objMemoryStream);

                objXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
                objXmlReader.MoveToContent();


                // Parse the file and display each of the nodes.
                while (!objXmlReader.EOF)
                {
                    string strResult = "";

                    //REM Element
                    if (objXmlReader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        bool blnEmpty = objXmlReader.IsEmptyElement;
                        switch (objXmlReader.Name.ToUpper())
                        {
                            case "DESC":
                                strDescription = objXmlReader.ReadString();
                                break;

                            case "PIECES":
                                strPieces = objXmlReader.ReadString();
                                break;

                            // Numeric elements are converted only when present and accepted by
                            // testForNonNumericCharacters, under the current culture's number
                            // format.
                            case "PRICE":
                                strResult = objXmlReader.ReadString();
                                if (!string.IsNullOrEmpty(strResult))
                                {
                                    if (!objMisc.testForNonNumericCharacters(strResult, true, false))
                                    {
                                        dblPrice = double.Parse(strResult);
                                    }
                                }
                                break;

                            case "PRODUCT":
                                strProduct = objXmlReader.ReadString();
                                break;

                            case "QUANTITY":
                                strResult = objXmlReader.ReadString();
                                if (!string.IsNullOrEmpty(strResult))
                                {
                                    if (!objMisc.testForNonNumericCharacters(strResult, true, false))
                                    {
                                        dblQuantity = double.Parse(strResult);
                                    }
                                }
                                break;

                            case "SKU":
                                strSKU = objXmlReader.ReadString();
                                break;

                            case "SPECIALID":
                                strSpecialID = objXmlReader.ReadString();
                                break;

                            case "TYPE":
                                strType = objXmlReader.ReadString();
                                break;

                            case "UNIT":
                                strUnit = objXmlReader.ReadString();
                                break;

                            default:
                                if (!blnEmpty)
                                {
                                    objXmlReader.Read();
                                }
                                break;
                        }

                        // An empty element has no text to read past, so step over it here.
                        if (blnEmpty)
                        {
                            objXmlReader.Read();
                        }
                    }
                    else
                    {
                        objXmlReader.Read();
                    }
                }


                // As in the other parse methods, the loop ends only at end of input, so the
                // product row is written whenever parsing gets this far.
                if (objXmlReader.EOF)
                {
                    drR = objData.Tables[strDataTable].NewRow();
                    //
                    drR[0] = iUID;
                    drR[1] = iOrderID;
                    drR[2] = strDoorCatagory;
                    drR[3] = strProduct;
                    drR[4] = strSpecialID;
                    drR[5] = strSKU;
                    drR[6] = strDescription;
                    drR[7] = strUnit;
                    drR[8] = dblQuantity;
                    drR[9] = dblPrice;
                    drR[10] = strType;
                    drR[11] = strPieces;
                    objData.Tables[strDataTable].Rows.Add(drR);
                }

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":PSE P", true, true);
                return false;
            }
            finally
            {
                if (objStreamWriter != null)
                {
                    objStreamWriter.Close();
                    objStreamWriter.Dispose();
                }
                if (objMemoryStream != null)
                {
                    objMemoryStream.Close();
                    objMemoryStream.Dispose();
                }
                if (objXmlReader != null)
                {
                    objXmlReader.Close();
                }
            }
        }

        /// <summary>
        /// Reads the data folder from the QG DataPath registry value, which the MVP file path in
        /// Validate and FileRead builds on.
        /// </summary>
        private void SetPaths()
        {
            //Set the data path from registry
            try
            {
                m_strPath_Data = "";
                m_strPath_Data = clsRegistry.ReadRegistry("QG", "DataPath");
                if (string.IsNullOrEmpty(m_strPath_Data))
                {
                    // Used when the registry value is missing or empty. It ends with a separator,
                    // which the MVP subfolder concatenation needs.
                    m_strPath_Data = @"C:\Users\Public\Documents\Zenvono\QG\";
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":SP", true, true);
            }
        }

        /// <summary>
        /// For each product row, finds the single quote order row that describes the same item and
        /// copies its price and quantity onto the product row. The match uses four keys: Usage, a
        /// display label per takeoff kind; CPhase, made of Location and Name for doors and Location
        /// alone otherwise; Status, the product category, mapped for doors or looked up in the OSE
        /// database otherwise; and ProductSku. Zero or several matches show a message box and
        /// return false.
        /// </summary>
        private bool UpdateTakeoffRecords()
        {
            DataRow[] drT;
            int iContractor;
            string strUsage;
            string strName;

            string strLocation;
            string strLocation_Text;

            string strStatus;
            string strCategory;
            string strSku;
            string strDataType;
            double dblPrice;
            double dblQuantity;
            object objTemp;
            int iProductID;


            try
            {
                foreach (DataRow r in objData.Tables["tblTakeoffs"].Rows)
                {
                    iContractor = 0;
                    strName = "";
                    strStatus = "";
                    strLocation = "";
                    strLocation_Text = "";

                    // iContractor holds the takeoff UID, used below to select this row's products.
                    iContractor = (int)r[0];
                    strUsage = r[1].ToString();
                    strName = r[2].ToString();
                    strLocation = r[3].ToString();

                    //Usage,
                    switch (strUsage.ToUpper())
                    {
                        case "EXTDOOR":
                            strLocation_Text = "Exterior Doors";
                            // Example: an ExtDoor row with Location Front and Name Entry gives
                            // Usage Exterior Doors and CPhase Front Entry.
                            strName = strLocation + " " + strName;
                            break;

                        case "INTDOOR":
                            strLocation_Text = "Interior Doors";
                            strName = strLocation + " " + strName;
                            break;

                        case "HARDWARE":
                            strLocation_Text = "Hardware";
                            strName = strLocation;
                            break;

                        case "LUMBER":
                            strLocation_Text = "Lumber";
                            strName = strLocation;
                            break;

                        case "MISC":
                            strLocation_Text = "Misc";
                            strName = strLocation;
                            break;

                        case "STAIR":
                            strLocation_Text = "Stairs";
                            strName = strLocation;
                            break;

                        case "TRIM":
                            strLocation_Text = "Interior Trim";
                            strName = strLocation;
                            break;

                        // An unrecognised Usage leaves both the Usage text and CPhase empty, so
                        // its products can match only quote rows where both fields are empty.
                        default:
                            strName = "";
                            break;
                    }


                    // Products of this takeoff row; order does not matter here because each row is
                    // updated on its own.
                    m_strExpr = "UID = " + iContractor;
                    drT = objData.Tables["tblTakeoffProducts"].Select(m_strExpr);
                    foreach (DataRow r2 in drT)
                    {
                        dblPrice = 0;
                        dblQuantity = 0;

                        strStatus = "";
                        strSku = "";
                        strDataType = "";

                        strCategory = r2[2].ToString();

                        strSku = r2[5].ToString();

                        strDataType = r2[10].ToString();

                        //tblTakeoffProducts, Category 
                        switch (strUsage.ToUpper())
                        {
                            case "EXTDOOR":
                                // Door categories are renamed only in this local copy; column 2
                                // keeps the stored name that DataWrite uses as an element name.
                                // Categories with no mapping, such as Slab or Hinges, are matched
                                // under their stored name.
                                if (strCategory.ToUpper() == "EXTJAMBS")
                                {
                                    strCategory = "Exterior Jambs";
                                }
                                if (strCategory.ToUpper() == "WSTRIP")
                                {
                                    strCategory = "Weather Strip";
                                }

                                if (strCategory.ToUpper() == "GENERIC")
                                {
                                    strCategory = "Misc";
                                }
                                strStatus = strCategory;
                                break;

                            case "INTDOOR":
                                if (strCategory.ToUpper() == "INTJAMBS")
                                {
                                    strCategory = "Jambs";
                                }

                                if (strCategory.ToUpper() == "GENERIC")
                                {
                                    strCategory = "Misc";
                                }
                                strStatus = strCategory;
                                break;

                            default:
                                // For other usages, the Type column must hold an integer category
                                // ID. Empty or non-numeric text makes Convert.ToInt32 throw, and
                                // the method returns false through the catch. A category ID with
                                // no row in the table leaves Status empty.
                                iProductID = Convert.ToInt32(strDataType);

                                m_strSQL = "SELECT DisplayName FROM tblCommon_ProductCategories WHERE ID = " + iProductID;
                                objTemp = GetDbaseValueOSE(m_strSQL);
                                if (objTemp != null)
                                {
                                    strStatus = objTemp.ToString();
                                }
                                break;
                        }


                        // Single quotes are doubled so that values containing an apostrophe stay
                        // inside the DataTable filter literals. Example: CPhase O'Neil appears as
                        // 'O''Neil' in the expression.
                        m_strExpr = "Usage = '" + strLocation_Text.Replace("'", "''") + "' AND CPhase = '" + strName.Replace("'", "''")
                                    + "' AND Status = '" + strStatus.Replace("'", "''") + "' AND ProductSku = '" + strSku.Replace("'", "''") + "'";

                        DataRow[] objRow = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);
                        // Exactly one order row must match. None or several stop the whole update
                        // with a message listing the four keys, and rows already updated keep
                        // their new values.
                        if (objRow.Length != 1)
                        {
                            if (objRow.Length == 0)
                            {
                                m_strMsg = "No Matching record found on record";
                            }
                            else
                            {
                                m_strMsg = "Mis-Matching records found on record";
                            }

                            m_strMsg = m_strMsg + "\nUsage: " + strLocation_Text;
                            m_strMsg = m_strMsg + "\nCPhase: " + strName;
                            m_strMsg = m_strMsg + "\nCategory: " + strStatus;
                            m_strMsg = m_strMsg + "\nSku: " + strSku;
                            //
                            m_strMsg = m_strMsg + "\nOperation Cancelled !";

                            MessageBox.Show(m_strMsg, "Update Takeoff record", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }

                        foreach (DataRow r3 in objRow)
                        {
                            // The casts unbox, so the quote table's columns 6 and 8 must hold
                            // doubles. With one matching row, the loop assigns once.
                            dblPrice = (double)r3[6];
                            dblQuantity = (double)r3[8];
                        }

                        // Overwrites Qty and Price, columns 8 and 9, with the quote's values,
                        // which DataWrite then sends.
                        r2[8] = dblQuantity;
                        r2[9] = dblPrice;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":UTR", true, true);
                return false;
            }
        }

        /// <summary>
        /// Checks that the quote can be uploaded and gathers what the later steps need. It returns
        /// 1 to continue; 0 when the message already shown is enough (not an estimate, nothing to
        /// upload, or CANCEL from the login dialog); and -1 for configuration or data errors, after
        /// which UploadQuote adds its own error box. Checks run in order and stop at the first
        /// failure, so fields for later checks stay empty.
        /// </summary>
        private int Validate()
        {
            int iValidationReturn = 1;

            object objTemp = null;

            try
            {
                // The notes must carry Transaction: Estimate; the comparison ignores case.
                string strType = ParseEstimatorNotes(-1, objQuote.QuoteEstimatorNotes);
                if (strType.ToUpper() != "ESTIMATE")
                {
                    m_strMsg = "Only Estimates can be Uploaded.\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Validate", true, false);
                    return 0;
                }

                //REM Must have matching orders before continuing
                if (objQuote.dsQuote.Tables["tblOrder"].Rows.Count == 0)
                {
                    // An empty tblOrder would leave nothing for UpdateTakeoffRecords to match
                    // against.
                    m_strMsg = "No records to Upload.\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Validate", true, false);
                    return 0;
                }


                //REM confirm OSE database from Registry
                if (!ConfirmOSE())
                {
                    m_strMsg = "OSE Database cannot be found.\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Validate", true, true);
                    return -1;
                }

                //Get URL_Upload
                objTemp = null;
                // The first column of the last row returned supplies the upload URL. A missing
                // value or a database NULL both leave strURL empty, and validation fails.
                m_strSQL = "SELECT URL_Upload FROM tblCommon_WEB";
                objTemp = GetDbaseValueOSE(m_strSQL);
                if (objTemp != null)
                {
                    strURL = objTemp.ToString();
                }
                if (string.IsNullOrEmpty(strURL))
                {
                    m_strMsg = "Invalid WEB Address.\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Validate", true, true);
                    return -1;
                }


                //Get TakeoffID
                iTakeoffID = objQuote.iMisc1;
                // iMisc1 of the quote carries the takeoff ID; zero is rejected before any log
                // lookup.
                if (iTakeoffID == 0)
                {
                    m_strMsg = "Invalid Takeoff ID\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Validate", true, true);
                    return -1;
                }


                //Takeoff Name
                objTemp = null;
                // The takeoff name is passed to the upload call and used in the result messages.
                m_strSQL = "SELECT TakeoffName FROM tblMVP_TakeoffDownloadLOG WHERE TakeoffID = " + iTakeoffID;
                objTemp = GetDbaseValueOSE(m_strSQL);
                if (objTemp != null)
                {
                    strTakeoffName = objTemp.ToString();
                }
                if (string.IsNullOrEmpty(strTakeoffName))
                {
                    m_strMsg = "Invalid Takeoff Name\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Validate", true, true);
                    return -1;
                }


                // iValidationReturn is reused to hold objQuote.iMisc2, the ID of the tblCommon_POS
                // row holding the login. Validate returns only literal values, so this does not
                // change its result.
                iValidationReturn = objQuote.iMisc2;


                //Get User Name
                objTemp = null;
                m_strSQL = "SELECT WebPortalLoginName FROM tblCommon_POS WHERE ID = " + iValidationReturn;
                objTemp = GetDbaseValueOSE(m_strSQL);
                if (objTemp != null)
                {
                    strLoginName = objTemp.ToString();
                }
                //
                objTemp = null;
                m_strSQL = "SELECT WebPortalLoginPswrd FROM tblCommon_POS WHERE ID = " + iValidationReturn;
                objTemp = GetDbaseValueOSE(m_strSQL);
                if (objTemp != null)
                {
                    strLoginPswrd = objTemp.ToString();
                }
                //
                if (string.IsNullOrEmpty(strLoginName) || string.IsNullOrEmpty(strLoginPswrd))
                {
                    // When either stored value is empty, the dialog asks for both, and its values
                    // replace the stored ones. A login name of CANCEL in any case returns 0; an
                    // empty name or password afterwards returns -1.
                    var objfrmWebServiceLogin = new frmWebServiceLogin("MVP Login");
                    objfrmWebServiceLogin.ShowDialog();

                    strLoginName = objfrmWebServiceLogin.strLoginName;
                    strLoginPswrd = objfrmWebServiceLogin.strLoginPswrd;
                    objfrmWebServiceLogin.Dispose();

                    if (strLoginName.ToUpper() == "CANCEL")
                    {
                        return 0;
                    }

                    if (string.IsNullOrEmpty(strLoginName) || string.IsNullOrEmpty(strLoginPswrd))
                    {
                        m_strMsg = "Invalid Login.\nOperation Cancelled !";
                        objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Validate", true, true);
                        return -1;
                    }
                }


                //Get Takeoff File Name
                objTemp = null;
                // The Name column of the download log gives the original file's name under the MVP
                // folder.
                m_strSQL = "SELECT Name FROM tblMVP_TakeoffDownloadLOG WHERE TakeoffID = " + iTakeoffID;
                objTemp = GetDbaseValueOSE(m_strSQL);
                if (objTemp != null)
                {
                    strMVP_TakeoffFile_ORG = objTemp.ToString();
                }
                if (string.IsNullOrEmpty(strMVP_TakeoffFile_ORG))
                {
                    m_strMsg = "Original Takeoff not found(1)\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Validate", true, true);
                    return -1;
                }
                // An .xml ending is added when missing, e.g. Job1 becomes Job1.xml.
                if (!strMVP_TakeoffFile_ORG.EndsWith(".xml"))
                {
                    strMVP_TakeoffFile_ORG = strMVP_TakeoffFile_ORG + ".xml";
                }
                // The file must exist at the data path followed by MVP\ and the file name, the
                // same path FileRead opens.
                if (!File.Exists(m_strPath_Data + @"MVP\" + strMVP_TakeoffFile_ORG))
                {
                    m_strMsg = "Original Takeoff not found(2)\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Validate", true, true);
                    return -1;
                }


                return 1;
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":Val", true, true);
                return -1;

            }
        }

        #region Methods

        /// <summary>
        /// Entry point for the upload. Each step returns early on failure after showing its own
        /// message. The finally block restores the cursor and clears the status text on every exit,
        /// including the returns taken before the wait cursor was set.
        /// </summary>
        public void UploadQuote()
        {
            int iReturn = -1;

            try
            {
                ClearMembers();

                objSBPanel.Text = "Validating !";

                iReturn = Validate();
                // 0 means Validate has already told the user why, so nothing more is shown.
                if (iReturn == 0)
                {
                    return;
                }
                if (iReturn == -1)
                {
                    m_strMsg = "Validation Errors.See LOG.\nOperation Cancelled !";
                    MessageBox.Show(m_strMsg, "Upload MVP Takeoff", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The wait cursor is set only after validation, so a login dialog opened by
                // Validate appears with the normal cursor.
                Cursor.Current = Cursors.WaitCursor;

                var objclsDB_SQL = new clsDB_SQL();

                // The three steps below depend on each other: FileRead fills the tables,
                // UpdateTakeoffRecords changes their prices and quantities, and DataWrite
                // serialises the result.
                objSBPanel.Text = "Preparing Data !";
                iReturn = -1;

                //REM Read File
                if (!FileRead())
                {
                    m_strMsg = "Data Read Error(1).\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, "Upload Takeoff", true, true);
                    return;
                }

                //REM Update Takeoff Records
                if (!UpdateTakeoffRecords())
                {
                    m_strMsg = "Data Update Error.\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, "Upload Takeoff", true, true);
                    return;
                }

                //REM Write XML
                if (!DataWrite())
                {
                    m_strMsg = "Data Write Error(1).\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, "Upload Takeoff", true, true);
                    return;
                }
                // A successful write must also have produced text; an empty m_strData stops the
                // upload.
                if (string.IsNullOrEmpty(m_strData))
                {
                    m_strMsg = "Data Write Error(2).\nOperation Cancelled !";
                    objMisc.displayMessage(m_strMsg, "Upload Takeoff", true, true);
                    return;
                }


                objSBPanel.Text = "Uploading Quote to MVP !";
                // The calling-app and status constants go to the web service as they are. The call
                // receives the login, URL, takeoff ID and name from Validate and the XML text from
                // DataWrite, and only a return of 1 counts as success.
                var objWS = new ValvoRio.clsWebService(MVP_WEB_SERVICE_CALLING_APP_ID);
                iReturn = objWS.UploadTakeoff(MVP_STATUS_ID, strLoginName, strLoginPswrd, strURL, iTakeoffID, strTakeoffName, m_strData);
                if (iReturn == 1)
                {
                    m_strMsg = strTakeoffName + " Uploaded !";
                    objMisc.displayMessage(m_strMsg, CLASS_TITLE + ":Upload Takeoff", false, true);
                }
                else
                {
                    m_strMsg = "Error Uploading Takeoff " + strTakeoffName + " !\n(ID: " + iTakeoffID + ")";
                    objMisc.displayMessage(m_strMsg, "Upload Takeoff", true, true);
                }
            }
            catch (Exception ex)
            {
                objMisc.displayMessage(ex.Message, CLASS_TITLE + ":UpQ", true, true);

            }
            finally
            {
                // Runs on every exit path, restoring the default cursor and clearing the stage
                // text in the status bar.
                Cursor.Current = Cursors.Default;

                objSBPanel.Text = "";
            }
        }

        #endregion
    }
}
