/*
 * Builds an XML document of list discounts, customer product discounts and products, gzips it and
 * sends it to a web service after validating the user's login, reporting progress on a status
 * strip. UPLOAD picks the path by point-of-sale name and calls Upload_MSP. Upload_MSP first
 * ensures three product tables exist in the private DataSet m_objDS (CreateTables_MSP) and fills
 * them from the local database whose location comes from the shared clsData (Populate_MSP). It
 * then reads both those cached tables and the IP_* tables of clsData while writing the XML. The
 * public UPLOAD returns false instead of throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Drawing;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Core;

using ValvoRio;

namespace LorvaFen
{
    class clsUpload
    {
        /// <summary>
        /// Prefix for the source tag passed with each log message.
        /// </summary>
        const string CLASS_TITLE = "C_UL";
        /// <summary>
        /// Passed to the clsWebService constructor to identify the calling application.
        /// </summary>
        const int MVP_WEB_SERVICE_CALLING_APP_ID = 1;
        /// <summary>
        /// Written as the Version element of the XML; its ToString gives "1".
        /// </summary>
        const double OPTIONS_VERSION = 1.0;

        private string m_strMsg;
        /// <summary>
        /// Filter expression shared by the DataTable.Select calls; it is overwritten at each
        /// lookup, so its value only matters right after it is set.
        /// </summary>
        private string m_strExpr;
        private string m_strSort;
        private string m_strSQL;
        /// <summary>
        /// Holds tblCommon_Images, tblCommon_Product and tblCommon_ProductDetails for as long as
        /// this object lives; tables created once are kept across later uploads.
        /// </summary>
        private DataSet m_objDS;
        private clsMessaging objMsg;
        /// <summary>
        /// Shared data holder whose objData DataSet supplies tblAppDetails and the IP_* discount
        /// tables.
        /// </summary>
        private clsData m_objData;

        private ToolStripLabel tbLabel2; // StatusStrip status display
        private StatusStrip statusStrip1;

        #region Constructs & Destructs

        public clsUpload(clsData objData, StatusStrip objStatusStrip, ToolStripLabel objLabel)
        //      * * * * * * * * *
        {
            objMsg = new clsMessaging();
            m_objDS = new DataSet();
            m_objData = objData;
            statusStrip1 = objStatusStrip;
            tbLabel2 = objLabel;
        }

        #endregion // End Constructs & Destructs

        #region Image Methods

        /// <summary>
        /// Reads the image file, re-encodes it into memory and returns the bytes as Base64. An
        /// empty or null name returns "", as does any load or save error, which is logged instead.
        /// </summary>
        private string ConvertImage_BinaryToStringValue(string strFileName)
        //      * * * * * * * * * * * * * * * * * * * * * * * * * * * * 
        {
            string strResult = "";
            try
            {
                if (String.IsNullOrEmpty(strFileName))
                    return strResult;

                Image img = Image.FromFile(strFileName); // Get image from local disc
                MemoryStream ms = new MemoryStream(); // Convert Image into Memory Stream (Binary Data)
                // Saving with img.RawFormat keeps the image's own file format in the byte array.
                img.Save(ms, img.RawFormat);
                byte[] idata = ms.ToArray(); // Convert Memory Stream into Byte Array & Base64 Encode it
                strResult = System.Convert.ToBase64String(idata);
            }
            catch (Exception e)
            {
                objMsg.writeMessageToFile(e.Message, CLASS_TITLE + ":CI BTS", true);
            }
            return strResult;
        }

        #endregion // Image Related Methods

        #region MS Product Methods  /////////////////////////////////////////////////

        /// <summary>
        /// Adds only the tables that are missing, so a second call leaves existing tables and their
        /// rows untouched. The column types set here are the ones the (Int32) and (double) casts in
        /// Upload_MSP expect. MSG_NUM records the step reached (1, 2 or 3 for images, product and
        /// details) and is logged if adding a table throws.
        /// </summary>
        private bool CreateTables_MSP()
        //      * * * * * * * * * * * * * * *
        {
            int MSG_NUM = 1;
            try
            {
                DataTable dt_I, dt_P, dt_PD;
                if (m_objDS.Tables["tblCommon_Images"] == null)
                {
                    dt_I = new DataTable("tblCommon_Images");
                    dt_I.Columns.Add(new DataColumn("ImageID", typeof(Int32)));
                    dt_I.Columns.Add(new DataColumn("ImageFileName", typeof(string)));
                    m_objDS.Tables.Add(dt_I);
                }
                MSG_NUM += 1;
                if (m_objDS.Tables["tblCommon_Product"] == null)
                {
                    dt_P = new DataTable("tblCommon_Product");
                    dt_P.Columns.Add(new DataColumn("ProductID", typeof(Int32)));
                    dt_P.Columns.Add(new DataColumn("UserSku", typeof(string)));
                    dt_P.Columns.Add(new DataColumn("UserDescription", typeof(string)));
                    dt_P.Columns.Add(new DataColumn("Unit", typeof(string)));
                    dt_P.Columns.Add(new DataColumn("ListPrice", typeof(Double)));
                    m_objDS.Tables.Add(dt_P);
                }
                MSG_NUM += 1;

                if (m_objDS.Tables["tblCommon_ProductDetails"] == null)
                {
                    dt_PD = new DataTable("tblCommon_ProductDetails");
                    dt_PD.Columns.Add(new DataColumn("ProductID", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("ImageName", typeof(string)));
                    dt_PD.Columns.Add(new DataColumn("Width", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("Width_16", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("Height", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("Height_16", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("Thickness", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("Thickness_16", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("Length", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("Length_In", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("Length_16", typeof(Int32)));
                    dt_PD.Columns.Add(new DataColumn("RndValue", typeof(Double)));
                    dt_PD.Columns.Add(new DataColumn("UnitQty", typeof(Double)));
                    m_objDS.Tables.Add(dt_PD);
                }
                return true;
            }
            catch (Exception e)
            {
                m_strMsg = e.Message + ". error on Process " + MSG_NUM;
                objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":CT MSP", true);
                return false;
            }
        }

        /// <summary>
        /// Returns column 0 of the tblCommon_Images row whose ImageFileName matches, or 0 when the
        /// name is empty, nothing matches or the lookup throws. With several matches the last one
        /// found wins.
        /// </summary>
        private int GetImageID(string strName)
        //     * * * * * * * * * * * * * * * * * *
        {
            int iImageID = 0;
            string strTbl = "tblCommon_Images";
            try
            {
                if (String.IsNullOrEmpty(strName))
                    return 0;

                // Single quotes are doubled for the Select expression: door's.png becomes
                // ImageFileName = 'door''s.png'.
                m_strExpr = "ImageFileName = '" + strName.Replace("'", "''") + "'";
                DataRow[] dRows = m_objDS.Tables[strTbl].Select(m_strExpr);

                foreach (DataRow dRow in dRows)
                {
                    iImageID = (Int32)dRow[0];
                }
            }
            catch (Exception e)
            {
                objMsg.writeMessageToFile(e.Message, CLASS_TITLE + ":GIID", true);
            }
            return iImageID;
        }

        /// <summary>
        /// Loads the three cache tables from the local database. MSG_NUM gives the failing step: 1
        /// while finding the connection, then 2, 3 or 4 for images, product and details.
        /// </summary>
        private bool Populate_MSP()
        //      * * * * * * * * * * * * *
        {
            int MSG_NUM = 1;

            string strOSE_DB_Update = "";
            DataRow[] dRows;
            string strTbl = "";

            clsDB objDB;

            try
            {
                objDB = new clsDB();

                // Column 8 of the ONSITE ESTIMATOR row in tblAppDetails holds the value passed to
                // SET_CONNECTION_STRING; if several rows match, the last one is used. When it is
                // empty, objDB.VALIDATE("OSE") supplies one, and an empty result from that cancels
                // the load.
                m_strExpr = "AppName = 'ONSITE ESTIMATOR'";
                dRows = m_objData.objData.Tables["tblAppDetails"].Select(m_strExpr);
                foreach (DataRow dRow in dRows)
                {
                    strOSE_DB_Update = dRow[8].ToString();
                }
                if (String.IsNullOrEmpty(strOSE_DB_Update))
                {
                    strOSE_DB_Update = objDB.VALIDATE("OSE");
                    if (String.IsNullOrEmpty(strOSE_DB_Update))
                        return false;
                }

                objDB.SET_CONNECTION_STRING("OSE", strOSE_DB_Update, "", "", "");
                MSG_NUM += 1;

                strTbl = "tblCommon_Images";
                m_strSQL = "SELECT * FROM " + strTbl;
                if (!objDB.SQLCE_PopulateTable(m_strSQL, strTbl, m_objDS))
                {
                    m_strMsg = "PoP Error on Operation " + MSG_NUM;
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":PoP MSP", true);
                    return false;
                }
                MSG_NUM += 1;

                strTbl = "tblCommon_Product";
                // The product and details queries list columns in the same order as
                // CreateTables_MSP, matching the indexes Upload_MSP reads, for example 11 for
                // RndValue and 12 for UnitQty.
                m_strSQL = "SELECT ProductID, UserSku, UserDescription, Unit, ListPrice FROM " + strTbl;
                if (!objDB.SQLCE_PopulateTable(m_strSQL, strTbl, m_objDS))
                {
                    m_strMsg = "PoP Error on Operation " + MSG_NUM;
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":PoP MSP", true);
                    return false;
                }
                MSG_NUM += 1;

                strTbl = "tblCommon_ProductDetails";
                m_strSQL = "SELECT ";
                m_strSQL += "ProductID, ImageName, Width, Width_16, Height, Height_16, Thickness, Thickness_16,";
                m_strSQL += " Length, Length_In, Length_16, RndValue, UnitQty FROM " + strTbl;
                if (!objDB.SQLCE_PopulateTable(m_strSQL, strTbl, m_objDS))
                {
                    m_strMsg = "PoP Error on Operation " + MSG_NUM;
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":PoP MSP", true);
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                m_strMsg = e.Message + ". error on Process " + MSG_NUM;
                objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":PoP MSP", true);
                return false;
            }
        }

        /// <summary>
        /// Runs the whole upload: ensure and fill the cache tables, write the XML, gzip it,
        /// validate the login, then send. Each stage returns false on its own failure. Exceptions
        /// are logged with MSG_NUM: 1 through the discounts, 2 for customer discounts, 3 for
        /// products, and on up to 7 for the upload call.
        /// </summary>
        private bool Upload_MSP(string strURL, string strLName, string strPswrd)
        //      *******************************************
        {
            int MSG_NUM = 1, iResult = 0;
            string STR_Compressed = "";

            MemoryStream ms = null;
            XmlWriter xml = null;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                tbLabel2.Text = "Preparing Upload Data File !";
                statusStrip1.Refresh();

                if (CreateTables_MSP() == false)
                    return false;
                if (Populate_MSP() == false)
                    return false;

                DataRow[] dRows, dRows1;

                // A new clsDB is configured again here because the one in Populate_MSP was local
                // to that method; this instance runs the ProductID query below.
                clsDB objDB = new clsDB();
                clsStrings objStr = new clsStrings();

                string strOSE_DB_Update = "";
                m_strExpr = "AppName = 'ONSITE ESTIMATOR'";
                dRows = m_objData.objData.Tables["tblAppDetails"].Select(m_strExpr);
                foreach (DataRow dRow in dRows)
                {
                    strOSE_DB_Update = dRow[8].ToString();
                }
                if (String.IsNullOrEmpty(strOSE_DB_Update))
                {
                    strOSE_DB_Update = objDB.VALIDATE("OSE");
                    if (String.IsNullOrEmpty(strOSE_DB_Update))
                        return false;
                }

                objDB.SET_CONNECTION_STRING("OSE", strOSE_DB_Update, "", "", "");

                m_strMsg = "Web Partial Update ---- START";
                objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);
                
                XmlWriterSettings xset = new XmlWriterSettings();
                // UTF8Encoding(false) writes no byte order mark, so decoding ms.ToArray() later
                // yields text starting at the XML declaration rather than with a U+FEFF character.
                xset.Encoding = new UTF8Encoding(false);
                xset.Indent = true;
                xset.OmitXmlDeclaration = false;

                ms = new MemoryStream();
                xml = XmlWriter.Create(ms, xset);
                // The true argument adds standalone="yes" to the declaration.
                xml.WriteStartDocument(true);
                xml.WriteStartElement("OseData");
                xml.WriteElementString("Version", OPTIONS_VERSION.ToString());

                
                // PRICING 1 Records

                if (m_objData.objData.Tables["IP_PRDTL"].Rows.Count > 0)
                {
                    // IP_PRDTL is preferred, and IP_PRDTL_ListDiscounts is read only when it has
                    // no rows. Their columns come in different orders: UID is column 4 here but
                    // column 0 in the fallback table. If both are empty, nothing is uploaded and
                    // every record written below is marked INSERT.
                    foreach (DataRow dRow in m_objData.objData.Tables["IP_PRDTL"].Rows)
                    {
                        xml.WriteStartElement("ListDiscounts");
                        xml.WriteElementString("UID", dRow[4].ToString());
                        xml.WriteElementString("Name", dRow[0].ToString());
                        xml.WriteElementString("Discount", dRow[1].ToString());
                        xml.WriteElementString("Qty_Min", dRow[2].ToString());
                        xml.WriteElementString("Qty_Max", dRow[3].ToString());
                        xml.WriteElementString("Operation", "INSERT");
                        xml.WriteEndElement();
                    }
                }
                else if (m_objData.objData.Tables["IP_PRDTL_ListDiscounts"].Rows.Count > 0)
                {
                    foreach (DataRow dRow in m_objData.objData.Tables["IP_PRDTL_ListDiscounts"].Rows)
                    {
                        xml.WriteStartElement("ListDiscounts");
                        xml.WriteElementString("UID", dRow[0].ToString());
                        xml.WriteElementString("Name", dRow[1].ToString());
                        xml.WriteElementString("Discount", dRow[2].ToString());
                        xml.WriteElementString("Qty_Min", dRow[3].ToString());
                        xml.WriteElementString("Qty_Max", dRow[4].ToString());
                        xml.WriteElementString("Operation", "INSERT");
                        xml.WriteEndElement();
                    }
                }
                else
                {
                    m_strMsg = "NO Discount records found. Operation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);
                    return false;
                }
                

                MSG_NUM += 1;

                // PRICING 2 Records

                if (m_objData.objData.Tables["IP_PLDTL"].Rows.Count > 0)
                {
                    // A row of discount type 4 is skipped when it has a customer ID in column 2
                    // but ProductID 0. For example, type 4 with customer C100 and product 0 is
                    // dropped, while type 4 with an empty customer ID and product 0 is written.
                    foreach (DataRow dRow in m_objData.objData.Tables["IP_PLDTL"].Rows)
                    {
                        bool bValid = true;

                        // These direct casts need int columns without nulls; a DBNull value
                        // throws, which the outer catch logs as process 2 and the upload stops.
                        int iDiscountTypeID = (Int32)dRow[0];
                        string strCustID = dRow[2].ToString();
                        long lngProductID = (Int32)dRow[5];

                        if (iDiscountTypeID == 4) // customer for specific product
                            if (!(String.IsNullOrEmpty(strCustID)) && (lngProductID == 0))
                                bValid = false;

                        if (bValid)
                        {
                            // CustID is taken from column 1 and trimmed, not from column 2, which
                            // the validity check reads.
                            string strTMP = dRow[1].ToString();
                            strTMP = strTMP.Trim();

                            xml.WriteStartElement("CustomerProductDiscounts");
                            xml.WriteElementString("CustID", strTMP);
                            xml.WriteElementString("ProductID", lngProductID.ToString());
                            xml.WriteElementString("DiscountID", dRow[6].ToString());
                            xml.WriteElementString("MaterialTypeID", dRow[7].ToString());
                            xml.WriteElementString("DiscountTypeID", iDiscountTypeID.ToString());
                            xml.WriteElementString("Operation", "INSERT");
                            xml.WriteEndElement();
                        }
                    }
                }
                else if (m_objData.objData.Tables["IP_PLDTL_CustomerProductDiscounts"].Rows.Count > 0)
                {
                    // The fallback table's columns are already in element order, and its rows are
                    // written without the type-4 filter.
                    foreach (DataRow dRow in m_objData.objData.Tables["IP_PLDTL_CustomerProductDiscounts"].Rows)
                    {
                        String strTMP = dRow[0].ToString();
                        strTMP = strTMP.Trim();
                        xml.WriteStartElement("CustomerProductDiscounts");
                        xml.WriteElementString("CustID", strTMP);
                        xml.WriteElementString("ProductID", dRow[1].ToString());
                        xml.WriteElementString("DiscountID", dRow[2].ToString());
                        xml.WriteElementString("MaterialTypeID", dRow[3].ToString());
                        xml.WriteElementString("DiscountTypeID", dRow[4].ToString());
                        xml.WriteElementString("Operation", "INSERT");
                        xml.WriteEndElement();
                    }
                }
                else
                {
                    m_strMsg = "NO ProductDiscount records found. Operation Cancelled !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);
                    return false;
                }
                
                MSG_NUM += 1;

                // OSE Product Records

                int iRow = 0;
                {
                    // Product IDs come from the database query, and each is looked up in the
                    // cached tblCommon_Product to get its fields.
                    ArrayList arPD = new ArrayList();

                    m_strSQL = "SELECT ProductID FROM tblCommon_Product";
                    // If this query fails, the message is logged (it begins with iRow, still 0)
                    // and the loop runs over whatever arPD holds, so the upload continues.
                    if (!objDB.SQLCE_PopulateArray1D(m_strSQL, arPD))
                    {
                        m_strMsg = iRow + "PoP Error ! Unknown if any Product records are to be added to Update.";
                        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);
                    }

                    foreach (object pd in arPD)
                    {
                        // Each value is parsed through its text; one that does not fit an Int32
                        // throws and stops the upload at process 3.
                        long lngProductID = System.Convert.ToInt32(pd.ToString());

                        m_strExpr = "ProductID = " + lngProductID;
                        dRows = m_objDS.Tables["tblCommon_Product"].Select(m_strExpr);

                        foreach (DataRow dRow in dRows)
                        {
                            // These start at zero for every product row, so a product with no
                            // details row uploads zero sizes and ImageID 0. Cost and Retail1 are
                            // never set and are always sent as 0.
                            Int32 iHeight_In = 0, iWidth_In = 0, iThickness_In = 0, iLength_ft = 0, iLength_In = 0;
                            Int32 iHeight_16 = 0, iWidth_16 = 0, iThickness_16 = 0, iLength_16 = 0, iImageID = 0;
                            double Rnd = 0, UnitQty = 0, Cost = 0.00, Retail1 = 0.00;

                            string strTemp;
                            long lngRowProductID = (Int32)dRow[0];

                            m_strExpr = "ProductID = " + lngRowProductID;
                            dRows1 = m_objDS.Tables["tblCommon_ProductDetails"].Select(m_strExpr); // Product Details
                            // With several details rows for one product, each overwrites the
                            // values, so the last row wins.
                            foreach (DataRow dRow1 in dRows1)
                            {
                                strTemp = dRow1[1].ToString(); // Image

                                iWidth_In = (Int32)dRow1[2];
                                iWidth_16 = (Int32)dRow1[3];
                                iHeight_In = (Int32)dRow1[4];
                                iHeight_16 = (Int32)dRow1[5];
                                iThickness_In = (Int32)dRow1[6];
                                iThickness_16 = (Int32)dRow1[7];
                                
                                iLength_ft = (Int32)dRow1[8];
                                iLength_In = (Int32)dRow1[9];
                                iLength_16 = (Int32)dRow1[10];
                                
                                Rnd = (double)dRow1[11];
                                UnitQty = (double)dRow1[12];

                                // Image names are resolved to IDs through the cached
                                // tblCommon_Images, giving 0 when the name is empty or unknown.
                                iImageID = GetImageID(strTemp);
                            }

                            xml.WriteStartElement("Product");
                            xml.WriteElementString("ProductID", lngRowProductID.ToString());
                            xml.WriteElementString("Operation", "INSERT");
                            xml.WriteElementString("Sku", dRow[1].ToString());
                            xml.WriteElementString("Description", dRow[2].ToString());
                            xml.WriteElementString("Unit", dRow[3].ToString());
                            xml.WriteElementString("Cost", Cost.ToString());
                            xml.WriteElementString("Retail1", Retail1.ToString());
                            xml.WriteElementString("Width_In", iWidth_In.ToString());
                            xml.WriteElementString("Width_16", iWidth_16.ToString());
                            xml.WriteElementString("Height_In", iHeight_In.ToString());
                            xml.WriteElementString("Height_16", iHeight_16.ToString());
                            xml.WriteElementString("Thickness_In", iThickness_In.ToString());
                            xml.WriteElementString("Thickness_16", iThickness_16.ToString());
                            xml.WriteElementString("Length_Ft", iLength_ft.ToString());
                            xml.WriteElementString("Length_In", iLength_In.ToString());
                            xml.WriteElementString("Length_16", iLength_16.ToString());
                            xml.WriteElementString("ImageID", iImageID.ToString());
                            xml.WriteElementString("Rnd", Rnd.ToString());
                            xml.WriteElementString("UnitQty", UnitQty.ToString());
                            xml.WriteElementString("ListPrice", dRow[4].ToString());
                            xml.WriteEndElement();
                        }
                        // iRow counts IDs from arPD, including ones with no matching row in the
                        // cache, so the logged count can exceed the Product elements written.
                        iRow += 1;
                    }
                    if (iRow > 0)
                    {
                        m_strMsg = iRow + " Product records included in Update.";
                        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);
                    }
                    xml.WriteEndElement(); // end document

                    // Closing the writer flushes its buffer into ms, so reading ms before this
                    // would miss output; MemoryStream.ToArray still works after ms.Close().
                    xml.Close();
                    ms.Close();
                    MSG_NUM += 1;

                    String strXml = Encoding.UTF8.GetString(ms.ToArray());

                    // The check is on the uncompressed XML text; since the root and Version
                    // elements are always written, it is empty only if nothing reached ms.
                    if (String.IsNullOrEmpty(strXml))
                    {
                        m_strMsg = "Compressed Data is empty. Upload Cancelled !";
                        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);
                        tbLabel2.Text = m_strMsg;
                        statusStrip1.Refresh();
                        return false;
                    }

                    MSG_NUM += 1;
                    tbLabel2.Text = "Compressing File !";
                    statusStrip1.Refresh();
                    // The gzipped form of the XML text, not the XML itself, is what gets sent.
                    STR_Compressed = objStr.CompressString_GZip(strXml);

                    MSG_NUM += 1;
                    tbLabel2.Text = "Validating Web Login !";
                    statusStrip1.Refresh();
                    clsWebService objWS = new clsWebService(MVP_WEB_SERVICE_CALLING_APP_ID);
                    // Only a result of 1 counts as a valid login; any other value cancels before
                    // anything is uploaded.
                    iResult = objWS.ValidateUserLogin(strLName, strPswrd, strURL);
                    if (iResult != 1)
                    {
                        m_strMsg = "Invalid Login or No Connection !";
                        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);
                        tbLabel2.Text = m_strMsg;
                        statusStrip1.Refresh();
                        return false;
                    }

                    MSG_NUM += 1;
                    tbLabel2.Text = "Uploading Data !";
                    statusStrip1.Refresh();
                    // Mode 2 is passed to the service to identify this kind of upload.
                    const byte iMode = 2;
                    // As with the login, 1 is the only success value, and both failures report the
                    // same message.
                    iResult = objWS.Upload(iMode, strLName, strPswrd, strURL, STR_Compressed);
                    if (iResult != 1)
                    {
                        m_strMsg = "Invalid Login or No Connection !";
                        objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);
                        tbLabel2.Text = m_strMsg;
                        statusStrip1.Refresh();
                        return false;
                    }

                    m_strMsg = "Web Partial Update ---- END";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);

                    m_strMsg = "Database Updated, Web Upload successful !";
                    objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP", false);

                    return true;
                }

            }
            catch (Exception e)
            {
                m_strMsg = e.Message + "\nError on Process " + MSG_NUM;
                objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":MSP P", true);
                return false;
            }
            finally
            {
                // Runs on every exit, including each early return, so the cursor is restored and
                // the status label cleared even right after a failure message was put there.
                Cursor.Current = Cursors.Default;
                tbLabel2.Text = "";
                statusStrip1.Refresh();

                if (ms != null)
                    ms.Dispose();
            }
        }

        #endregion // End MS Product Methods

        /// <summary>
        /// Dispatches on an exact, case-sensitive match of the point-of-sale name. Only "MS
        /// Dynamics 2013" has an upload; any other name returns false without logging. Exceptions
        /// that reach this method are logged and give false.
        /// </summary>
        public bool UPLOAD(string strPOS, string strURL, string strURL_LName, string strURL_Pswrd)
        //      * * *
        {
            bool bResult = false;
            try
            {
                switch (strPOS)
                {
                    case "MS Dynamics 2013":
                        bResult = Upload_MSP(strURL, strURL_LName, strURL_Pswrd);
                        break;
                    default:
                        return false;
                }
            }
            catch (Exception e)
            {
                objMsg.writeMessageToFile(e.Message, CLASS_TITLE + ":UL", true);
            }
            return bResult;
        }


    }
}
