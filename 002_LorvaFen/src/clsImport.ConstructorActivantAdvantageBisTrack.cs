using System;
using System.Data;
using System.Windows.Forms;

namespace LorvaFen
{
    /// <summary>
    /// The rest of clsImport: its constructor and settings, the special-order filter, the
    /// 16ths conversion and the Activant, Advantage Legacy and BisTrack readers.
    /// </summary>
    partial class clsImport
    {
        protected clsData objOptions;
        protected string m_strImportType;
        protected string m_strSQL;
        protected string m_strExpr;
        protected string m_strSQL_Login;
        protected string m_strSQL_Pswrd;

        /// <summary>
        /// strFileName is the product file (or the database name for the SQL Server sources) and
        /// strFileName_Customers the customer file (or the SQL Server name). The import type is
        /// the default POS of the options.
        /// </summary>
        public clsImport(clsData objOptions, StatusStrip objStatusStrip, ToolStripLabel objLabel, string strFileName, string strFileName_Customers)
        {
            this.objMsg = new clsMessaging();
            this.objOptions = objOptions;
            this.objData = objOptions.objData;
            this.statusStrip1 = objStatusStrip;
            this.tbLabel2 = objLabel;
            this.m_strFileName = strFileName;
            this.m_strFileName_Customers = strFileName_Customers;
            this.m_strImportType = objOptions.strDefaultPOS;
            this.m_strSQL_Login = objOptions.Import_strSQL_ServerLoginName;
            this.m_strSQL_Pswrd = objOptions.Import_strSQL_ServerLoginPswrd;
        }

