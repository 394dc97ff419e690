using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;

namespace LorvaFen
{
    /// <summary>
    /// This class contains string actions sometimes used by other classes
    /// </summary>
    public class clsStrings
    {
        #region Class wide

        /// <summary>
        /// STRING variable for the Message
        /// </summary>
        private const string MSG_TITLE = "C_Strings";

        /// <summary>
        /// Object
        /// </summary>
        protected clsMessaging objMsg;

        #endregion

        #region methods - public

        /// <summary>
        /// This is a public constructor
        /// </summary>
        public clsStrings()
        {
            objMsg = new clsMessaging();
        }

        /// <summary>
        /// This method calculates the expiry date of a quote
        /// </summary>
        /// <param name="CreationDate">STRING - Quote Creation Date</param>
        /// <param name="QuoteLength">DOUBLE - Lenght of Quote in Days</param>
        /// <returns>STRING - Date</returns>
        public string CalculateExpiryDate(string CreationDate, double QuoteLength)
        {
            string strReturnValue = "";

            try
            {
                // DateTime.Parse uses the current culture, so the same text can give another date
                // on another machine. A date that cannot be parsed returns an empty string.
                strReturnValue = DateTime.Parse(CreationDate).AddDays(QuoteLength).ToLongDateString();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":Expiry Date", true, true);
            }

            return strReturnValue;
        }

        /// <summary>
        /// This method checks to see if the string has a value and if so, 
        /// it will format it with 2 decimals.
        /// </summary>
        /// <param name="strValue">STRING - string to convert</param>
        /// <param name="InsertDecimalYN">BOOLEAN - Price with no Decimal</param>
        /// <returns>STRING - string with 2 decimal</returns>
        public string checkPriceStringForDecimal(string strValue, bool InsertDecimalYN)
        {
            try
            {
                // An empty or blank value is returned as an empty string, with no decimals added.
                strValue = strValue.Trim();
                if (strValue.Length == 0)
                {
                    return strValue;
                }

                //Remove Dollar Sign
                if (strValue.StartsWith("$"))
                {
                    strValue = strValue.Remove(0, 1);
                }

                //Add 2 Decimals
                if (strValue.IndexOf(".", 0) == -1)
                {
                    if (InsertDecimalYN)
                    {
                        // With InsertDecimalYN set, the last two digits are taken as cents. For
                        // example, "1250" becomes "12.50", "125" becomes "0125" and then "01.25",
                        // and "5" becomes "005" and then "0.05".
                        if (strValue.Length == 3)
                        {
                            strValue = strValue.Insert(0, "0");
                        }

                        if (strValue.Length <= 2)
                        {
                            strValue = strValue.Insert(0, "00");
                        }

                        strValue = strValue.Insert(strValue.Length - 2, ".");
                        // The argument is a string, so the "#.00" format has no effect and the
                        // text stays as built above.
                        strValue = String.Format("{0:#.00}", strValue);
                    }
                    else
                    {
                        // Without InsertDecimalYN, the value is taken as whole dollars, so "12"
                        // becomes "12.00".
                        strValue += ".00";
                    }
                }

                strValue = String.Format("{0:#.00}", strValue);
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":Check For Decimal", true, true);
            }

