using System;
using System.Data;

namespace Zenvono.QG
{
    public partial class clsExport
    {
        /// <summary>
        /// Curtis export: the generic H-01/D-01/C-01 comma layout (see ExportToGeneric), written
        /// to strFileName + ".txt".
        /// </summary>
        private bool ExportToGeneric_Curtis(string strDestinationFolder, string strFileName)
        {
            long lngCounter = 0;
            string strLine = "";
            System.IO.StreamWriter oStreamWriter = null;

            try
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                oStreamWriter = new System.IO.StreamWriter(strDestinationFolder + "\\" + strFileName + ".txt", false);

                string strSoldToCustNo = objMisc.testStringLength(objQuote.QuoteSoldToCustomerID, 10);
                string strSoldToCompany = objMisc.testStringLength(objQuote.QuoteSoldToCompanyName, 30);
                string strSoldToFirst = objMisc.testStringLength(objQuote.QuoteSoldToFirstName, 15);
                string strSoldToLast = objMisc.testStringLength(objQuote.QuoteSoldToLastName, 20);
                string strSoldToAddr = objMisc.testStringLength(objQuote.QuoteSoldToAddress, 20);
                string strSoldToCity = objMisc.testStringLength(objQuote.QuoteSoldToCity, 15);
                string strSoldToState = objMisc.testStringLength(objQuote.QuoteSoldToState, 2);
                string strSoldToZip = objMisc.testStringLength(objQuote.QuoteSoldToZip, 9);
                string strSoldToPhone = objMisc.removeNonNumericCharacters(objQuote.QuoteSoldToPhone);
                strSoldToPhone = objMisc.testStringLength(strSoldToPhone, 10);
                string strSoldToFax = objMisc.removeNonNumericCharacters(objQuote.QuoteSoldToFax);
                strSoldToFax = objMisc.testStringLength(strSoldToFax, 10);

                strLine = string.Format("H-01,{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}",
                    strSoldToFirst, strSoldToLast, strSoldToCompany, strSoldToAddr, strSoldToCity,
                    strSoldToState,strSoldToZip, strSoldToPhone, strSoldToFax, strSoldToCustNo);
                
                oStreamWriter.WriteLine(strLine);

                foreach (DataRow row in tblExportRecords.Rows)
                {

                    bool blnDisabledOption = Convert.ToBoolean(row[25].ToString());

                    if (!blnDisabledOption)
                    {
                        string strModelCode = row[1].ToString();
                        string strDesc = row[2].ToString();
                        double dblMaterial = (double)row[4];
                        double dblLabor = (double)row[5];
                        double dblMisc = (double)row[6];
                        string strGroupHeader = row[7].ToString();
                        double dblQuantity = (double)row[61]; ;
                        double dblSpecial = (double)row[9];
                        string strSpecialNotes = row[10].ToString();
                        string strPGCR = row[21].ToString();
                        bool blnPGCR = Convert.ToBoolean(row[22].ToString());

                        strModelCode = objMisc.testStringForCommas(strModelCode);
                        strDesc = objMisc.testStringForCommas(strDesc);
                        strGroupHeader = objMisc.testStringForCommas(strGroupHeader);
                        strSpecialNotes = objMisc.testStringForCommas(strSpecialNotes);
                        strPGCR = objMisc.testStringForCommas(strPGCR);

                        if (blnPGCR == true)
                        {
                            strLine = string.Format("C-01,{0}", strDesc);
                        }
                        else
                        {
                            int iPriceToUse = 3;
                            double dblPriceToUse = 0.0;
                            
                            iPriceToUse = (int)row[59];
                            switch (iPriceToUse)
                            {
                                case 3:
                                    dblPriceToUse = (double)row[58];
                                    break;
                                case 2:
                                    dblPriceToUse = (double)row[57];
                                    break;
                                default :
                                    dblPriceToUse = (double)row[3];
                                    break;
                            }

                            
                            strLine = string.Format("D-01,{0},{1},{2:#.00},{3:#.00},{4:#.00},{5},{6:#.00},{7:#.00},{8:#.00},{9},{10}",
                            strModelCode, strDesc, dblPriceToUse, dblMaterial, dblLabor,
                            strGroupHeader, dblQuantity, dblMisc, dblSpecial, strSpecialNotes, strPGCR);
                            
                            
                        }

                        oStreamWriter.WriteLine(strLine);

                        lngCounter = lngCounter + 1;


                    }
                    
                }

                strMsg = "Total Quote records = ";
                strMsg = strMsg + tblExportRecords.Rows.Count.ToString();

                strMsg = strMsg + ", Records written to file = " + lngCounter.ToString();

                strMsg = strMsg + ", Export file saved to " + strDestinationFolder + "\\" + strFileName + ".txt";
                
                objQuote.addQuoteLogEntry(strMsg, "C_Export:Curtis", false);

                return true;
            }

            catch (System.Exception ex)
            {
                objMisc.displayMessage(ex.Message, "C_Export:Curtis", true, true);
                return false;
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                if (oStreamWriter != null)
                {
                    oStreamWriter.Close();
                    oStreamWriter.Dispose();
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }
    }
}