        /// <summary>
        /// Converts a fraction to 16ths, to the nearest 16th: 0.25 gives 4, 0.5 gives 8.
        /// </summary>
        private int ConvertValueTo_Sixteen(double dblValue)
        {
            return (int)Math.Round(dblValue * 16, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// When the special-order filter is enabled, every product whose Sku starts with, ends with
        /// or contains the filter value is marked as a special-order item (not a stock item,
        /// column 22).
        /// </summary>
        private void RunImportFilter()
        {
            int iCount = 0;
            try
            {
                if (!objOptions.strFilter_SO_EnableYN) return;
                string strValue = objOptions.strFilter_SO_OptionValue;
                if (String.IsNullOrEmpty(strValue)) return;

                foreach (DataRow dr in objData.Tables["tblProducts"].Rows)
                {
                    bool bMatch = false;
                    string strSku = dr[0].ToString();
                    switch (objOptions.strFilter_SO_Option)
                    {
                        case "Start With": bMatch = strSku.StartsWith(strValue); break;
                        case "End With": bMatch = strSku.EndsWith(strValue); break;
                        case "Contain": bMatch = strSku.Contains(strValue); break;
                    }
                    if (bMatch)
                    {
                        dr[22] = false;
                        iCount++;
                    }
                }
                m_strMsg = iCount + " Special Order records identified (" + objOptions.strFilter_SO_Option + " '" + strValue + "').";
                objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE + ":Filter", false);
            }
            catch (Exception err)
            {
                objMsg.displayMessage(err.Message, CLASS_TITLE + ":Filter", true, true);
            }
        }

        /// <summary>
        /// A price field as a number; empty or non-numeric text gives 0.
        /// </summary>
        private double ParsePrice(clsStrings objStrings, string strValue)
        {
            strValue = objStrings.checkPriceStringForDecimal(strValue, false);
            if (strValue.Length == 0 || objStrings.testForNonNumericCharacters(strValue, true))
            {
                return 0.0;
            }
            return double.Parse(strValue);
        }

        /// <summary>
        /// Adds one tblProducts row in the layout every reader of this class writes.
        /// </summary>
        private void AddProductRow(string strSku, string strDescription, string strCategory, double dblCost,
                                   double dblPrice1, double dblPrice2, double dblPrice3, double dblPrice4, double dblPrice5)
        {
            DataRow row = objData.Tables["tblProducts"].NewRow();
            row[0] = strSku;
            row[1] = strDescription;
            row[2] = "";
            row[3] = dblCost;
            row[4] = dblPrice1;
            row[5] = dblPrice2;
            row[6] = dblPrice3;
            row[7] = dblPrice4;
            row[8] = dblPrice5;
            row[9] = strCategory;
            row[10] = dblCost;
            row[11] = dblCost;
            for (int i = 12; i < 22; i++)
            {
                row[i] = 0;
            }
            row[22] = true;
            row[23] = 0;
            objData.Tables["tblProducts"].Rows.Add(row);
        }

        /// <summary>
        /// Logs (or, for an empty result, shows) the outcome the way the other readers do; false
        /// when no product was read.
        /// </summary>
        private bool ReportProductCount(string strTitle, int iLines)
        {
            int iRows = objData.Tables["tblProducts"].Rows.Count;
            if (iRows == 0)
            {
                m_strMsg = "NO Product records were Imported from " + m_strFileName;
                objMsg.displayMessage(m_strMsg, "C_Import:" + strTitle, true, true);
                return false;
            }
            if (iRows < iLines)
            {
                m_strMsg = "Warning ! only " + iRows + " of " + iLines + " records were Imported.";
            }
            else
            {
                m_strMsg = iRows + " records Imported.";
            }
            objMsg.writeMessageToFile(m_strMsg, "C_Import:" + strTitle, false);
            return true;
        }

        /// <summary>
        /// Logs a missing product file name or file; true when the file can be read.
        /// </summary>
        private bool CheckProductFile()
        {
            if (string.IsNullOrEmpty(m_strFileName))
            {
                m_strMsg = "Error ! No Product File assigned.\nOperation Cancelled !";
                objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                return false;
            }
            if (!System.IO.File.Exists(m_strFileName))
            {
                m_strMsg = "Error ! Product File not found.\nOperation Cancelled !";
                objMsg.writeMessageToFile(m_strMsg, CLASS_TITLE, false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the fixed-width designated file of the Activant family (strType names the POS):
        /// catalog Sku 0-9, Sku 10-29, description 30-79, manufacturer 80-89, five costs of 10
        /// characters from 90 and the price at 140-149. The first cost is the product cost and
        /// costs 2 to 5 become price levels 2 to 5.
        /// </summary>
        private bool OpenActivant(string strType)
        {
            int iLine = 0;
            string strLine = "";
            string strSku = "";
            System.IO.StreamReader reader = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!CheckProductFile()) return false;
                clsStrings objStrings = new clsStrings();
                reader = new System.IO.StreamReader(m_strFileName);
                for (strLine = reader.ReadLine(); strLine != null; strLine = reader.ReadLine())
                {
                    iLine++;
                    if (strLine.Trim().Length == 0) continue;
                    strLine = strLine.PadRight(150);
                    strSku = strLine.Substring(10, 20).Trim();
                    string strDescription = strLine.Substring(30, 50).Trim();
                    double dblCost1 = ParsePrice(objStrings, strLine.Substring(90, 10));
                    double dblCost2 = ParsePrice(objStrings, strLine.Substring(100, 10));
                    double dblCost3 = ParsePrice(objStrings, strLine.Substring(110, 10));
                    double dblCost4 = ParsePrice(objStrings, strLine.Substring(120, 10));
                    double dblCost5 = ParsePrice(objStrings, strLine.Substring(130, 10));
                    double dblPrice = ParsePrice(objStrings, strLine.Substring(140, 10));
                    if (strSku.Length == 0) continue;
                    AddProductRow(strSku, strDescription, "", dblCost1, dblPrice, dblCost2, dblCost3, dblCost4, dblCost5);
                    tbLabel2.Text = "Reading in Product record#: " + iLine;
                    statusStrip1.Refresh();
                }
                return ReportProductCount(strType, iLine);
            }
            catch (Exception err)
            {
                m_strMsg = err.Message + "\nLast Sku to be read = " + strSku;
                objMsg.displayMessage(m_strMsg, "C_Import:" + strType, true, true);
                return false;
            }
            finally
            {
                if (reader != null) reader.Close();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the tab-separated Advantage designated file: Sku 0, description 1, superseded Sku
        /// 2 (not used), price 1 at 5 and prices 2 to 6 at 6 to 10. Price 2 is the product cost,
        /// prices 3 to 6 become price levels 2 to 5.
        /// </summary>
        private bool OpenAdvantageLegacy()
        {
            int iLine = 0;
            string strSku = "";
            char[] separator = new char[] { '\t' };
            System.IO.StreamReader reader = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!CheckProductFile()) return false;
                clsStrings objStrings = new clsStrings();
                reader = new System.IO.StreamReader(m_strFileName);
                for (string strLine = reader.ReadLine(); strLine != null; strLine = reader.ReadLine())
                {
                    iLine++;
                    string[] strFields = strLine.Split(separator);
                    double[] dblPrices = new double[6];
                    strSku = strFields[0].Trim();
                    string strDescription = strFields.Length > 1 ? strFields[1].Trim() : "";
                    for (int i = 5; i <= 10 && i < strFields.Length; i++)
                    {
                        dblPrices[i - 5] = ParsePrice(objStrings, strFields[i]);
                    }
                    if (strSku.Length == 0) continue;
                    AddProductRow(strSku, strDescription, "", dblPrices[1], dblPrices[0], dblPrices[2], dblPrices[3], dblPrices[4], dblPrices[5]);
                    tbLabel2.Text = "Reading in Product record#: " + iLine;
                    statusStrip1.Refresh();
                }
                return ReportProductCount("Advantage Legacy", iLine);
            }
            catch (Exception err)
            {
                m_strMsg = err.Message + "\nLast Sku to be read = " + strSku;
                objMsg.displayMessage(m_strMsg, "C_Import:Advantage Legacy", true, true);
                return false;
            }
            finally
            {
                if (reader != null) reader.Close();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the '|'-separated BisTrack designated file: Sku 0, description 1, class (the
        /// product category) 4 and prices 1 to 5 at 5 to 9. Price 2 is the product cost, prices 3
        /// to 5 become price levels 2 to 4. Lines with no Sku or with the description "Invalid
        /// Product Number" are skipped.
        /// </summary>
        private bool OpenBisTrack()
        {
            int iLine = 0;
            string strSku = "";
            char[] separator = new char[] { '|' };
            System.IO.StreamReader reader = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (!CheckProductFile()) return false;
                clsStrings objStrings = new clsStrings();
                reader = new System.IO.StreamReader(m_strFileName);
                for (string strLine = reader.ReadLine(); strLine != null; strLine = reader.ReadLine())
                {
                    iLine++;
                    string[] strFields = strLine.Split(separator);
                    double[] dblPrices = new double[5];
                    strSku = strFields[0].Trim();
                    string strDescription = strFields.Length > 1 ? strFields[1].Trim() : "";
                    string strCategory = strFields.Length > 4 ? strFields[4].Trim() : "";
                    for (int i = 5; i <= 9 && i < strFields.Length; i++)
                    {
                        dblPrices[i - 5] = ParsePrice(objStrings, strFields[i]);
                    }
                    if (strSku.Length == 0 || strDescription == "Invalid Product Number") continue;
                    AddProductRow(strSku, strDescription, strCategory, dblPrices[1], dblPrices[0], dblPrices[2], dblPrices[3], dblPrices[4], 0.0);
                    tbLabel2.Text = "Reading in Product record#: " + iLine;
                    statusStrip1.Refresh();
                }
                return ReportProductCount("BisTrack", iLine);
            }
            catch (Exception err)
            {
                m_strMsg = err.Message + "\nLast Sku to be read = " + strSku;
                objMsg.displayMessage(m_strMsg, "C_Import:BisTrack", true, true);
                return false;
            }
            finally
            {
                if (reader != null) reader.Close();
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
