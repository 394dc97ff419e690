/*
 * Reads, appends to and deletes a text log, and writes a pipe-delimited dump of a price table, all
 * in a folder named by the registry value DataPath. Every file method first calls ReadRegistry and
 * builds its path as folder + backslash + file name. Exceptions are caught and shown in a message
 * box, never thrown to the caller. displayMessage shows a box and can then hand the same text to
 * writeMessageToFile, which appends a dated block; strLogFileContents reads those blocks back as
 * one string.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LorvaFen
{
    public class clsMessaging
    {
        /// <summary>
        /// Caption prefix for error boxes; each method appends a short tag after a colon so the box
        /// shows which method failed.
        /// </summary>
        private const string MSG_TITLE = "C_Messaging";
        /// <summary>
        /// ParseLOG, ClearLOG and both writeMessageToFile overloads all join this name to the data
        /// path, so they read, delete and append the same file.
        /// </summary>
        private const string LOG_FILE = "MilaFen.log";

        public clsMessaging()
        {
        }

        /// <summary>
        /// The file is reread on every get, with nothing cached; a missing file gives "".
        /// </summary>
        public string strLogFileContents
        {
            get
            {
                return ParseLOG();
            } //end get
        } // end strLogFileContents

        /// <summary>
        /// Lines are joined with "\n" between them and none after the last, so lines "A" and "B"
        /// give "A\nB"; ReadLine drops the file's own line endings.
        /// </summary>
        private string ParseLOG()
        {
            // Set only until the first line is added, so the result never starts with a newline.
            bool bHdrYN = true;
            string Temp = "";
            string strLOG = "";
            FileStream aFileStream = null;
            StreamReader sr = null;
            try
            {
                string dataPath = ReadRegistry("DataPath");
                if (!File.Exists(dataPath + "\\" + LOG_FILE))
                {
                    return strLOG;
                }
                Cursor.Current = Cursors.WaitCursor;
                aFileStream = new FileStream(dataPath + "\\" + LOG_FILE, FileMode.Open);
                sr = new StreamReader(aFileStream, System.Text.Encoding.UTF8);
                Temp = sr.ReadLine();
                while (Temp != null)
                {
                    if (bHdrYN)
                    {
                        strLOG += Temp;
                        bHdrYN = false;
                    }
                    else
                    {
                        strLOG += "\n" + Temp;
                    }
                    Temp = sr.ReadLine();
                }
            }
            catch (Exception exMsg)
            {
                // On a failure the lines collected so far are still returned below.
                MessageBox.Show(exMsg.Message, MSG_TITLE + ":PLog");
            }
            finally
            {
                if (aFileStream != null)
                {
                    aFileStream.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                }
                // Restores the cursor set before opening, on success and on failure.
                Cursor.Current = Cursors.Default;
            }
            return strLOG;
        } //end ParseLOG

        /// <summary>
        /// Lookup order is HKCU Software\Zenvono\MilaFen, then the HKCU Wow6432Node path, then
        /// HKLM; the first non-empty value wins, and "" means none was found.
        /// </summary>
        private string ReadRegistry(string keyName)
        {
            // The (string) casts below throw if a value is not a string; the catch then shows the
            // box and the method returns whatever s held before the failed read.
            string s = "";
            RegistryKey regKey = null;
            try
            {
                regKey = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\MilaFen", false);
                if (regKey != null)
                {
                    s = (string)regKey.GetValue(keyName);
                    if (String.IsNullOrEmpty(s))
                    {
                        s = "";
                    }
                }
                // Each later location is read only while s is still empty, so an earlier non-empty
                // value is never replaced.
                if ((String.IsNullOrEmpty(s)))
                {
                    regKey = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\MilaFen", false);
                    if (regKey != null)
                    {
                        s = (string)regKey.GetValue(keyName);
                        if (String.IsNullOrEmpty(s))
                        {
                            s = "";
                        }
                    }
                }
                if ((String.IsNullOrEmpty(s)))
                {
                    regKey = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\MilaFen", false);
                    if (regKey != null)
                    {
                        s = (string)regKey.GetValue(keyName);
                        if (String.IsNullOrEmpty(s))
                        {
                            s = "";
                        }
                    }
                }
            }
            catch (Exception exMsg)
            {
                // Unlike the other methods, this box shows the whole exception text, not only its
                // Message.
                MessageBox.Show(exMsg + "\nMilaFen Data Path NOT Found.\nOperation Cancelled !", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return s;
        } // end ReadRegistry

        /// <summary>
        /// Removes the whole log; the next writeMessageToFile opens in append mode, which creates
        /// the file again.
        /// </summary>
        public void ClearLOG()
        {
            try
            {
                string dataPath = ReadRegistry("DataPath");
                if (File.Exists(dataPath + "\\" + LOG_FILE))
                {
                    File.Delete(dataPath + "\\" + LOG_FILE);
                }
            }
            catch (Exception exMsg)
            {
                MessageBox.Show(exMsg.Message, MSG_TITLE + ":CLog");
            }
        } // end ClearLOG()

        /// <summary>
        /// The box blocks until dismissed, and only then is the log written; errMsgYN matters only
        /// when writeMsgToFileYN is true.
        /// </summary>
        public void displayMessage(string Msg, string ClassFunctionName, bool errMsgYN, bool writeMsgToFileYN)
        {
            MessageBox.Show(Msg, ClassFunctionName);
            if (writeMsgToFileYN)
            {
                this.writeMessageToFile(Msg, ClassFunctionName, errMsgYN);
            }
        } // end displayMessage

        /// <summary>
        /// Same as the four-argument overload, but strUser goes into the log block through the
        /// user-aware writeMessageToFile.
        /// </summary>
        public void displayMessage(string Msg, string ClassFunctionName, bool errMsgYN, bool writeMsgToFileYN, string strUser)
        {
            MessageBox.Show(Msg, ClassFunctionName);
            if (writeMsgToFileYN)
            {
                this.writeMessageToFile(Msg, ClassFunctionName, errMsgYN, strUser);
            }
        } // end displayMessage

        /// <summary>
        /// Appends one block: Date, Time, then either "ERROR: name" and "Details: Msg" or
        /// "Transaction: Msg", then a blank line that separates blocks. For errMsg false and Msg
        /// "Saved" the block is the two time lines, "Transaction: Saved" and an empty line;
        /// ClassFunctionName is written only for errors.
        /// </summary>
        public void writeMessageToFile(string Msg, string ClassFunctionName, bool errMsg)
        {
            string strLine = "";
            try
            {
                string dataPath = ReadRegistry("DataPath");
                // An empty DataPath stops here with its own box, before any file is opened.
                if (string.IsNullOrEmpty(dataPath))
                {
                    MessageBox.Show("MilaFen Data Path NOT Found.\nOperation Cancelled !", MSG_TITLE + ":Write Error Message 1");
                    return;
                }
                // Append mode keeps earlier blocks and creates the file if it does not yet exist.
                StreamWriter sw = new StreamWriter(dataPath + "\\" + LOG_FILE, true);
                //add date
                strLine = "Date: " + System.DateTime.Now.ToLongDateString();
                sw.WriteLine(strLine);
                //add time
                strLine = "Time: " + System.DateTime.Now.ToLongTimeString();
                sw.WriteLine(strLine);
                if (errMsg)
                {
                    //add "ERROR: '
                    strLine = "ERROR: " + ClassFunctionName;
                    sw.WriteLine(strLine);
                    //add Msg
                    strLine = "Details: " + Msg;
                    sw.WriteLine(strLine);
                }
                else // trasaction
                {
                    //add "Transaction: '
                    strLine = "Transaction: " + Msg;
                    sw.WriteLine(strLine);
                }
                //blank line
                strLine = "";
                sw.WriteLine(strLine);

                sw.Close();
            }
            catch (Exception exMsg)
            {
                MessageBox.Show(exMsg.Message, MSG_TITLE + ":Msg 1");
            }
        } // end writeMessageToFile

        /// <summary>
        /// Same block as the three-argument overload with a "User: " line after Time; strUser is
        /// written as given.
        /// </summary>
        public void writeMessageToFile(string Msg, string ClassFunctionName, bool errMsg, string strUser)
        {
            string strLine = "";
            try
            {
                string dataPath = ReadRegistry("DataPath");
                if (string.IsNullOrEmpty(dataPath))
                {
                    MessageBox.Show("MilaFen Data Path NOT Found.\nOperation Cancelled !", MSG_TITLE + ":Write Error Message 2");
                    return;
                }
                StreamWriter sw = new StreamWriter(dataPath + "\\" + LOG_FILE, true);
                //add date
                strLine = "Date: " + System.DateTime.Now.ToLongDateString();
                sw.WriteLine(strLine);
                //add time
                strLine = "Time: " + System.DateTime.Now.ToLongTimeString();
                sw.WriteLine(strLine);
                //add user
                strLine = "User: " + strUser;
                sw.WriteLine(strLine);
                if (errMsg)
                {
                    //add "ERROR: '
                    strLine = "ERROR: " + ClassFunctionName;
                    sw.WriteLine(strLine);
                    //add Msg
                    strLine = "Details: " + Msg;
                    sw.WriteLine(strLine);
                }
                else // trasaction
                {
                    //add "Transaction: '
                    strLine = "Transaction: " + Msg;
                    sw.WriteLine(strLine);
                }
                //blank line
                strLine = "";
                sw.WriteLine(strLine);

                sw.Close();
            }
            catch (Exception exMsg)
            {
                MessageBox.Show(exMsg.Message, MSG_TITLE + ":Msg 2");
            }
        } // end writeMessageToFile

        /// <summary>
        /// Rewrites the dump file on each call (append false) with a date, time, title and blank
        /// header, then one line per selected row.
        /// </summary>
        public void DumpFile_MSDynamics(System.Data.DataTable objTable)
        {
            string slTxt = "";
            try
            {
                string dataPath = ReadRegistry("DataPath");
                if (string.IsNullOrEmpty(dataPath))
                {
                    MessageBox.Show("MilaFen Data Path NOT Found.\nOperation Cancelled !", MSG_TITLE + ":DumpFile MSDynamics");
                    return;
                }
                StreamWriter sw = new StreamWriter(dataPath + "\\" + "DumpFile_MSDynamics.txt", false);
                //add date
                slTxt = "Date: " + System.DateTime.Now.ToLongDateString();
                sw.WriteLine(slTxt);
                //add time
                slTxt = "Time: " + System.DateTime.Now.ToLongTimeString();
                sw.WriteLine(slTxt);

                slTxt = "Data from MilaFen Table: IP_PLDTL";
                sw.WriteLine(slTxt);

                //blank line
                slTxt = " ";
                // The header's blank line holds one space rather than being empty.
                sw.WriteLine(slTxt);

                //sort table
                string filter = "CUSTNMBR <> ''";
                string sort = "CUSTNMBR Asc, PriceLevelAssignmentType Asc, ITEMNMBR Asc";

                DataRow[] foundRows;
                // Select keeps only rows whose CUSTNMBR is not empty and orders them by customer,
                // then assignment type, then item; a missing column makes Select throw into the
                // catch.
                foundRows = objTable.Select(filter, sort);

                int iPriority;
                string strCustID;
                string strItemNo;
                string strPriceLvl;
                string strPriceBasis;
                int iPriceAmt;

                for (int i = 0; i < foundRows.Length; i++)
                {
                    DataRow dr = foundRows[i];
                    // Columns are read by position, not by name; columns 0 and 7 must hold int
                    // values or the cast throws and the catch shows the message.
                    iPriority = (int)dr[0];
                    strCustID = dr[1].ToString();
                    strItemNo = dr[2].ToString();
                    strPriceLvl = dr[3].ToString();
                    strPriceBasis = dr[4].ToString();
                    iPriceAmt = (int)dr[7];

                    // The field order differs from the column order; a row with 3 in column 0,
                    // "C100", "I9", "L1", "B" in columns 1 to 4 and 250 in column 7 prints "C100 |
                    // L1 | B | 3 | I9 | 250".
                    slTxt = strCustID + " | " + strPriceLvl + " | " + strPriceBasis + " | " + iPriority + " | " + strItemNo + " | " + iPriceAmt;
                    sw.WriteLine(slTxt);
                }

                sw.Close();
            }
            catch (Exception exMsg)
            {
                MessageBox.Show(exMsg.Message, MSG_TITLE + ":DF_MSD");
            }
        } // end DumpFile_MSDynamics

    } // end clsMessaging
} // end LorvaFen
