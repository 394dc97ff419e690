/*
 * Writes the current quote's export table to files for outside sales and manufacturing programs:
 * an XML order document, a tab-separated .mat file, a comma-separated .csv file, a comma-joined
 * listing saved as .xls, and a pipe-delimited .es1 file. Each writer reads header data from
 * objQuote and line data from the rows of tblExportRecords, skipping rows by flags such as OmitYN,
 * TextYN or DisabledYN. The methods that write follow the same order: show the wait cursor, open
 * the file, write, log a summary through objQuote.addQuoteLogEntry and return true. Any exception
 * is shown through objMisc.displayMessage and yields false, and the finally block restores the
 * cursor and closes the writer. One method writes no file and only tells the user to use another
 * button.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Data;

namespace Zenvono.QG
{
  public partial class clsExport
  {
    #region Functions to Export to Sales Management Software


    /// <summary>
    /// Builds an XML document under the root ZenvonoOrderDocument: header fields, sold-to and
    /// ship-to customer blocks, then a BOM element with one Comment or Item per row that is not
    /// omitted. LineID comes from lngRecordsWritten, so written lines are numbered in table order.
    /// </summary>
    private bool ExportToPonderosa(string strDestinationFolder, string strFileName)
    {
      // iGroupCount is the last group number handed out, and iGroupItem is the group of the
      // current row, with 0 meaning none. strThisCat holds the phase that last started a group.
      int iGroupItem = 0, iGroupCount = 0;
      long lngRecordsWritten = 1;
      string strThisCat = "";
      System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
      XmlTextWriter writer = null;

      try
                {
        Cursor.Current = Cursors.WaitCursor;
        // With a null encoding the writer emits UTF-8 and leaves the encoding attribute off the
        // XML declaration. The path is joined with a backslash, so the folder should not end with
        // one.
        writer = new XmlTextWriter(strDestinationFolder + @"\" + strFileName + ".xml", null);
        writer.Formatting = Formatting.Indented;

        writer.WriteStartDocument();
        writer.WriteStartElement("ZenvonoOrderDocument");
        writer.WriteElementString("DocumentVersion", "1.0");

        writer.WriteElementString("Type", "Quote");
        writer.WriteElementString("Source", "Zenvono QG");
        // Month and day are padded to two digits by hand, e.g. month 3 and day 7 give "03" and
        // "07", so Date reads year.MM.dd.
        string strMonth = "00";
        int iMonth = DateTime.Now.Month;
        if (iMonth < 10)
        {
          strMonth = "0" + iMonth.ToString();
        }
        else
        {
          strMonth = iMonth.ToString();
        }

        string strDay = "00";
        int iDay = DateTime.Now.Day;
        if (iDay < 10)
        {
          strDay = "0" + iDay.ToString();
        }
        else
        {
          strDay = iDay.ToString();
        }
        string strDate = DateTime.Today.Year + "." + strMonth + "." + strDay;
        writer.WriteElementString("Date", strDate);
        writer.WriteElementString("QuoteName", objQuote.Quote_Name);
        writer.WriteElementString("SalesRep", objQuote.QuoteEstimatorName);
        writer.WriteElementString("GeneralNotes", objQuote.QuoteEstimatorNotes);
        writer.WriteElementString("POnumber", objQuote.QuotePO);

        // Write Sold To Customer
        writer.WriteStartElement("CustomerSoldTo");
        writer.WriteElementString("AccountID", objQuote.QuoteSoldToCustomerID);
        writer.WriteElementString("CompanyName", objQuote.QuoteSoldToCompanyName);
        writer.WriteElementString("FirstName", objQuote.QuoteSoldToFirstName);
        writer.WriteElementString("LastName", objQuote.QuoteSoldToLastName);

        writer.WriteElementString("Address", objQuote.QuoteSoldToAddress);
        writer.WriteElementString("City", objQuote.QuoteSoldToCity);
        writer.WriteElementString("State", objQuote.QuoteSoldToState);
        writer.WriteElementString("Zip", objQuote.QuoteSoldToZip);
        writer.WriteElementString("Phone", objQuote.QuoteSoldToPhone);
        writer.WriteElementString("EMail", objQuote.QuoteSoldToEmail);
        writer.WriteEndElement();

        // Write Ship To Customer
        writer.WriteStartElement("CustomerShipTo");
        writer.WriteElementString("AccountID", objQuote.QuoteShipToCustomerID);
        writer.WriteElementString("CompanyName", objQuote.QuoteShipToCompanyName);
        writer.WriteElementString("FirstName", objQuote.QuoteShipToFirstName);
        writer.WriteElementString("LastName", objQuote.QuoteShipToLastName);

        writer.WriteElementString("Address", objQuote.QuoteShipToAddress);
        writer.WriteElementString("City", objQuote.QuoteShipToCity);
        writer.WriteElementString("State", objQuote.QuoteShipToState);
        writer.WriteElementString("Zip", objQuote.QuoteShipToZip);
        writer.WriteElementString("Phone", objQuote.QuoteShipToPhone);
        writer.WriteElementString("EMail", objQuote.QuoteShipToEmail);
        writer.WriteEndElement();

        // Write BOM
        writer.WriteStartElement("BOM");
        // Rows are taken in table order. This matters for the door grouping below, because a new
        // group starts each time the door phase differs from the one that last started a group.
        foreach (System.Data.DataRow dr in tblExportRecords.Rows)
        {
          // OmitYN is read as text and parsed. Any value other than "True" or "False" in any case,
          // such as the empty string from DBNull, throws FormatException and ends the export
          // through the catch block.
          bool blnOmit = System.Convert.ToBoolean(dr["OmitYN"].ToString());
          if (!blnOmit)
          {
            bool blnText = false;
            string strDescription = "", strSku = "", strPhaseName = "";
            strDescription = dr["Manufacturer_Description"].ToString();
            blnText = System.Convert.ToBoolean(dr["TextYN"].ToString());
            strPhaseName = dr["CPhase"].ToString();
            //use this category to group door components and create groupings for the doors
            // create the group id from here
            string strUsage = dr[48].ToString();
            bool blGroupYN = false;
            // Only door usages get a group. Trace: door rows with phases P1, P1, P2 get groups 1,
            // 1, 2, and a later P1 door row then gets 3 because strThisCat now holds P2. A
            // non-door row in between gets 0 but leaves strThisCat alone, so it does not split a
            // run of the same phase.
            if (strUsage == "Interior Doors" || strUsage == "Exterior Doors")
            {
              // A door row with no phase, or with phase "NA" in any case, is not grouped and
              // changes neither strThisCat nor the counter.
              if (string.IsNullOrEmpty(strPhaseName) || strPhaseName.ToUpper() == "NA")
              {
                blGroupYN = false;
                iGroupItem = 0;
              }
              else
              {
                if (strThisCat != strPhaseName)
                {
                  iGroupCount = iGroupCount + 1;
                  strThisCat = strPhaseName;
                }

                blGroupYN = true;
                iGroupItem = iGroupCount;
              }
            }
            else
            {
              blGroupYN = false;
              iGroupItem = 0;
            }
            // Text rows become Comment elements that carry only the line number, description and
            // group data. No price or quantity is written for them.
            if (blnText)
            {
              writer.WriteStartElement("Comment");
              writer.WriteAttributeString("Type", "Text");
              writer.WriteElementString("LineID", lngRecordsWritten.ToString());
              writer.WriteElementString("Description", strDescription);
              if (blGroupYN)
              {
                writer.WriteElementString("GroupYN", "1");
              }
              else
              {
                writer.WriteElementString("GroupYN", "0");
              }
              writer.WriteElementString("iGroupID", iGroupItem.ToString());
              writer.WriteEndElement();
            }
            else
            {
              double dConsumption = 0, dSellingPrice = 0;
              string strUOM = "", strCategory = "", strNotes = "";
              int iPrice = 3;
              double dCost = 0;

              strSku = dr["Sku"].ToString();
              // These direct casts need the columns to hold a double or an int. DBNull or any
              // other type throws InvalidCastException, which is caught below.
              dSellingPrice = (double)dr["SellingPrice"];
              strUOM = dr["UOM"].ToString();
              double dList = (double)dr[9];
              strCategory = dr["Category_Name"].ToString();
              strNotes = dr["Instructions"].ToString();
              dConsumption = (double)dr["Consumption"];
              iPrice = (int)dr["RecordDefaultPriceLevel"];

              // Cost follows the row's default price level: 3 uses Cost3, 2 uses Cost2, and any
              // other value, including 1, uses Cost.
              switch (iPrice)
              {
                  case 3:
                      dCost = (double)dr["Cost3"];
                      break;
                  case 2:
                      dCost = (double)dr["Cost2"];
                      break;
                  default:
                      dCost = (double)dr["Cost"];
                      break;
              }

              writer.WriteStartElement("Item");
              writer.WriteAttributeString("Type", "Product");
              writer.WriteElementString("LineID", lngRecordsWritten.ToString());
              writer.WriteElementString("ProductCode", strSku);
              writer.WriteElementString("Description", strDescription);
              // double.ToString uses the current culture, so the decimal separator in Quantity,
              // Cost and Selling follows the machine's settings.
              writer.WriteElementString("Quantity", dConsumption.ToString());
              writer.WriteElementString("UOM", strUOM);
              writer.WriteElementString("List", "0");
              writer.WriteElementString("Cost", dCost.ToString());
              writer.WriteElementString("Selling", dSellingPrice.ToString());
              writer.WriteElementString("Category", strCategory);
              writer.WriteElementString("CPhase", strPhaseName);
              writer.WriteElementString("Usage", strUsage);
              writer.WriteElementString("Notes", strNotes);
              if (blGroupYN)
              {
                writer.WriteElementString("GroupYN", "1");
              }
              else
              {
                writer.WriteElementString("GroupYN", "0");
              }
              writer.WriteElementString("iGroupID", iGroupItem.ToString());
              writer.WriteEndElement();
            }
            // The counter advances for text and product lines alike, so LineID stays unique across
            // both element kinds.
            lngRecordsWritten = lngRecordsWritten + 1;
          }
        }
        // The first call closes BOM and the second closes the root element. They must come in this
        // order, before the writer is closed.
        writer.WriteEndElement();
        writer.WriteEndElement();

        // strMsg is a class member that every export method rebuilds from scratch before logging.
        strMsg = "Total Quote records = ";
        strMsg = strMsg + tblExportRecords.Rows.Count.ToString();
        strMsg = strMsg + ", Records written to file = " + lngRecordsWritten.ToString();
        strMsg = strMsg + ", Export file saved to " + strDestinationFolder + @"\" + strFileName + ".xml";
        objQuote.addQuoteLogEntry(strMsg, "C_Export:Export Ponderosa", false);
        return true;
      }
      catch (Exception exc)
      {
        objMisc.displayMessage(exc.Message, "C_Export:Export Ponderosa", true, true);
        return false;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
        // The writer is flushed and closed whether or not an exception occurred, so a file cut
        // short by an error is still left on disk.
        if (writer != null)
        {
          writer.Flush();
          writer.Close();
        }
      }
    }
    /// <summary>
    /// Writes a tab-separated .mat file: a header line, then one line per row that is neither
    /// omitted nor text. Text rows produce nothing.
    /// </summary>
    private bool ExportToAdvantage(string strDestinationFolder, string strFileName)
    {
      long lngRecordsWritten = 0;
      string strTextOut = "";
      StreamWriter objStreamWriter = null;
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        // Passing false for append means an existing file of the same name is overwritten.
        objStreamWriter = new StreamWriter(strDestinationFolder + @"\" + strFileName + ".mat", false);
        strTextOut = string.Format("Detail\tOrder Number\tSku\tQuantity\tPrice\tPrice Extension\tComment\tDescription");
        objStreamWriter.WriteLine(strTextOut);

        foreach (System.Data.DataRow dr in tblExportRecords.Rows)
        {
          bool blnOmit = System.Convert.ToBoolean(dr["OmitYN"].ToString());
          if (!blnOmit)
          {
            bool blnText = false;
            int iOrderNum = 1, iCommentNum = 1;
            double dPrice = 0, dPriceExtension = 0, dConsumption = 0;
            string strSku = "", strDescription = "", strPriceOut = "", strPriceExtOut = "", strNotes = "";

            blnText = System.Convert.ToBoolean(dr["TextYN"].ToString());
            // Text rows are skipped here without being counted.
            if (!blnText)
            {
              strSku = dr["Sku"].ToString();
              strDescription = dr["Manufacturer_Description"].ToString();
              dPrice = (double)dr["SellingPrice"];
              strNotes = dr["Instructions"].ToString();
              dConsumption = (double)dr["Consumption"];
              // The extension is rounded to cents before formatting, e.g. price 3.333 times
              // quantity 3 gives 9.999, which rounds to 10.00.
              dPriceExtension = Math.Round((dPrice * dConsumption), 2);

              // The sku is passed to testStringLength with 16, and the description and notes with
              // 40.
              strSku = objMisc.testStringLength(strSku, 16);
              strDescription = objMisc.testStringLength(strDescription, 40);
              strNotes = objMisc.testStringLength(strNotes, 40);
              // The custom format "#.00" drops the zero before the point: 12 gives "$12.00", 0.5
              // gives "$.50" and 0 gives "$.00".
              strPriceOut = string.Format("${0:#.00}", dPrice);
              strPriceExtOut = string.Format("${0:#.00}", dPriceExtension);
              // Column order follows the header line: the two counters fill Detail and Order
              // Number, then come sku, quantity, price and extension, notes under Comment, and the
              // description last.
              strTextOut = string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}", iOrderNum, iCommentNum, strSku, dConsumption, strPriceOut, strPriceExtOut, strNotes, strDescription);
              objStreamWriter.WriteLine(strTextOut);

              iOrderNum = iOrderNum + 1;
              iCommentNum = iCommentNum + 1;
              // Only lines actually written are counted, so the logged count can be lower than the
              // table's row count.
              lngRecordsWritten = lngRecordsWritten + 1;
            }
          }
        }
        strMsg = "Total Quote records = ";
        strMsg = strMsg + tblExportRecords.Rows.Count.ToString();
        strMsg = strMsg + ", Records written to file = " + lngRecordsWritten.ToString();
        strMsg = strMsg + ", Export file saved to " + strDestinationFolder + @"\" + strFileName + ".mat";
        objQuote.addQuoteLogEntry(strMsg, "C_Export:Export Advantage", false);
        return true;
      }
      catch (Exception exc)
      {
        objMisc.displayMessage(exc.Message, "C_Export:Export Advantage", true, true);
        return false;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
        if (objStreamWriter != null)
        {
          objStreamWriter.Close();
          objStreamWriter.Dispose();
        }
      }
    }
    /// <summary>
    /// Writes a comma-separated .csv file with no header, one line per non-text row whose
    /// DisabledYN is false. Every line repeats the same customer, date and ship-to fields ahead of
    /// the item fields.
    /// </summary>
    private bool ExportToPeachTree(string strDestinationFolder, string strFileName)
    {
      long lngRecordsWritten = 0;
      string strTextOut = "";
      StreamWriter objStreamWriter = null;
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        objStreamWriter = new StreamWriter(strDestinationFolder + @"\" + strFileName + ".csv", false);

        string strReference = "";
        string strComment = "";
        string strMemo = "";
        int iOrderNum = 1;
        string strJobID = "";
        double dPriceExtension = 0;
        int iShipCompleteYN = 1;
        // The first field is filled from the sold-to customer ID, limited to 20 characters, not
        // from the quote's PO.
        string strCustomerPO = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 20);
        string strMonth = "00";
        int iMonth = DateTime.Now.Month;
        if (iMonth < 10)
        {
          strMonth = "0" + iMonth.ToString();
        }
        else
        {
          strMonth = iMonth.ToString();
        }

        string strDay = "00";
        int iDay = DateTime.Now.Day;
        if (iDay < 10)
        {
          strDay = "0" + iDay.ToString();
        }
        else
        {
          strDay = iDay.ToString();
        }

        // The year keeps its last two digits: Remove(0, Length - 2) on a four-character year
        // strips the first two, so the date reads MM/dd/yy.
        string strYear = "00";
        int iYear = DateTime.Now.Year;
        strYear = iYear.ToString();
        if (strYear.Length > 2)
        {
          strYear = strYear.Remove(0, strYear.Length - 2);
        }
        string strOrderDate = strMonth + "/" + strDay + "/" + strYear;

        string strShipName = "";
        string strFirstName = "";
        string strLastName = "";
        strFirstName = objQuote.QuoteSoldToFirstName;
        strLastName = objQuote.QuoteSoldToLastName;
        // The ship name is built from the sold-to first and last names, while the address fields
        // below come from ship-to.
        strShipName = strFirstName + " " + strLastName;
        strShipName = objMisc.testStringLength(strShipName, 30);
        string strShipAddress = "";
        strShipAddress = objMisc.testStringLength(objQuote.QuoteShipToAddress, 30);
        string strShipAddress2 = "";
        // Characters beyond the 30th in the ship-to address go into the second address field with
        // no length limit. A shorter address leaves that field empty.
        if (objQuote.QuoteShipToAddress.Length > 30)
        {
          strShipAddress2 = objQuote.QuoteShipToAddress.Remove(0, 30);
        }
        string strShipCity = objMisc.testStringLength(objQuote.QuoteShipToCity, 20);//upto 20 chars
        string strShipState = objMisc.testStringLength(objQuote.QuoteShipToState, 2);//only two chars
        string strShipZip = objMisc.testStringLength(objQuote.QuoteShipToZip, 12);//upto 12 chars
        string strShipCountry = objMisc.testStringLength(objQuote.QuoteShipToCountry, 15);
        string strShipPO = objMisc.testStringLength(objQuote.QuotePO, 20);

        // Rows are selected by DisabledYN here, and OmitYN is not consulted in this export.
        strExpr = "DisabledYN = False";
        foundRows = tblExportRecords.Select(strExpr);
        foreach (System.Data.DataRow dr in foundRows)
        {
                string strSku = dr["Sku"].ToString();
                string strDescription = dr["Manufacturer_Description"].ToString();
                double dPrice = (double)dr["SellingPrice"];
                string strUOM = dr["UOM"].ToString();
                bool blnText = System.Convert.ToBoolean(dr["TextYN"].ToString());
                bool blnTaxable = System.Convert.ToBoolean(dr["TaxableYN"].ToString());
                double dConsumption = (double)dr["Consumption"];
                // iShipCompleteYN starts at 1 and is never set back. Once any row is non-taxable,
                // that row and every later line carry 0. Text rows are read before the text check,
                // so they can also set it to 0.
                if (!blnTaxable)
                {
                  iShipCompleteYN = 0;
                }
                // Fields are joined with bare commas and no quoting, so text fields pass through
                // testStringForCommas before testStringLength.
                strSku = objMisc.testStringForCommas(strSku);
                strSku = objMisc.testStringLength(strSku, 20);
                strUOM = objMisc.testStringForCommas(strUOM);
                strUOM = objMisc.testStringLength(strUOM, 20);
                strDescription = objMisc.testStringForCommas(strDescription);
                strDescription = objMisc.testStringLength(strDescription, 160);
                dPriceExtension = dConsumption * dPrice;

                if (!blnText)
                {
                  // Quantity, price and extension use "#.00", so a value below 1 prints without a
                  // leading zero, e.g. 0.25 gives ".25". Non-text rows are written and counted
                  // only here.
                  strTextOut = string.Format("{0},{1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13},{14:#.00},{15},{16},{17},{18},{19:#.00},{20},{21:#.00}", strCustomerPO, strReference, strOrderDate, strShipName, strShipAddress, strShipAddress2, strShipCity, strShipState, strShipZip, strShipCountry, strShipPO, strComment, strMemo, iOrderNum, dConsumption, strSku, strUOM, strDescription, strJobID, dPrice, iShipCompleteYN, dPriceExtension);
                  objStreamWriter.WriteLine(strTextOut);
                  lngRecordsWritten = lngRecordsWritten + 1;
                }
        }
        strMsg = "Total Quote records = ";
        strMsg = strMsg + tblExportRecords.Rows.Count.ToString();
        strMsg = strMsg + ", Records written to file = " + lngRecordsWritten.ToString();
        strMsg = strMsg + ", Export file saved to " + strDestinationFolder + @"\" + strFileName + ".csv";
        objQuote.addQuoteLogEntry(strMsg, "C_Export:PeachTree", false);
        return true;
      }
      catch (Exception exc)
      {
        // On any exception the user sees the message and false is returned. Lines already written
        // stay in the file, which the finally block closes.
        objMisc.displayMessage(exc.Message, "C_Export:PeachTree", true, true);
        return false;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
        if (objStreamWriter != null)
        {
          objStreamWriter.Close();
          objStreamWriter.Dispose();
        }
      }
    }
    /// <summary>
    /// Writes no file. It tells the user to use the ISP button for an InstalledSalesPlus bill of
    /// materials and returns false, so the caller sees the export as not done. The XML writer is
    /// never created, so the finally block only resets the cursor.
    /// </summary>
    private bool ExportToRenoware(string strDestinationFolder, string strFileName)
    {
      XmlTextWriter writer = null;

      try
      {
        strMsg = "Use the ISP button to\n";
        strMsg = strMsg + "create a Bill of Materials for InstalledSalesPlus.\n";
        strMsg = strMsg + "Operation Cancelled !";
        MessageBox.Show(strMsg, "Export", MessageBoxButtons.OK);
        return false;
      }
      catch (Exception exc)
      {
        objMisc.displayMessage(exc.Message, "C_Export:Export Renoware", true, true);
        return false;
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
    /// Writes a comma-joined text listing with the .xls extension. The quote name and description
    /// come first; then each phase gets a blank line and a column header, followed by that phase's
    /// product lines. Because rows are sorted by phase, each phase's lines stay together.
    /// </summary>
    private bool ExportToUDA(string strDestinationFolder, string strFileName)
    {
      bool blPhase=false;
      long lngRecordsWritten = 0;
      string strRecord = "";
      string strCurrentPhase = "";
      StreamWriter objStreamWriter = null;
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        objStreamWriter = new StreamWriter(strDestinationFolder + @"\" + strFileName+".xls", false);

        string strQuoteName = "", strQuoteDescription = "";
        //trim the name and description to the requisite length
        strQuoteName = objMisc.testStringLength(objQuote.Quote_Name, 30);
        strQuoteDescription = objMisc.testStringLength(objQuote.Quote_Description, 100);
        // The alignments {0,-30} and {1,-100} pad each field with spaces on the right to at least
        // that width.
        strRecord = string.Format("{0, -30},{1, -100}", strQuoteName, strQuoteDescription);
        objStreamWriter.WriteLine(strRecord);

        // The filter keeps rows whose RecordID is above 0. The sort puts rows with an empty phase
        // first, because an empty string sorts before other strings.
        strExpr = "RecordID > 0";
        strSort = "CPhase Asc, RecordID Asc";
        foundRows = tblExportRecords.Select(strExpr, strSort);
        foreach (System.Data.DataRow dr in foundRows)
        {
          string strPhase = "";
          strPhase = dr["CPhase"].ToString();
          // blPhase makes sure the empty-phase group gets its header once. Trace with phases "",
          // "", A, B: the first "" row writes a header and sets blPhase. The second "" matches
          // strCurrentPhase, which starts as "", so it writes no header. A and B each write one.
          if (strPhase.Length == 0 && !blPhase)
          {
            strRecord = "";
            objStreamWriter.WriteLine(strRecord);
            strRecord = string.Format("{0, -30},{1, -50},{2, -10},{3, -10},{4, -10}", "Category Usage", "Sku Description", "Quantity", "Unit Cost", "Unit");
            objStreamWriter.WriteLine(strRecord);
            blPhase = true;
          }
          else if (strPhase != strCurrentPhase)
          {
            // A header is written whenever the phase changes, even for rows later skipped as text
            // or omitted. A phase made up only of such rows still gets a header.
            strRecord = "";
            objStreamWriter.WriteLine(strRecord);
            strRecord = string.Format("{0, -30},{1, -50},{2, -10},{3, -10},{4, -10}", "Category Usage", "Sku Description", "Quantity", "Unit Cost", "Unit");
            objStreamWriter.WriteLine(strRecord);
            strCurrentPhase = strPhase;
          }

          string strCurrency = "$";
          string strSku = "";
          string strDescription = "";
          string strUnit = "";
          double dQuantity = 0;
          string strCategory = "";
          bool blText = false;
          bool blOmit = false;
          string strUsage = "";
          strSku = dr["Sku"].ToString();
          strDescription = dr["Manufacturer_Description"].ToString();
          strUnit = dr["UOM"].ToString();
          dQuantity = (double)dr["Consumption"];
          strCategory = dr["Category_Name"].ToString();
          blText = System.Convert.ToBoolean(dr["TextYN"].ToString());
          blOmit = System.Convert.ToBoolean(dr["OmitYN"].ToString());
          // Usage is read by column position 48 here as well.
          strUsage = dr[48].ToString();

          strSku = objMisc.testStringForCommas(strSku);
          strDescription = objMisc.testStringForCommas(strDescription);
          strUnit = objMisc.testStringForCommas(strUnit);
          strCategory = objMisc.testStringForCommas(strCategory);
          strUsage = objMisc.testStringForCommas(strUsage);

          // The first column joins category and usage, and the second joins sku and description,
          // each with a space between.
          string strFirstCol = strCategory + " " + strUsage;
          string strSecondCol = strSku + " " + strDescription;

          // Text and omitted rows take part in the header logic above but write no line.
          if (!blText && !blOmit)
          {
            int iPrice = 3;
            double dUnitCost = 0;
            iPrice = (int)dr["RecordDefaultPriceLevel"];

            // The cost is chosen as in the XML export: 3 picks Cost3, 2 picks Cost2, and anything
            // else picks Cost.
            switch (iPrice)
            {
                case 3:
                    dUnitCost = (double)dr["Cost3"];
                    break;
                case 2:
                    dUnitCost = (double)dr["Cost2"];
                    break;
                default:
                    dUnitCost = (double)dr["Cost"];
                    break;
            }
            // The unit cost is written as "$" followed by "#.00", e.g. 4.5 gives "$4.50". Quantity
            // uses the same two-place pattern without the symbol.
            strRecord = string.Format("{0},{1},{2:#.00},{3}{4:#.00},{5}", strFirstCol, strSecondCol, dQuantity, strCurrency, dUnitCost, strUnit);
            objStreamWriter.WriteLine(strRecord);
            lngRecordsWritten = lngRecordsWritten + 1;
          }
        }

        strMsg = "Total Quote records = ";
        strMsg = strMsg + tblExportRecords.Rows.Count.ToString();
        strMsg = strMsg + ", Records written to file = " + lngRecordsWritten.ToString();
        strMsg = strMsg + ", Export file saved to " + strDestinationFolder + @"\" +strFileName+ ".xls";
        objQuote.addQuoteLogEntry(strMsg,"C_Export:Export UDA", false);
        return true;
      }
      catch (Exception exc)
      {
        objMisc.displayMessage(exc.Message, "C_Export:Export UDA", true, true);
        return false;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
        if (objStreamWriter != null)
        {
          objStreamWriter.Close();
          objStreamWriter.Dispose();
        }
      }
    }
    #endregion

    #region Functions to Export to the Manufacturing Controller
    /// <summary>
    /// Writes the quote as a pipe delimited file named after the quote ID:
    /// the sold to customer on line 1, the job name on line 2 and one line per item from line 3 on.
    /// </summary>
    /// <param name="strDestinationFolder"></param>
    /// <returns></returns>
    private bool ExportToMainframeController(string strDestinationFolder)
    {
      long lngRecordsWritten = 0;
      string strTextOut = "";
      StreamWriter objStreamWriter = null;
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        // array1D is a class member that is emptied and has its capacity released here. This
        // method does not use it further.
        array1D.Clear();
        array1D.TrimToSize();

        string strQuoteID = objQuote.Quote_ID;
        // Without a quote ID the user is asked for one. An empty answer returns false before any
        // file is opened, so the finally block only resets the cursor.
        if(string.IsNullOrEmpty(strQuoteID))
        {
            strQuoteID = objMisc.displayStrDialogbox(strQuoteID, "Enter a Quote ID");
            if (string.IsNullOrEmpty(strQuoteID))
            {
                return false;
            }
        }

        // The file name comes from the quote ID rather than a name the caller gives, so exporting
        // the same quote again overwrites the earlier .es1 file.
        objStreamWriter = new StreamWriter(strDestinationFolder + @"\" + strQuoteID+".es1", false);

        //build the sold to data first
        string strLast = objQuote.QuoteSoldToLastName;
        string strFirst = objQuote.QuoteSoldToFirstName;
        string strCompany = objQuote.QuoteSoldToCompanyName;
        string strAddress = objQuote.QuoteSoldToAddress;
        string strCity = objQuote.QuoteSoldToCity;
        string strState = objQuote.QuoteSoldToState;
        string strZip = objQuote.QuoteSoldToZip;
        string strPhone = objQuote.QuoteSoldToPhone;
        string strBlank="";
        string strFax = objQuote.QuoteSoldToFax;
        // The account ID is limited to 7 characters and upper-cased.
        string strAccountIDSold = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 7);
        strAccountIDSold = strAccountIDSold.ToUpper();

        strTextOut = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}",strLast,strFirst,strCompany,strAddress,strCity,strState,strZip,strPhone,strBlank,strFax,strAccountIDSold);
        objStreamWriter.WriteLine(strTextOut);

        //Now, build the job
        string strJobName = "";
        strJobName = objMisc.testStringLength(objQuote.Quote_Name, 40);
        strTextOut = string.Format("{0}", strJobName);
        objStreamWriter.WriteLine(strTextOut);

        //now build all the body lines 
        foreach (System.Data.DataRow dr in tblExportRecords.Rows)
        {
          bool blnOmit = System.Convert.ToBoolean(dr["OmitYN"].ToString());

          if (!blnOmit)
          {
            int iPriceLevel = 3;
            double dCost = 0, dSellingPrice = 0, dConsumption = 0;
            string strSku = "", strDescription = "", strUOM = "", strDivider = "";
            string strLevel = "";
            bool blIsATextLine = false;

            blIsATextLine = System.Convert.ToBoolean(dr["TextYN"].ToString());
            // Text rows are written at level "0" with only a description. Sku and UOM stay empty,
            // and quantity, selling price and cost stay 0, each printed as "0".
            if (blIsATextLine)
            {
              //for a text item print only the Description
              strLevel = "0";
              strDescription = dr["Manufacturer_Description"].ToString();
            }
            else
            {
              // Product rows use level "1", and their cost is picked by price level as in the
              // other exports.
              strLevel = "1";
              strSku = dr["Sku"].ToString();
              strDescription = dr["Manufacturer_Description"].ToString();
              dSellingPrice = (double)dr["SellingPrice"];
              strUOM = dr["UOM"].ToString();
              dConsumption = (double)dr["Consumption"];

              iPriceLevel = (int)dr["RecordDefaultPriceLevel"];

              switch (iPriceLevel)
              {
                  case 3:
                      dCost = (double)dr["Cost3"];
                      break;
                  case 2:
                      dCost = (double)dr["Cost2"];
                      break;
                  default:
                      dCost = (double)dr["Cost"];
                      break;
              }
              // The sku is limited to 16 characters, the description to 30 and the UOM to 3. The
              // description of a text row is not limited.
              strSku = objMisc.testStringLength(strSku, 16);
              strDescription = objMisc.testStringLength(strDescription, 30);
              strUOM = objMisc.testStringLength(strUOM, 3);
            }
            // Field order is description, UOM, quantity, selling price, sku, cost, an always-empty
            // divider, then level. Doubles use default formatting, so 2.5 prints as "2.5" and 3 as
            // "3".
            strTextOut = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}",strDescription,strUOM,dConsumption,dSellingPrice,strSku,dCost,strDivider,strLevel);
            objStreamWriter.WriteLine(strTextOut);
            // Text and product lines are both counted, so the logged count equals the number of
            // rows that were not omitted.
            lngRecordsWritten = lngRecordsWritten + 1;
          }
        }
        strMsg = "Total Quote records = ";
        strMsg = strMsg + tblExportRecords.Rows.Count.ToString();
        strMsg = strMsg + ", Records written to file = " + lngRecordsWritten.ToString();
        strMsg = strMsg + ", Export file saved to " + strDestinationFolder + @"\" + strQuoteID + ".es1";
        objQuote.addQuoteLogEntry(strMsg, "C_Export:Export MainframeC", false);
        return true;
      }
      catch (Exception exc)
      {
        objMisc.displayMessage(exc.Message, "C_Export:Export MainframeC", true, true);
        return false;
      }
      finally
      {
        Cursor.Current = Cursors.Default;
        if (objStreamWriter != null)
        {
          objStreamWriter.Close();
          objStreamWriter.Dispose();
        }
      }
    }
    #endregion
  }
}