            return strValue;
        }

        /// <summary>
        /// This method uses OPEN SOURCE (ICSharpCode.SharpZipLib.dll) "SharpZipLib"
        /// http://www.icsharpcode.net/OpenSource/SharpZipLib
        /// which is loaded locally.
        /// </summary>
        public string CompressString_GZip(string strValue)
        {
            int iStep = 1;
            string strReturnValue = "";
            string strSourceFile = "";
            string strTargetFile = "";
            string strPath = "";
            clsRegistry objReg;
            byte[] objBuf;
            string strMsg;

            try
            {
                objReg = new clsRegistry();
                // This buffer is a fixed size, large enough for the copy below at any text length.
                objBuf = new byte[4096];

                //Delete Target File if it exists
                strPath = objReg.readRegistry("MilaFen", "DataPath");
                if (String.IsNullOrEmpty(strPath))
                {
                    return strReturnValue;
                }

                // The .gz file and the temp .xml file use fixed names in the data path, and any
                // earlier copies are deleted first. Two runs at the same time would share them.
                strTargetFile = strPath + "\\OseWebData_MSP.gz";
                if (System.IO.File.Exists(strTargetFile))
                {
                    System.IO.File.Delete(strTargetFile);
                }

                //Create Temp Source File       
                strPath = objReg.readRegistry("MilaFen", "DataPath");
                if (String.IsNullOrEmpty(strPath))
                {
                    return strReturnValue;
                }

                strSourceFile = strPath + "\\OseWebData_MSP.xml";
                if (System.IO.File.Exists(strSourceFile))
                {
                    System.IO.File.Delete(strSourceFile);
                }
                // WriteAllText writes UTF-8, so the compressed bytes are of that encoding and not
                // of the string in memory.
                System.IO.File.WriteAllText(strSourceFile, strValue);

                iStep++;

                //Convert File
                Stream gzip = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(System.IO.File.Create(strTargetFile));
                // Disposing gzip writes the GZip trailer and closes the file. The file must not be
                // read before this block ends, or it will be incomplete.
                using (gzip)
                {
                    using (FileStream source = System.IO.File.OpenRead(strSourceFile))
                    {
                        ICSharpCode.SharpZipLib.Core.StreamUtils.Copy(source, gzip, objBuf);
                    }
                }

                iStep++;

                //READ FILE
                byte[] bytesArray = null;
                // The compressed file is read back whole and then returned as Base64 text. If any
                // step fails, an empty string is returned.
                bytesArray = System.IO.File.ReadAllBytes(strTargetFile);

                iStep++;

                //BASE 64 ENCODING OF COMPRESSED BINARY STRING
                strReturnValue = System.Convert.ToBase64String(bytesArray);   
            }
            catch (Exception ex)
            {
                strMsg = "Compress Error !\n" + "(on Process #" + iStep + ")" + "\nMessage: " + ex.Message;
                objMsg.displayMessage(strMsg, MSG_TITLE + ":EFFP", true, true);
            }

            return strReturnValue;
        }

        /// <summary>
        /// This method takes a string (Path and File) and extracts the file name
        /// </summary>
        /// <param name="strPathFileName">STRING - Path and File</param>
        /// <returns>STRING - File Name</returns>
        public string ExtractFileFromPath(string strPathFileName)
        {
            int intTestPosition = -1;
            char cTest1 = '\\';
            char cTest2 = '/';
            string strValue = "";

            try
            {
                strValue = strPathFileName.Trim();

                // A backslash is tried first, and a forward slash only when there is no backslash.
                // In a mixed path like "a/b\c", the cut is made at the backslash.
                intTestPosition = strValue.LastIndexOf(cTest1);
                if (intTestPosition > -1)
                {
                    // Everything up to and including the last separator is removed. For example,
                    // "C:\dir\f.txt" gives "f.txt", and a value with no separator is returned
                    // unchanged.
                    strValue = strValue.Remove(0, intTestPosition + 1);
                }
                else
                {
                    intTestPosition = strValue.LastIndexOf(cTest2);
                    if (intTestPosition > -1)
                    {
                        strValue = strValue.Remove(0, intTestPosition + 1);
                    }
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":EFFP", true, true);
            }

            return strValue;
        }

        /// <summary>
        /// This method takes a string (Path and File) and extracts the Path
        /// </summary>
        /// <param name="strPathFileName">STRING - Path and File</param>
        /// <returns>STRING - Path</returns>
        public string ExtractPath(string strPathFileName)
        {
            int intTestPosition = -1;
            char cTest1 = '\\';
            char cTest2 = '/';
            string strValue = "";

            try
            {
                strValue = strPathFileName.Trim();

                intTestPosition = strValue.LastIndexOf(cTest1);
                if (intTestPosition > -1)
                {
                    // The part from the last separator onward is removed, so there is no trailing
                    // separator. For example, "C:\dir\f.txt" gives "C:\dir".
                    strValue = strValue.Remove(intTestPosition,
                        strValue.Length - intTestPosition);
                }
                else
                {
                    intTestPosition = strValue.LastIndexOf(cTest2);
                    if (intTestPosition > -1)
                    {
                        strValue = strValue.Remove(intTestPosition,
                            strValue.Length - intTestPosition);
                    }
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":EP", true, true);
            }

            return strValue;
        }

        /// <summary>
        /// This method takes the provinces from XML file and transforms 
        /// them into countries
        /// </summary>
        /// <param name="State">STRING - Transaction State</param>
        /// <returns>STRING - Country</returns>
        public string findCountry(string State)
        {
            // The match is exact and case-sensitive, so lower-case or padded codes come back as
            // "NA".
            string strReturnValue = "NA"; //Not Found

            try
            {
                switch (State)
                {
                    case "AB":
                    case "BC":
                    case "MB":
                    case "NB":
                    case "NF":
                    case "NS":
                    case "NWT":
                    case "ON":
                    case "PEI":
                    case "PQ":
                    case "SK":
                    case "YK":
                        strReturnValue = "CANADA";
                        break;

                    case "AK":
                    case "AL":
                    case "AR":
                    case "AZ":
                    case "CA":
                    case "CO":
                    case "CT":
                    case "DC":
                    case "DE":
                    case "FL":
                    case "GA":
                    case "HI":
                    case "IA":
                    case "ID":
                    case "IL":
                    case "IN":
                    case "KS":
                    case "KY":
                    case "LA":
                    case "MA":
                    case "MD":
                    case "ME":
                    case "MI":
                    case "MN":
                    case "MO":
                    case "MS":
                    case "MT":
                    case "NC":
                    case "ND":
                    case "NE":
                    case "NH":
                    case "NJ":
                    case "NM":
                    case "NV":
                    case "NK":
                    case "NY":
                    case "OH":
                    case "OK":
                    case "OR":
                    case "PA":
                    case "RI":
                    case "SC":
                    case "SD":
                    case "TN":
                    case "TX":
                    case "UT":
                    case "VA":
                    case "VT":
                    case "WA":
                    case "WI":
                    case "WV":
                    case "WY":
                        strReturnValue = "USA";
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":Find Country", true, true);
            }

            return strReturnValue;
        }

        /// <summary>
        /// This method replaces special characters for single quote or double
        /// quote by creating two sets for each a type of quote.
        /// </summary>
        /// <param name="temp">STRING - Item string</param>
        /// <param name="testParemeter">BYTE - Type of Format i.e.</param>
        /// <returns>STRING - Formatted String</returns>
        public string format_string(string temp, byte testParemeter)
        {
            string tempString = temp;
            int itemCounter = 1;
            char[] findItem = null;

            try
            {
                if (temp.Length == 0)
                {
                    return temp;
                }

                switch(testParemeter)
                {
                    case 1: //For Single Quotes Only

                        tempString = temp;
                        itemCounter = 1;
                        temp = "";
                        findItem = new char[] { '\'' };
                        // Each single quote is doubled. With n quotes there are n + 1 pieces, and
                        // all but the last get "''" after them. For example, O'Neil becomes
                        // O''Neil.
                        foreach (string item in tempString.Split(findItem))
                        {
                            if (tempString.Split(findItem).Length > 1)
                            {
                                if (itemCounter < tempString.Split(findItem).Length)
                                {
                                    temp += item + @"''";
                                    itemCounter++;
                                }
                                else
                                {
                                    temp += item;
                                }
                            }
                            else
                            {
                                // With no quote in the text, there is one piece, and it is
                                // returned unchanged.
                                temp = item;
                            }
                        }
                        break;

                    case 2: //For Double Quotes Only

                        temp = "";
                        findItem = new char[] { '\"' };
                        foreach (string item in tempString.Split(findItem))
                        {
                            if (tempString.Split(findItem).Length > 1)
                            {
                                if (itemCounter < tempString.Split(findItem).Length)
                                {
                                    // Each piece is rejoined with a single double quote, so the
                                    // text comes back the same as the input.
                                    temp += item + "\"";
                                    itemCounter++;
                                }
                                else
                                {
                                    temp += item;
                                }
                            }
                            else
                            {
                                temp = item;
                            }
                        }
                        break;

                    case 3: //For Single and Double Quotes

                        temp = "";
                        findItem = new char[] { '\"' };
                        foreach (string item in tempString.Split(findItem))
                        {
                            if (tempString.Split(findItem).Length > 1)
                            {
                                if (itemCounter < tempString.Split(findItem).Length)
                                {
                                    temp += item + "\"";
                                    itemCounter++;
                                }
                                else
                                {
                                    temp += item;
                                }
                            }
                            else
                            {
                                temp = item;
                            }
                        }

                        // Case 3 works on the result of the double-quote pass, then doubles the
                        // single quotes in it.
                        tempString = temp;
                        itemCounter = 1;
                        temp = "";
                        findItem = new char[] { '\'' };
                        foreach (string item in tempString.Split(findItem))
                        {
                            if (tempString.Split(findItem).Length > 1)
                            {
                                if (itemCounter < tempString.Split(findItem).Length)
                                {
                                    temp += item + @"''";
                                    itemCounter++;
                                }
                                else
                                {
                                    temp += item;
                                }
                            }
                            else
                            {
                                temp = item;
                            }
                        }
                        break;

                    // Any other testParemeter value returns the input unchanged.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":Format String", true, true);
            }

            return temp;
        }

        /// <summary>
        /// This method re-format a string for a specific font size
        /// </summary>
        /// <param name="strValue">STRING - Value to be Reformatted</param>
        /// <param name="fontSize">DOUBLE - Font Siz to Test For</param>
        /// <returns>STRING - Reformatted String</returns>
        private string reformatString(string strValue, double fontSize)
        {
            int multiple = 50;
            string strReturnValue = "";

            try
            {
                strReturnValue = strValue.Trim();

                //First Remove all Carriage Return and New Lines
                int intTempNum = 0;
                while (intTempNum > -1)
                {
                    // All CRs are removed first. Each LF is then replaced with a space, so a CRLF
                    // becomes a single space.
                    intTempNum = strReturnValue.IndexOf("\r", 0, strReturnValue.Length);
                    if (intTempNum > -1)
                    {
                        strReturnValue = strReturnValue.Remove(intTempNum, 1);
                    }
                }

                intTempNum = 0;
                while (intTempNum > -1)
                {
                    intTempNum = strReturnValue.IndexOf("\n", 0, strReturnValue.Length);
                    if (intTempNum > -1)
                    {
                        strReturnValue = strReturnValue.Remove(intTempNum, 1);
                        strReturnValue = strReturnValue.Insert(intTempNum, " ");
                    }
                }

                //Select Multiple Value
                if (fontSize >= 14.0)
                {
                    multiple = 25;
                }
                else if (fontSize == 12.0)
                {
                    multiple = 40;
                }
                else
                {
                    multiple = 70;
                }

                int intIncrement = 1;
                if (strReturnValue.Length > multiple)
                {
                    intTempNum = 0;
                    char[] value = strReturnValue.ToCharArray();

                    // Breaks go in at every multiple-th char. For example, with 25, a break is
                    // placed at index 25, 50 and so on, or at the nearest space before it.
                    foreach (char ch in value)
                    {
                        if (intTempNum == (multiple * intIncrement))
                        {
                            if (ch == ' ')
                            {
                                strReturnValue = strReturnValue.Remove(intTempNum, 1);
                                strReturnValue = strReturnValue.Insert(intTempNum, "\n");
                            }
                            else
                            {
                                //Check characters back for a blank
                                bool blnFound = false;
                                // The search goes back from the char before the break point to the
                                // nearest space. With no space back to index 0, intCharacterGet
                                // goes negative and IndexOf throws, so the message is shown and
                                // the text is returned only partly wrapped.
                                int intCharacterGet = intTempNum - 1;
                                int intCharacterFound;
                                while (!blnFound)
                                {
                                    intCharacterFound = strReturnValue.IndexOf(" ", intCharacterGet, 1);
                                    if (intCharacterFound > -1)
                                    {
                                        blnFound = true;
                                    }
                                    else
                                    {
                                        intCharacterGet--;
                                    }
                                }

                                strReturnValue = strReturnValue.Remove(intCharacterGet, 1);
                                strReturnValue = strReturnValue.Insert(intCharacterGet, "\n");
                                // The count restarts from the inserted break, so the next break
                                // point is measured from the wrap position and not from the
                                // original index.
                                intTempNum = intCharacterGet;
                            }

                            intIncrement++;
                        }

                        intTempNum++;
                    }
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":Reformat String", true, true);
            }

            return strReturnValue;
        }
        
        /// <summary>
        /// This method strips the double quotes at the beginning and at
        /// the end of the string.
        /// </summary>
        /// <param name="strValue">STRING - To be striped</param>
        /// <returns>STRING - Stripped String</returns>
        public string RemoveDoubleQuotes_BeginAndEnd(string strValue)
        {
            try
            {
                strValue = strValue.Trim();

                // A quote is stripped from each end only when both ends have one. A lone quote as
                // the whole value counts as both, and the result is an empty string.
                if (strValue.StartsWith("\"") && strValue.EndsWith("\""))
                {
                    strValue = strValue.Remove(0, 1);
                    strValue = strValue.Remove(strValue.Length - 1, 1);
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":RDQ BAE", true, true);
            }

            return strValue;
        }

        /// <summary>
        /// This method strips the first set of double quotes.  When individual items
        /// are exporting from the database, the strings are not getting double quotes.
        /// Then when all items are being compressed for transfer, addt'l double quotes 
        /// are added.  * 3 double quotes = 2 for transfer + 1 first = 2 first string entries
        /// are off alignment.  Function therefore removes one set of quotes.
        /// </summary>
        /// <param name="strValue">STRING - String buffer</param>
        /// <returns>STRING - Value</returns>
        public string RemoveDoubleQuotes_SecondSet(string strValue)
        {
            int intCounter = 0;
            ArrayList alNonNum = new ArrayList();

            try
            {
                strValue = strValue.Trim();
                strValue = strValue.Trim(); //TWICE FOR CARRIGE RETURNED OR TABS

                //FIND THE SECOND SET
                int intTest;
                char[] CharArray = strValue.ToCharArray();
                foreach (char ch in CharArray)
                {
                    // Every quote that is followed right away by another quote is recorded by the
                    // position of the second one.
                    if (ch == '\"' && intCounter + 2 <= strValue.Length)
                    {
                        intTest = -1;
                        intTest = strValue.IndexOf('\"', intCounter + 1, 1);
                        if (intTest > -1)
                        {
                            // The positions are taken from the original text, so each later
                            // removal is moved left by the number already removed. For example,
                            // "a""b" becomes "a"b".
                            alNonNum.Add(intCounter + 1);
                        }
                    }

                    intCounter++;
                }

                //REMOVE THE NON ALLOWED QUOTES
                if (alNonNum.Count > 0)
                {
                    int i = 0;
                    foreach (int intPosition in alNonNum)
                    {                        
                        strValue = strValue.Remove(intPosition-i, 1);
                        i++;
                    }
                }

            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":RDQ SS", true, true);
            }

            return strValue;
        }


        /// <summary>
        /// This method searches the entire string for non numeric
        /// characters + "." and removes them from the string.
        /// </summary>
        /// <param name="strValue">STRING - string to be changed</param>
        /// <returns>STRING - Value</returns>
        public string removeNonNumericCharacters(string strValue)
        {
            int intCounter = 0;
            ArrayList alNonNum = new ArrayList();

            try
            {
                strValue = strValue.Trim();

                //CREATE THE ARRAY OF NON-NUMERIC CHARACTERS
                char[] CharArray = strValue.ToCharArray();                
                foreach (char ch in CharArray)
                {
                    // Every char outside 0 to 9 is removed, including "." and "-". For example,
                    // "$1,234.50" becomes "123450".
                    if(ch < '0' || ch > '9')
                    {
                        alNonNum.Add(intCounter);
                    }
                    intCounter++;
                }

                //REMOVE THE NON ALLOWED CHARACTERS
                if (alNonNum.Count > 0)
                {
                    int intRemoved = 0;

                    foreach (int intPosition in alNonNum)
                    {
                        // The positions refer to the original string, so each one is moved back by
                        // the count already removed.
                        strValue = strValue.Remove(intPosition - intRemoved, 1);
                        intRemoved++;
                    }
                }

            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":Remove NonNumeric Characters", true, true);
            }

            return strValue;
        }

        /// <summary>
        /// This method searches the entire string for the /r/n characters
        /// and removes them from the string.
        /// </summary>
        /// <param name="strValue">STRING - string to be changed</param>
        /// <returns>STRING - Value</returns>
        public string RemoveNewLine(string strValue)
        {
            int intCounter = 0;
            string strTemp = "";
            ArrayList alNonNum = new ArrayList();

            try
            {
                strValue = strValue.Trim();

                //Create Array
                char[] CharArray = strValue.ToCharArray();                
                foreach (char ch in CharArray)
                {
                    // Only the exact pair CR then LF is removed. A lone CR or LF stays in, and
                    // strTemp starts again at each CR or other char.
                    if (ch.ToString() == "\r" || ch.ToString() == "\n")
                    {
                        strTemp = (ch == '\r') ? "\r" : strTemp + ch.ToString();
                        if (strTemp == "\r\n")
                        {
                            // The position recorded is the index of the CR. Each earlier removal
                            // takes 2 chars, so later positions are moved back by 2 for each one.
                            alNonNum.Add(intCounter- 1); //STARTING POINT
                            strTemp = "";
                        }
                    }
                    else
                    {
                        strTemp = "";
                    }
                    intCounter++;
                }

                //Remove Positions
                if (alNonNum.Count > 0)
                {
                    int i = 0;
                    foreach (int intPosition in alNonNum)
                    {
                        strValue = strValue.Remove(intPosition - i, 2);
                        i += 2;
                    }
                }

            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":RNL", true, true);
            }

            return strValue;
        }        

        /// <summary>
        /// This method removes a character from the string
        /// </summary>
        /// <param name="strValue">STRING - string to be searched</param>
        /// <param name="strTestCharacters">STRING - String to look for and remove</param>
        /// <param name="RemoveAllCharactersUptoTestCharacter">BOOLEAN - Erase From Pos 0 and include test character</param>
        /// <returns>STRING - New Search</returns>
        public string testStringForCharacters(string strValue, string strTestCharacters, bool RemoveAllCharactersUptoTestCharacter)
        {
            try
            {
                strValue = strValue.Trim();

                int intTempNum = 0;
                while (intTempNum > -1)
                {
                    // With an empty search string, IndexOf always returns 0, so this loop does not
                    // end or throws. The caller must pass a non-empty value.
                    intTempNum = strValue.IndexOf(strTestCharacters, 0, strValue.Length);
                    if (intTempNum > -1)
                    {
                        if (RemoveAllCharactersUptoTestCharacter)
                        {
                            // In the cut-up-to mode, everything through the first char of the
                            // match is removed, and this repeats until no match is left. Only one
                            // char of a longer match is ever removed.
                            strValue = strValue.Remove(0, intTempNum + 1);
                        }
                        else
                        {
                            // Otherwise, only the first char of each match is removed. For
                            // example, with "ab", "xaby" becomes "xby".
                            strValue = strValue.Remove(intTempNum, 1);
                        }
                    }
                }

                strValue = strValue.Trim();
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":CSC", true, true);
            }

            return strValue;
        }

        /// <summary>
        /// This method test to see if there are any non numeric
        /// characters in the string
        /// </summary>
        /// <param name="strValue">STRING - string to test</param>
        /// <param name="AllowDotYN">BOOLEAN - Accept a Dot as an Exception</param>
        /// <returns>BOOLEAN - True = Yes, False = No</returns>
        public bool testForNonNumericCharacters(string strValue, bool AllowDotYN)
        {
            try
            {
                strValue = strValue.Trim();
                char[] CharArray = strValue.ToCharArray();
                foreach (char ch in CharArray)
                {
                    if (AllowDotYN)
                    {
                        // With AllowDotYN set, any number of dots pass, so "1.2.3" is not reported
                        // as non-numeric.
                        if (ch == '.')
                        {
                            continue; //Allow . as an exception
                        }

                        if (ch < '0' || ch > '9')
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (ch < '0' || ch > '9')
                        {
                            return true;
                        }
                    }
                }

                // An empty or blank string has no chars to reject, so it counts as numeric.
                return false;
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":Check NonNumeric Characters", true, true);
                // An error counts as finding a non-numeric char.
                return true;
            }
        }

        /// <summary>
        /// This method test that the length of the string is not exceeded
        /// If so, it truncates the extra characters
        /// </summary>
        /// <param name="strValue">STRING - string to test</param>
        /// <param name="dblStringLength">INT - max length of string</param>
        /// <returns>STRING - Truncated string</returns>
        public string testStringLength(string strValue, int dblStringLength)
        {
            try
            {
                strValue = strValue.Trim();

                // The text is trimmed before it is measured. For example, with a limit of 3, "
                // abcd " becomes "abc".
                if (strValue.Length > dblStringLength)
                {
                    strValue = strValue.Remove(dblStringLength,
                        strValue.Length - dblStringLength);
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":CSL", true, true);
            }

            return strValue;
        }

        /// <summary>
        /// this method searches the entire string for the comma characters
        /// and removes them from the string.
        /// </summary>
        /// <param name="strValue">STRING - string to be changed</param>
        /// <returns>STRING - Exchanged String</returns>
        public string testStringForCommas(string strValue)
        {
            try
            {
                strValue = strValue.Trim();

                int intTempNum = 0;
                while (intTempNum > -1)
                {
                    intTempNum = strValue.IndexOf(",", 0, strValue.Length);
                    if (intTempNum > -1)
                    {
                        strValue = strValue.Remove(intTempNum, 1);
                    }
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":Comma", true, true);
            }

            return strValue;
        }

        /// <summary>
        /// This method looks for a string's specified character count
        /// </summary>
        /// <param name="strValue">STRING - string to be searched</param>
        /// <param name="strCharacter">STRING - Specific character to look for</param>
        /// <returns>INTEGER - Character Count</returns>
        public int TestStringForSpecificCharacter(string strValue, string strCharacter)
        {
            int intCount = 0;

            try
            {
                strValue = strValue.Trim();

                for (int cIndex = 0; cIndex < strValue.Length; cIndex++)
                {
                    string tempString = strValue.Substring(cIndex, 1);
                    // Only single chars are compared, so a strCharacter longer than one char never
                    // matches and the count is 0.
                    if (tempString == strCharacter)
                    {
                        intCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                objMsg.displayMessage(ex.Message, MSG_TITLE + ":TSFSC", true, true);
            }

            return intCount;
        }

        #endregion
    }
}
