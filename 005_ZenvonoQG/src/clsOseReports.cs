/*
 * Builds the row data behind the quotation reports by filling the shared tblReport_Quote table in
 * objData from the quote's tblOrder table. Each AddRecords method clears that table, selects
 * take-off rows with DataTable.Select filters, and writes 30-column rows for products, group
 * headers and comments. Page numbers are given out as rows are written, up to
 * RECORDS_PER_PAGE_PRODUCTS rows per page, and the last page is padded with blank rows to that
 * count. Product image names come from two lookups through GetDbaseValueOSE, first by SKU and then
 * by product ID. The constructor must run first, because it creates objMisc and objData and then
 * calls CreateTables.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Zenvono.QG
{
    partial class clsOseReports
    {
        //***************************************************
        //* CMETHOD  : Constructor
        //*
        //* Purpose  : To provide quotation reports for
        //*          : Ose product user table
        //*
        //* Returns  : Nothing
        //****************************************************	
        private const string MSG_TITLE  = "C_OseRpt";

        /// <summary>
        /// Page sizes are counted in report rows, not products. The methods shown page by
        /// RECORDS_PER_PAGE_PRODUCTS, and that value also sets how many padding rows fill out the
        /// final page.
        /// </summary>
        private const int RECORDS_PER_PAGE_DOORS = 9;
        private const int RECORDS_PER_PAGE_DOOR_PARTS_LIST = 7;
        private const int RECORDS_PER_PAGE_PRODUCTS = 30;

        /// <summary>
        /// These three fields are scratch space for query text, filter expressions and sort orders.
        /// Each method overwrites them before every use, so their values carry nothing from one
        /// call to the next.
        /// </summary>
        private          string m_strSQL        = "";
        private          string m_strPath_Data;        
        private          string m_strExpr;
        private          string m_strSort;

        /// <summary>
        /// Holds tblReport_Quote, the table every AddRecords method writes to. ClearTable empties
        /// it at the start of each method, so it only ever holds one report's rows.
        /// </summary>
        private System.Data.DataSet        objData;

        private          Misc              objMisc;                        

        /// <summary>
        /// This report object is created once in the constructor and kept for the life of the
        /// instance.
        /// </summary>
        private C1.C1Report.C1Report        objC1Report;
        //****************************************************************



        //*********************************
        //* CMETHOD : Constructor
        //*
        //* Purpose : Default Constructor
        //* Returns : Nothing
        //*********************************
        public clsOseReports()
        {            
            // The Misc helper is created before anything else, since every method here uses it for
            // format_string and for displayMessage in its error handler.
            objMisc = new Misc();

            SetPaths();

            // objData has to exist before CreateTables runs. Each AddRecords method indexes
            // Tables["tblReport_Quote"], and the DataTableCollection indexer returns null for a
            // missing name, which would throw inside their try blocks.
            objData = new System.Data.DataSet();

            objC1Report = new C1.C1Report.C1Report();

            CreateTables();

        }//e/o constructor
        //**********************************************************************

            /// <summary>
        /// Check to see if the Ose is installed
        /// </summary>
        /// <returns></returns>
        public bool OSEfoundYN
        {
            // ConfirmOSE runs again on every read of this property, and nothing is cached between
            // reads.
            get { return ConfirmOSE(); }
        }


        //***************************************
        //* CMETHOD : AddRecords           *
        //*                                     *
        //* Purpose : Populate report table     *
        //***************************************
        private void AddRecords(int iReportID, clsQuote objQuote)
        {
            // iCnt is the 1-based slot on the current page for the next row. A value above
            // RECORDS_PER_PAGE_PRODUCTS moves writing to the next page.
            int iCnt      = 1;
            int iPageID   = 1;
            
            int iQty      = 0;
            
            // dEnd keeps column 6 of the last matching order row, while dRange adds up column 8
            // over all matching rows of a SKU.
            double dEnd   = 0;
            double dRange = 0;

            string strOrdType = "";

            string strSku     = "";
            string strSkuPrev = "";
            string strDesc    = "";
            string strDoor    = "";
            string strImage   = "";                        
            string strComment = "";

            //User table name to fill
            string strUserTable ="tblReport_Quote";

            //Application table to pull from
            System.Data.DataRow[] rows;

            //New row to assign to report user table
            System.Data.DataRow   newRow;

            
            object objValue = null;


            // Holds each distinct ProductSku once, in ascending SKU order, so the report lists one
            // row per SKU.
            ArrayList arrayUsage = new ArrayList();
            
            try
            {
                // The table is cleared before the report ID is checked. An unknown ID therefore
                // leaves tblReport_Quote empty, with no padding rows.
                ClearTable(strUserTable);


                m_strExpr = "";


                // Report IDs come in pairs that share an order type: 3 and 13, 5 and 15, 6 and 16,
                // 7 and 17, 8 and 18. Any other ID leaves strOrdType empty.
                switch (iReportID)
                {                       
                    case 3:
                        {
                            strOrdType = "Interior Trim";
                        }
                        break;


                    case 13:
                        {
                            strOrdType = "Interior Trim";
                        }
                        break;


                    case 5:
                        {
                            strOrdType = "Stairs";
                        }
                        break;


                    case 15:
                        {
                            strOrdType = "Stairs";
                        }
                        break;


                    case 6:
                        {
                            strOrdType = "Lumber";
                        }
                        break;


                    case 16:
                        {
                            strOrdType = "Lumber";
                        }
                        break;


                    case 7:
                        {
                            strOrdType = "Hardware";
                        }
                        break;


                    case 17:
                        {
                            strOrdType = "Hardware";
                        }
                        break;


                    case 8:
                        {
                            strOrdType = "Misc";
                        }
                        break;


                    case 18:
                        {
                            strOrdType = "Misc";
                        }
                        break;
                }

                // The early return happens after the table was cleared, so the caller gets an
                // empty table rather than an error.
                if (string.IsNullOrEmpty(strOrdType))
                    return;
                
                
                // The order type, passed through format_string, becomes the Usage value in both
                // filters below.
                string strUsage = objMisc.format_string(strOrdType, 1);

                
                // The Misc filter drops the Job condition, so Misc rows from any job are listed.
                // Every other type needs Job to be MVP or MSP.
                if (strOrdType == "Misc")
                {
                    m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND "
                                          + "Usage = '" + strUsage + "'";
                }
                else
                {
                    m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND "
                                          + "(Job = 'MVP' OR Job = 'MSP') AND "
                                          + "Usage = '" + strUsage + "'";
                }
                    

                // Sorting by SKU puts equal SKUs next to each other. The loop below depends on
                // that to find distinct SKUs by comparing each row with the one before it.
                m_strSort = "ProductSku Asc";

                // This first select has no DisabledYN condition, so it only decides which SKUs get
                // a row. Disabled rows are left out later, when values are summed.
                rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr, m_strSort);


                foreach (System.Data.DataRow row in rows)
                {
                   
                    strSku = "";

                    strSku = row[1].ToString();

                    
                    // Because the rows are sorted, comparing with the previous SKU is enough. For
                    // example, SKUs A, A, B give the list [A, B].
                    if (strSku != strSkuPrev)
                    {   
                        arrayUsage.Add(strSku);

                        strSkuPrev = strSku;        
                    }                                
                }


               

                foreach (string strObject in arrayUsage)
                {                    
                    iQty = 0;      
                    dRange = 0;                    
                    dEnd = 0;
                    strDesc = "";                    
                    strDoor = "";
                    strImage = "";                    
                    strComment = "";
                    strSku = strObject;
                

                   
                    // The page check runs before the product row is written. With 30 rows per
                    // page, a counter of 31 starts page 2 and resets the slot to 1.
                    if (iCnt > RECORDS_PER_PAGE_PRODUCTS)
                    {
                        iPageID = iPageID + 1;
                        iCnt = 1;
                    }

                    // This gives the same value as before the loop, since strOrdType does not
                    // change inside it.
                    strUsage = objMisc.format_string(strOrdType, 1);

                    // Single quotes in the SKU are doubled so the Select expression still parses.
                    // For example, 2'X4 becomes '2''X4'. Disabled rows are excluded here.
                    m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND "
                              + "Usage = '" + strUsage + "' AND "
                              + "ProductSku = '" + strSku.Replace("'", "''") + "' AND "
                              + "DisabledYN = False";
                    

                    rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);

                
                    // When several order rows share a SKU, description, column 6, door and comment
                    // come from the last row returned, and column 8 is added up across all of
                    // them.
                    foreach (System.Data.DataRow row in rows)
                    {
                        strDesc = row[2].ToString();
                        // The (double) casts unbox the values, so they only work if the column
                        // holds a double. A DBNull or another type throws, and the catch below
                        // reports it.
                        dEnd = (double)row[6];
                        strDoor = row[7].ToString();
                        dRange += (double)row[8];                                    
                        strComment = row[24].ToString();
                    }

                    int    iProductID = 0;
                    
                    objValue = null;
                    // This looks up the product by its user SKU to find the image. If nothing is
                    // found, or the value is null, the product ID stays 0 and the image stays
                    // empty.
                    m_strSQL = "SELECT ProductID FROM tblCommon_Product";

                    m_strSQL = m_strSQL + " WHERE UserSku = '" + strSku.Replace("'", "''") + "'"; 
                    
                    objValue = GetDbaseValueOSE(m_strSQL);

                    // Convert.ToInt32 on the string form throws if the stored ID is not numeric.
                    // The method's catch handles that case too.
                    if (objValue != null)
                        iProductID = Convert.ToInt32(objValue.ToString());


                    // The image lookup runs only for a positive product ID, so a SKU that is not
                    // in tblCommon_Product costs just one query.
                    if (iProductID > 0)
                    {
                        objValue = null;                        
                        m_strSQL = "SELECT ImageName FROM tblCommon_ProductDetails";
                        m_strSQL = m_strSQL + " WHERE ProductID = " + iProductID;

                        objValue = GetDbaseValueOSE(m_strSQL);

                        if (objValue != null)
                            strImage = objValue.ToString();                        
                    }


                    //Set qty to whole number
                    iQty = Convert.ToInt32(Math.Round(dRange, 0));
                    
                    //Populate user report table
                    newRow = objData.Tables[strUserTable].NewRow();

                    // Column 0 is the page number, and the padding step later selects rows by it.
                    newRow[0]  = iPageID;                    
                    // Product rows fill only columns 9, 12, 13 and 19 with text, plus the quantity
                    // and price columns 22 to 24. Every other text column is an empty string.
                    newRow[1]  = "";
                    newRow[2]  = "";
                    newRow[3]  = "";
                    newRow[4]  = "";
                    newRow[5]  = "";
                    newRow[6]  = "";
                    newRow[7]  = "";
                    newRow[8]  = "";
                    newRow[9]  = strDoor;
                    newRow[10] = "";
                    newRow[11] = "";
                    newRow[12] = strSku;
                    newRow[13] = strDesc;
                    newRow[14] = "";
                    newRow[15] = "";
                    newRow[16] = "";
                    newRow[17] = "";
                    newRow[18] = "";
                    newRow[19] = strImage;
                    newRow[20] = "";
                    newRow[21] = "";
                    newRow[22] = iQty;
                    newRow[23] = dEnd;
                    // iQty is dRange rounded by Math.Round's default round-half-to-even rule, so
                    // 2.5 becomes 2 and 3.5 becomes 4. For example, sums of 2.4 and 1.3 give 3.7,
                    // which rounds to 4, and with dEnd of 12.25 the total here is 49.
                    newRow[24] = (dEnd * iQty);
                    // Columns 25, 27, 28 and 29 are all false on a product row. Column 25 is set
                    // only on padding rows, and column 28 only on comment rows.
                    newRow[25] = false;
                    newRow[26] = "";
                    newRow[27] = false;
                    newRow[28] = false;
                    newRow[29] = false;
                    
                    objData.Tables[strUserTable].Rows.Add(newRow);

                    // The counter counts report rows, so a comment row takes up a slot on the page
                    // just as a product row does.
                    iCnt = iCnt + 1;

                    // A non-empty comment from the last matching order row adds a second row
                    // straight after the product.
                    if (!string.IsNullOrEmpty(strComment))
                    {
                        // The comment row gets its own page check. A product written into the last
                        // slot of a page can therefore have its comment start the next page.
                        if (iCnt > RECORDS_PER_PAGE_PRODUCTS)
                        {
                            iPageID = iPageID + 1;
                            iCnt = 1;
                        }

                        //Populate comment row
                        newRow = objData.Tables[strUserTable].NewRow();
                    
                        newRow[0]  = iPageID;                    
                        newRow[1]  = "";
                        newRow[2]  = "";
                        newRow[3]  = "";
                        newRow[4]  = "";
                        newRow[5]  = "";
                        newRow[6]  = "";
                        newRow[7]  = "";
                        newRow[8]  = "";
                        newRow[9]  = "";
                        newRow[10] = "";
                        newRow[11] = "";
                        newRow[12] = "";
                        // The comment text goes in the description column, column 13, and quantity
                        // and prices are zero.
                        newRow[13] = strComment;
                        newRow[14] = "";
                        newRow[15] = "";
                        newRow[16] = "";
                        newRow[17] = "";
                        newRow[18] = "";
                        newRow[19] = "";
                        newRow[20] = "";
                        newRow[21] = "";
                        newRow[22] = 0;
                        newRow[23] = 0;
                        newRow[24] = 0;
                        newRow[25] = false;
                        newRow[26] = "";
                        newRow[27] = false;
                        // Column 28 is true only on comment rows.
                        newRow[28] = true;
                        newRow[29] = false;
                    
                        objData.Tables[strUserTable].Rows.Add(newRow);

                        iCnt = iCnt + 1;                        
                    }
                }//e/o Foreach


                // iPageID now holds the last page used, and this select counts the rows already on
                // it.
                m_strExpr = "PageID = " + iPageID;

                rows = objData.Tables[strUserTable].Select(m_strExpr);

                long lRecs = 0;

                // This is the number of blank rows needed to fill the last page. For example, 12
                // rows on page 3 give 30 - 12 = 18 padding rows.
                lRecs = RECORDS_PER_PAGE_PRODUCTS - rows.Length;

                // This test holds for any row count, since rows.Length is never negative. Whether
                // padding is added depends only on lRecs, and zero or a negative value adds
                // nothing.
                if (lRecs <= RECORDS_PER_PAGE_PRODUCTS)
                {
                    iCnt = 1;


                    // iCnt is reused here as the loop counter, which is possible because paging is
                    // finished.
                    for (iCnt = 1; iCnt <= lRecs; iCnt++)
                    {

                        //Populate report table
                        newRow = objData.Tables[strUserTable].NewRow();

                        newRow[0]  = iPageID;
                        newRow[1]  = "";
                        newRow[2]  = "";
                        newRow[3]  = "";
                        newRow[4]  = "";
                        newRow[5]  = "";
                        newRow[6]  = "";
                        newRow[7]  = "";
                        newRow[8]  = "";
                        newRow[9]  = "";
                        newRow[10] = "";
                        newRow[11] = "";
                        newRow[12] = "";
                        newRow[13] = "";
                        newRow[14] = "";
                        newRow[15] = "";
                        newRow[16] = "";
                        newRow[17] = "";
                        newRow[18] = "";
                        newRow[19] = "";
                        newRow[20] = "";
                        newRow[21] = "";
                        newRow[22] = 0;
                        newRow[23] = 0;
                        newRow[24] = 0;
                        // Column 25 set to true marks padding rows, the only rows in these methods
                        // where it is true.
                        newRow[25] = true;
                        newRow[26] = "";
                        newRow[27] = false;
                        newRow[28] = false;
                        newRow[29] = false;

                        objData.Tables[strUserTable].Rows.Add(newRow);
                    }
                }
            }
            catch (Exception e)
            {
                //------------------------------------------
                objMisc.displayMessage(e.Message, MSG_TITLE + ":AR", true, true);
                //------------------------------------------
            }
        }//e/o AddRecords
        //**********************************************************************

       


        //***************************************
        //* CMETHOD : AddRecords_SpecialItems   *
        //*                                     *
        //* Purpose : Populate report table     *
        //***************************************
        private void AddRecords_SpecialItems(clsQuote objQuote)
        {
            // Here iCnt starts at 0 and is increased before each row is written, unlike
            // AddRecords, which starts at 1 and increases after each row.
            int iCnt      = 0;
            int iPageID   = 1;
            int iQty      = 0;
            
            double dEnd   = 0;
            double dPrice = 0;

            string strLabel      = "";
            string strLabelPrev  = "";

            string strSKU        = "";            
            string strDesc       = "";
            string strComment    = "";
            string strImage      = "";
            string strPhase      = "";
            

            string strUserTable  = "tblReport_Quote";

            // header keeps the distinct labels in the order they first appear. label is reused for
            // each header to hold that label's distinct special-order SKUs.
            ArrayList header = new ArrayList();
            ArrayList label  = new ArrayList();
            

            System.Data.DataRow[] rows;
            System.Data.DataRow    row;
            
            
            try
            {
                // Clearing first means an error part way through leaves only the rows added so far
                // in this run.
                ClearTable(strUserTable);


                // Door usages and comment records are left out of this first pass, which only
                // gathers labels.
                m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND " + 
                            "Usage <> 'Interior Doors' AND " + 
                            "Usage <> 'Exterior Doors' AND " +
                            "CommentRecordYN = False";
                

                m_strSort = "UniqueID ASC";

                rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr, m_strSort);


                //Load label type section
                foreach (System.Data.DataRow row1 in rows)
                {    
                    // Column 48 gives the label that groups special items.
                    strLabel = row1[48].ToString();
                       

                    // Only a change from the previous row adds a label. Because the rows are
                    // sorted by UniqueID, not by label, a label already in the list is skipped.
                    if (strLabel != strLabelPrev)
                    {
                        // A label of NA is skipped in any letter case. Contains stops a label from
                        // being added twice when it shows up again after other labels.
                        if (strLabel.ToUpper() != "NA" && !header.Contains(strLabel))
                        {
                            header.Add(strLabel);
                        }

                        strLabelPrev = strLabel;
                    }
                }

                

                 //Loop through each label category ---------------
                foreach (string strObject1 in header)
                {
                    // Clear empties the SKU list for this label, and TrimToSize releases the
                    // capacity the previous label had used.
                    label.Clear();
                    label.TrimToSize();

                    strLabel = strObject1;

                    // The label, after format_string, is matched against Usage. Only order rows
                    // whose Usage equals the label are counted under it.
                    string strElement = objMisc.format_string(strLabel, 1);

                    // Here both comment records and disabled rows are left out.
                    m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Usage = '" + strElement + "' AND " +
                                "CommentRecordYN = False AND DisabledYN = False";

                    
                    rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);     
                    

                    foreach (System.Data.DataRow row1 in rows)
                    {
                        //---------------------------
                        strSKU = row1[1].ToString();

                        // IsSpecialOrderSku alone decides whether a SKU counts. A label with no
                        // qualifying SKU gets no header at all.
                        bool isSpecialOrder = IsSpecialOrderSku(strSKU);


                        // Contains keeps each SKU once per label, even when several order rows
                        // share it.
                        if (isSpecialOrder == true && !label.Contains(strSKU))
                        {
                            label.Add(strSKU);
                        }
                    }
                    //--------------------------------------------

                    if (label.Count > 0)
                    {
                        // The header row takes a slot, and the page check runs before it is
                        // written.
                        iCnt = iCnt + 1; 
                    
                        if (iCnt > RECORDS_PER_PAGE_PRODUCTS)
                        {
                            iPageID = iPageID + 1;
                            iCnt = 1; 
                        } 

                        //Add header for product series
                        row = objData.Tables[strUserTable].NewRow();
        
                        row[0]  = iPageID;
                        row[1]  = "";
                        // Column 2 set to GROUPHEADER marks the row as a group heading, and column
                        // 13 carries the label text.
                        row[2]  = "GROUPHEADER";
                        row[3]  = "";
                        row[4]  = "";
                        row[5]  = "";
                        row[6]  = "";
                        row[7]  = "";
                        row[8]  = "";
                        row[9]  = "";
                        row[10] = "";
                        row[11] = "";
                        row[12] = "";
                        row[13] = strLabel;
                        row[14] = "";
                        row[15] = "";
                        row[16] = "";
                        row[17] = "";
                        row[18] = "";
                        row[19] = "";
                        row[20] = "";
                        row[21] = "";
                        row[22] = 0; 
                        row[23] = 0;
                        row[24] = 0;
                        row[25] = false;
                        row[26] = "";
                        row[27] = false;
                        row[28] = false;
                        row[29] = false;

                        objData.Tables[strUserTable].Rows.Add(row); 

                        


                        // Each SKU is written in the order it was first found among that label's
                        // order rows.
                        foreach (string strObject in label)
                        {

                            strSKU = "";
                            strDesc = "";
                            strComment = "";
                            strPhase = "";

                            strSKU = strObject;


                            // The SKU goes through format_string here before it is put into the
                            // filter.
                            string strSkuNew = objMisc.format_string(strSKU, 1);

                            // This select has no DisabledYN or CommentRecordYN condition, so the
                            // values are read from every order row with this Usage and SKU.
                            m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND Usage = '" + strElement + "' AND " +
                                        "ProductSku = '" + strSkuNew + "'";

                            rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);


                            //--------------------------------------------------------
                            foreach (System.Data.DataRow row1 in rows)
                            {
                                // With several matching rows, every value comes from the last one
                                // returned. Nothing is added up, unlike AddRecords.
                                strDesc = row1[2].ToString();

                                dPrice = (double)row1[6];

                                strPhase = row1[7].ToString();

                                // Column 8 becomes the quantity and column 6 the unit price. For
                                // example, 2.6 rounds to 3, and at a price of 10 the total is 30.
                                dEnd = (double)row1[8];
                                              
                                strComment = row1[24].ToString();
                            }

                            
                            //Set rounded values
                            iQty = Convert.ToInt32(Math.Round(dEnd, 0));
                                                        

                            // Each product moves the counter twice, once before its row and once
                            // after it. The second move also places any comment row that follows.
                            iCnt = iCnt + 1; 

                            if (iCnt > RECORDS_PER_PAGE_PRODUCTS)
                            {
                                iPageID = iPageID + 1;
                                iCnt = 1; 
                            }

                            //Populate product row to report table
                            row = objData.Tables[strUserTable].NewRow();
        
                            row[0]  = iPageID;
                            row[1]  = "";
                            row[2]  = "";
                            row[3]  = "";
                            row[4]  = "";
                            row[5]  = "";
                            row[6]  = "";
                            row[7]  = "";
                            row[8]  = "";
                            // Column 9 carries column 7 of the order row, the same position
                            // AddRecords fills with its door value.
                            row[9]  = strPhase;
                            row[10] = "";
                            row[11] = "";
                            row[12] = strSKU;
                            row[13] = strDesc;
                            row[14] = "";
                            row[15] = "";
                            row[16] = "";
                            row[17] = "";
                            row[18] = "";
                            row[19] = strImage;
                            row[20] = "";
                            row[21] = "";
                            row[22] = iQty; 
                            row[23] = dPrice;
                            // The line total is the unit price times the rounded quantity, so a
                            // fractional quantity is charged at its rounded amount.
                            row[24] = (dPrice * iQty);
                            row[25] = false;
                            row[26] = "";
                            row[27] = false;
                            row[28] = false;
                            row[29] = false;
        
                            objData.Tables[strUserTable].Rows.Add(row); 


                            // This second increment and page check come before the comment row. A
                            // comment can therefore land at the top of a new page, away from its
                            // product.
                            iCnt = iCnt + 1; 
                            
                            if (iCnt > RECORDS_PER_PAGE_PRODUCTS)
                            {
                                iPageID = iPageID + 1;
                                iCnt = 1; 
                            } 

                            //If item has comment then add as new line
                            if (!string.IsNullOrEmpty(strComment))
                            {
                                //Populate comment row to report table
                                row = objData.Tables[strUserTable].NewRow();
        
                                row[0]  = iPageID;
                                row[1]  = "";
                                row[2]  = "";
                                row[3]  = "";
                                row[4]  = "";
                                row[5]  = "";
                                row[6]  = "";
                                row[7]  = "";
                                row[8]  = "";
                                row[9]  = "";
                                row[10] = "";
                                row[11] = "";
                                row[12] = "";
                                row[13] = strComment;
                                row[14] = "";
                                row[15] = "";
                                row[16] = "";
                                row[17] = "";
                                row[18] = "";
                                row[19] = "";
                                row[20] = "";
                                row[21] = "";
                                row[22] = 0; 
                                row[23] = 0;
                                row[24] = 0;
                                row[25] = false;
                                row[26] = "";
                                row[27] = false;
                                row[28] = true;
                                row[29] = false;

                                objData.Tables[strUserTable].Rows.Add(row);
                            }
                        }
                    }
                }//---------------------
                

                // Padding works as in AddRecords. If no label has special items, page 1 is empty
                // and gets a full page of 30 blank rows.
                m_strExpr = "PageID = " + iPageID;

                rows = objData.Tables[strUserTable].Select(m_strExpr);

                long lRecs = 0;

                lRecs = RECORDS_PER_PAGE_PRODUCTS - rows.Length;

                if (lRecs <= RECORDS_PER_PAGE_PRODUCTS)
                {
                    iCnt = 1; 

                    for (iCnt = 1; iCnt <= lRecs; iCnt++)
                    {
                        //Populate product row to report table
                        row = objData.Tables[strUserTable].NewRow();
        
                        row[0]  = iPageID;
                        row[1]  = "";
                        row[2]  = "";
                        row[3]  = "";
                        row[4]  = "";
                        row[5]  = "";
                        row[6]  = "";
                        row[7]  = "";
                        row[8]  = "";
                        row[9]  = "";
                        row[10] = "";
                        row[11] = "";
                        row[12] = "";
                        row[13] = "";
                        row[14] = "";
                        row[15] = "";
                        row[16] = "";
                        row[17] = "";
                        row[18] = "";
                        row[19] = "";
                        row[20] = "";
                        row[21] = "";
                        row[22] = 0; 
                        row[23] = 0;
                        row[24] = 0;
                        row[25] = true;
                        row[26] = "";
                        row[27] = false;
                        row[28] = false;
                        row[29] = false;
        
                        objData.Tables[strUserTable].Rows.Add(row);
                    }
                }                
            }
            catch (Exception e)
            {
                //---------------------------------------------------------------
                objMisc.displayMessage(e.Message, MSG_TITLE + ":AR NDSOI", true, true);
                //---------------------------------------------------------------
            }

            
        }//e/o AddRecords_SpecialItems
        //**********************************************************************

        //*****************************************
        //* CMETHOD : AddRecords_TrimByLocation   *
        //*                                       *
        //* Purpose : Populate report table       *
        //*****************************************
        private void AddRecords_TrimByLocation(clsQuote objQuote)
        {
            // Slots start at 1 here, and each header, product and comment row takes one slot.
            int iCnt      = 1;
            int iPageID   = 1;

            string strPhase       = "";
            string strPhasePrev   = "";
            
            string strUserTable ="tblReport_Quote";
            // Holds the phases in the order they first appear among the sorted MVP interior-trim
            // rows.
            ArrayList arrayPhase = new ArrayList();
            
            System.Data.DataRow[]     rows;
            System.Data.DataRow       row;
            
            //Hold object value
            object objValue = null;
            
            try
            {
                ClearTable(strUserTable);
                

                // Only MVP interior-trim rows are used to find phases. The per-phase select below
                // does not filter by Job.
                m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND "
                                      + "Job = 'MVP' AND "
                                      + "Usage = 'Interior Trim'";
                

                m_strSort = "UniqueID ASC";

                rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr, m_strSort);


                foreach (System.Data.DataRow row1 in rows)
                {    
                    //-------------------------
                    strPhase = "";
                    // Column 21 gives the phase, or location, that groups this report.
                    strPhase = row1[21].ToString();
                    //------------------------------


                    if (strPhase != strPhasePrev)
                    {
                        // Phases are deduplicated only when they are next to each other, and NA in
                        // any case is skipped. A phase seen again after a different phase is added
                        // a second time.
                        if (strPhase.ToUpper() != "NA")
                        {
                            arrayPhase.Add(strPhase);
                        }

                       strPhasePrev = strPhase;
                    }
                }


                // Resetting the previous phase makes sure the first phase in the list always gets
                // a header.
                strPhasePrev = "";
                string strSKU     = "";
                string strDesc    = "";
                string strDoor    = "";
                string strImage   = "";
                string strComment = "";
                

                int iQty      = 0;
                
                double dEnd   = 0;
                double dRange = 0;
                


                //Loop through each item in the label object----------
                foreach (string strObject in arrayPhase)
                {
                    iQty = 0;           
                    dRange = 0;
                    dEnd = 0;
                    strSKU = "";
                    strDesc = "";
                    
                    strDoor = "";
                    strImage = "";
                    strComment = "";

                    
                    // The page check runs before the header, so a header never sits alone in a
                    // slot past the page limit.
                    if (iCnt > RECORDS_PER_PAGE_PRODUCTS)
                    {
                        iPageID = iPageID + 1;
                        iCnt = 1; 
                    }


                    strPhase = strObject;

                    
                        
                    // This comparison matters when one phase appears twice in a row in the list.
                    // For example, order rows with phases A, NA, A give the list [A, A], and the
                    // second A gets no second header.
                    if (strPhase != strPhasePrev)
                    {
                        //Add header for product series
                        row = objData.Tables[strUserTable].NewRow();
        
                        row[0]  = iPageID;
                        row[1]  = "";
                        row[2]  = "GROUPHEADER";
                        row[3]  = "";
                        row[4]  = "";
                        row[5]  = "";
                        row[6]  = "";
                        row[7]  = "";
                        row[8]  = "";
                        row[9]  = "";
                        row[10] = "";
                        row[11] = "";
                        row[12] = "";
                        row[13] = strPhase;
                        row[14] = "";
                        row[15] = "";
                        row[16] = "";
                        row[17] = "";
                        row[18] = "";
                        row[19] = "";
                        row[20] = "";
                        row[21] = "";
                        row[22] = 0; 
                        row[23] = 0;
                        row[24] = 0;
                        row[25] = false;
                        row[26] = "";
                        row[27] = false;
                        row[28] = false;
                        row[29] = false;
        
                        objData.Tables[strUserTable].Rows.Add(row);

                        strPhasePrev = strPhase;

                        // The header takes a slot, like any other row.
                        iCnt = iCnt + 1; 
                    }
                    

                    // The phase text, after format_string, becomes the CPhase value in the filter.
                    string strUsage = objMisc.format_string(strPhase, 1);
                    
                    // This filter matches on CPhase and drops disabled rows, but it has no Job
                    // condition. Interior-trim rows from any job in this phase are listed.
                    m_strExpr = m_strExpr = "ProjectName = 'ZENVONOTAKEOFF' AND "
                                                      + "Usage = 'Interior Trim' AND "
                                                      + "CPhase = '" + strUsage + "' AND "
                                                      + "DisabledYN = False";

                    rows = objQuote.dsQuote.Tables["tblOrder"].Select(m_strExpr);


                    // Each matching order row becomes its own report row. Rows are not grouped or
                    // summed by SKU as they are in AddRecords.
                    foreach (System.Data.DataRow row1 in rows)
                    {
                        
                        strComment = "";

                        strImage = "";

                        strSKU = row1[1].ToString();

                        strDesc = row1[2].ToString();

                        dEnd = (double)row1[6];
                                        
                        strDoor = row1[7].ToString();

                        // Here the quantity comes from this row's column 8 alone, since dRange is
                        // assigned and not added to.
                        dRange = (double)row1[8];
                                                
                        strComment = row1[24].ToString();


                        // The image lookup runs for every order row, so a SKU that appears in
                        // several rows is looked up each time.
                        int    iProductID = 0;
                    
                        objValue = null;
                        m_strSQL = "SELECT ProductID FROM tblCommon_Product";

                        m_strSQL = m_strSQL + " WHERE UserSku = '" + strSKU.Replace("'", "''") + "'"; 
                    
                        objValue = GetDbaseValueOSE(m_strSQL);

                        if (objValue != null)
                            iProductID = Convert.ToInt32(objValue.ToString());


                        if (iProductID > 0)
                        {
                            objValue = null;                            
                            m_strSQL = "SELECT ImageName FROM tblCommon_ProductDetails";
                            m_strSQL = m_strSQL + " WHERE ProductID = " + iProductID;

                            objValue = GetDbaseValueOSE(m_strSQL);

                            if (objValue != null)
                                strImage = objValue.ToString();                        
                        }


                        //Set qty to whole number
                        iQty = Convert.ToInt32(Math.Round(dRange, 0));

                               
                        // The page check runs before each product row. A phase can therefore start
                        // on one page and carry on to the next without a repeated header.
                        if (iCnt > RECORDS_PER_PAGE_PRODUCTS)
                        {
                            iPageID = iPageID + 1;
                            iCnt = 1; 
                        }

                        //Populate report table
                        row = objData.Tables[strUserTable].NewRow();
        
                        row[0]  = iPageID;
                        row[1]  = "";
                        row[2]  = "";
                        row[3]  = "";
                        row[4]  = ""; 
                        row[5]  = "";
                        row[6]  = "";
                        row[7]  = "";
                        row[8]  = "";
                        row[9]  = strDoor;
                        row[10] = "";
                        row[11] = "";
                        row[12] = strSKU;
                        row[13] = strDesc;
                        row[14] = "";
                        row[15] = "";
                        row[16] = "";
                        row[17] = "";
                        row[18] = "";
                        row[19] = strImage;
                        row[20] = "";
                        row[21] = "";
                        row[22] = iQty; 
                        row[23] = dEnd;
                        row[24] = (dEnd * iQty);
                        row[25] = false;
                        row[26] = "";
                        row[27] = false;
                        row[28] = false;
                        row[29] = false;
        
                        objData.Tables[strUserTable].Rows.Add(row); 

                        // The product row takes a slot before a possible comment row is placed.
                        iCnt = iCnt + 1; 


                        // A non-empty comment adds a row directly below the product, with its own
                        // page check.
                        if (!string.IsNullOrEmpty(strComment))
                        {
                            if (iCnt > RECORDS_PER_PAGE_PRODUCTS)
                            {
                                iPageID = iPageID + 1;
                                iCnt = 1; 
                            }
                            
                            //Populate comment row in report table
                            row = objData.Tables[strUserTable].NewRow();
        
                            row[0]  = iPageID;
                            row[1]  = "";
                            row[2]  = "";
                            row[3]  = "";
                            row[4]  = "";
                            row[5]  = "";
                            row[6]  = "";
                            row[7]  = "";
                            row[8]  = "";
                            row[9]  = "";
                            row[10] = "";
                            row[11] = "";
                            row[12] = "";
                            row[13] = strComment;
                            row[14] = "";
                            row[15] = "";
                            row[16] = "";
                            row[17] = "";
                            row[18] = "";
                            row[19] = "";
                            row[20] = "";
                            row[21] = "";
                            row[22] = 0; 
                            row[23] = 0;
                            row[24] = 0;
                            row[25] = false;
                            row[26] = "";
                            row[27] = false;
                            row[28] = true;
                            row[29] = false;
        
                            objData.Tables[strUserTable].Rows.Add(row);

                            iCnt = iCnt + 1; 
                        }
                    }
                }//e/o For each item in category--
                


                // Padding works as in the other two methods. Blank rows fill out the last page up
                // to RECORDS_PER_PAGE_PRODUCTS, and a page that is already full gets none.
                m_strExpr = "PageID = " + iPageID;

                rows = objData.Tables[strUserTable].Select(m_strExpr);

                long lRecs = 0;

                lRecs = RECORDS_PER_PAGE_PRODUCTS - rows.Length;

                if (lRecs <= RECORDS_PER_PAGE_PRODUCTS)
                {
                    iCnt = 1; 

                    for (iCnt = 1; iCnt <= lRecs; iCnt++)
                    {
                        //Populate product row to report table
                        row = objData.Tables[strUserTable].NewRow();
        
                        row[0]  = iPageID;
                        row[1]  = "";
                        row[2]  = ""; 
                        row[3]  = ""; 
                        row[4]  = "";
                        row[5]  = "";
                        row[6]  = "";
                        row[7]  = "";
                        row[8]  = "";
                        row[9]  = "";
                        row[10] = "";
                        row[11] = "";
                        row[12] = "";
                        row[13] = "";
                        row[14] = "";
                        row[15] = "";
                        row[16] = "";
                        row[17] = "";
                        row[18] = "";
                        row[19] = "";
                        row[20] = "";
                        row[21] = "";
                        row[22] = 0; 
                        row[23] = 0;
                        row[24] = 0;
                        row[25] = true;
                        row[26] = "";
                        row[27] = false;
                        row[28] = false;
                        row[29] = false;
        
                        objData.Tables[strUserTable].Rows.Add(row);
                    }
                }                
            }
            catch (Exception e)
            {
                //-----------------------------------------------
                objMisc.displayMessage(e.Message, MSG_TITLE + ":AR TBL", true, true);
                //-----------------------------------------------
            }
        }//e/o AddRecords_TrimByLocation
        //**********************************************************************
    }
}
