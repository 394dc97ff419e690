/*
 * Shared WinForms helpers: message boxes that can also be logged, modal input dialogs that hand
 * back what the user entered, string clean-up for paths, prices, lengths, commas, quotes, line
 * breaks and SQL text, a state or province code to country lookup, and registry lookups. The class
 * has no instance fields, so any Misc can be created and used at once. Most methods trim their
 * input first and wrap their work in try/catch. On an exception they call the four-argument
 * displayMessage with both flags set, which shows the error and logs it, and then return a
 * fallback value instead of throwing.
 */
using System;

using System.Data;
using System.Collections;

using System.Windows.Forms;

using System.Text;
using System.IO;
using Microsoft.Win32;


namespace Zenvono.QG 
{
	/// <summary>
	/// Every public method works only on its arguments and on what it touches (screen, file or
	/// registry); no instance fields exist.
	/// </summary>
	public class Misc 
	{
		private const string MSG_TITLE = "C_Misc";

		/// <summary>
		/// Quote-style codes for format_string's byte parameter: NoQuote leaves the text as it
		/// is, SingleQuote doubles every single quote.
		/// </summary>
		public static class enumQuoteTypes
		{
			public const byte NoQuote = 0;
			public const byte SingleQuote = 1;
		}

		#region Constructor
		public Misc()
		{
			
		}
		#endregion

		#region Miscellaneous Functions
		/// <summary>
		/// Shows the text modally with ClassFunctionName as the caption. The log write, if
		/// requested, runs only after the user closes the box. errMsgYN is passed to the logger
		/// unchanged, so it affects only the file entry. The catch blocks in this class call this
		/// overload with both flags true.
		/// </summary>
		public void displayMessage(string Msg, string ClassFunctionName, bool errMsgYN, bool writeMsgToFileYN)
		{
			// This will display message boxes on the screen.
			MessageBox.Show(Msg, ClassFunctionName);
			
			// This will write the error message to a file, if desired.
			if (writeMsgToFileYN)
			{
				// A new logger is built for each message; nothing is kept between calls.
				clsLog log1 = new clsLog();
				log1.writeMessageToFile(Msg, ClassFunctionName, errMsgYN);
				log1 = null;
			}
		}

		/// <summary>
		/// Shows the message only; nothing is written to the log file.
		/// </summary>
		public void displayMessage(string Msg, string ClassFunctionName)
		{
			this.displayMessage(Msg, ClassFunctionName, false, false);
		}

		/// <summary>
		/// Shows the message, and logs it when writeMsgToFileYN is set (as a plain message, not
		/// an error).
		/// </summary>
		public void displayMessage(string Msg, string ClassFunctionName, bool writeMsgToFileYN)
		{
			this.displayMessage(Msg, ClassFunctionName, false, writeMsgToFileYN);
		}

		/// <summary>
		/// Opens the string input form with no preset text, label or validation, optionally masked
		/// for passwords, and blocks until it closes. InputName is read before Dispose so the
		/// entered value is captured. If building or showing the form throws, the error is reported
		/// and an empty string is returned.
		/// </summary>
		public string displayStrDialogbox(string Title, bool PasswordInputYN)
		{
			string strInput = "";
			try
			{
                frmStringInput inputStringDialog = new frmStringInput("", Title, "", "", PasswordInputYN, "", "");
				inputStringDialog.ShowDialog();
				strInput = inputStringDialog.InputName;
				inputStringDialog.Dispose();
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:DSD1", true, true);
			}
			return strInput;
		}

		/// <summary>
		/// Like the two-argument overload but also presets the label and passes
		/// returnStringValidation through to the form untouched. The DSD1, DSD2 and DSD3 codes in
		/// the catch blocks tell the overloads apart in messages and the log.
		/// </summary>
		public string displayStrDialogbox(string InputString, string Title, string LabelText, string returnStringValidation)
		{
			string strInput = "";
			try
			{
				frmStringInput inputStringDialog = new frmStringInput(InputString, Title, LabelText, returnStringValidation, false, "", "");
				inputStringDialog.ShowDialog();
				strInput = inputStringDialog.InputName;
				inputStringDialog.Dispose();
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:DSD2", true, true);
			}
			return strInput;
		}

		/// <summary>
		/// Prefills the box with InputString, with no label, validation or password masking;
		/// returns the text from InputName, or empty on failure.
		/// </summary>
		public string displayStrDialogbox(string InputString, string Title)
		{
			string strInput = "";
			try
			{
				frmStringInput inputStringDialog = new frmStringInput(InputString, Title, "", "", false, "", "");
				inputStringDialog.ShowDialog();
				strInput = inputStringDialog.InputName;
				inputStringDialog.Dispose();
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:DSD3", true, true);
			}
			return strInput;
		}

		/// <summary>
		/// Maps a code to "USA" or "CANADA" by exact, case-sensitive match: "ON" gives "CANADA" and
		/// "TX" gives "USA", while "on", " ON" or an unknown code fall to the default and give
		/// "N/A". A null State also reaches the default, since a switch on a null string matches no
		/// case.
		/// </summary>
		public string findCountry(string State)
		{
			string strCountry = "NA";
			try
			{
				switch (State)
				{
					case "AB":
						strCountry = "CANADA";
						break;
					case "AK":
						strCountry = "USA";
						break;
					case "AL":
						strCountry = "USA";
						break;
					case "AR":
						strCountry = "USA";
						break;
					case "AZ":
						strCountry = "USA";
						break;
					case "BC":
						strCountry = "CANADA";
						break;
					case "CA":
						strCountry = "USA";
						break;
					case "CO":
						strCountry = "USA";
						break;
					case "CT":
						strCountry = "USA";
						break;
					case "DC":
						strCountry = "USA";
						break;
					case "DE":
						strCountry = "USA";
						break;
					case "FL":
						strCountry = "USA";
						break;
					case "GA":
						strCountry = "USA";
						break;
					case "HI":
						strCountry = "USA";
						break;
					case "IA":
						strCountry = "USA";
						break;
					case "ID":
						strCountry = "USA";
						break;
					case "IL":
						strCountry = "USA";
						break;
					case "IN":
						strCountry = "USA";
						break;
					case "KS":
						strCountry = "USA";
						break;
					case "KY":
						strCountry = "USA";
						break;
					case "LA":
						strCountry = "USA";
						break;
					case "MA":
						strCountry = "USA";
						break;
					case "MB":
						strCountry = "CANADA";
						break;
					case "MD":
						strCountry = "USA";
						break;
					case "ME":
						strCountry = "USA";
						break;
					case "MI":
						strCountry = "USA";
						break;
					case "MN":
						strCountry = "USA";
						break;
					case "MO":
						strCountry = "USA";
						break;
					case "MS":
						strCountry = "USA";
						break;
					case "MT":
						strCountry = "USA";
						break;
					case "NB":
						strCountry = "CANADA";
						break;
					case "NC":
						strCountry = "USA";
						break;
					case "ND":
						strCountry = "USA";
						break;
					case "NE":
						strCountry = "USA";
						break;
					case "NF":
						strCountry = "CANADA";
						break;
					case "NH":
						strCountry = "USA";
						break;
					case "NJ":
						strCountry = "USA";
						break;
					case "NK":
						strCountry = "USA";
						break;
					case "NM":
						strCountry = "USA";
						break;
					case "NS":
						strCountry = "CANADA";
						break;
					case "NV":
						strCountry = "USA";
						break;
					case "NWT":
						strCountry = "CANADA";
						break;
					case "NY":
						strCountry = "USA";
						break;
					case "OH":
						strCountry = "USA";
						break;
					case "OK":
						strCountry = "USA";
						break;
					case "ON":
						strCountry = "CANADA";
						break;
					case "OR":
						strCountry = "USA";
						break;
					case "PA":
						strCountry = "USA";
						break;
					case "PEI":
						strCountry = "CANADA";
						break;
					case "PQ":
						strCountry = "CANADA";
						break;
					case "RI":
						strCountry = "USA";
						break;
					case "SC":
						strCountry = "USA";
						break;
					case "SD":
						strCountry = "USA";
						break;
					case "SK":
						strCountry = "CANADA";
						break;
					case "TN":
						strCountry = "USA";
						break;
					case "TX":
						strCountry = "USA";
						break;
					case "UT":
						strCountry = "USA";
						break;
					case "VA":
						strCountry = "USA";
						break;
					case "VT":
						strCountry = "USA";
						break;
					case "WA":
						strCountry = "USA";
						break;
					case "WI":
						strCountry = "USA";
						break;
					case "WV":
						strCountry = "USA";
						break;
					case "WY":
						strCountry = "USA";
						break;
					case "YK":
						strCountry = "CANADA";
						break;
					default:
						strCountry = "N/A";
						break;
				}
			}
			catch (Exception err)
			{
				this.displayMessage(err.Message, "C_Misc:findCountry()", true, true);
			}
			return strCountry;
		}

		/// <summary>
		/// Shows the numeric form, passes ReturnDoubleYN to it, and returns its dblValue once the
		/// dialog closes. If the form cannot be shown or read, the error is reported and the
		/// starting value 1 is returned.
		/// </summary>
		public double displayNumericDialogbox(string Title, bool ReturnDoubleYN)
		{
			double dblNo = 1;
			try
			{
				frmNumericInput inputStringDialog = new frmNumericInput(Title, ReturnDoubleYN);
				inputStringDialog.ShowDialog();
				dblNo = inputStringDialog.dblValue;
				inputStringDialog.Dispose();
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:DND", true, true);
			}
			return dblNo;
		}

		/// <summary>
		/// Passes the list items to the list form as given and returns the InputName the user
		/// chose, or empty if the form throws.
		/// </summary>
		public string displayListbox(string Title, ArrayList array1D)
		{
			string strInput = "";
			try
			{
				frmListInput inputListDialog = new frmListInput(Title, array1D);
				inputListDialog.ShowDialog();
				strInput = inputListDialog.InputName;
				inputListDialog.Dispose();
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:displayListbox()", true, true);
			}
			return strInput;
		}

		/// <summary>
		/// Same flow as displayListbox, but uses the combo-box form.
		/// </summary>
		public string displayCombobox(string Title, ArrayList array1D)
		{
			string strInput = "";
			try
			{
				frmComboInput inputComboDialog = new frmComboInput(Title, array1D);
				inputComboDialog.ShowDialog();
				strInput = inputComboDialog.InputName;
				inputComboDialog.Dispose();
			}
			catch (Exception err1) 
			{
				this.displayMessage(err1.Message, "C_Misc:displayCombobox()", true, true);
			}
			return strInput;
		}

		/// <summary>
		/// Keeps the text after the last separator of the trimmed path. Backslashes are searched
		/// first and forward slashes only when there are none, so "C:\dir\file.txt" gives
		/// "file.txt" but "dir\sub/file" gives "sub/file". With no separator the trimmed input
		/// comes back whole; a null path is reported and yields an empty string.
		/// </summary>
		public string ExtractFileFromPath(string strPathFileName)
		{
			int intFind = -1;
			char chFind = '\\';
			char chFind1 = '/';
			string strNewValue = "";
			try
			{
				strNewValue = strPathFileName.Trim();
				intFind = strNewValue.LastIndexOf(chFind);
				if (intFind > -1) 
				{
					strNewValue = strNewValue.Remove(0, intFind + 1);
					return strNewValue;
				}
				intFind = strNewValue.LastIndexOf(chFind1);
				if (intFind > -1) 
				{
					strNewValue = strNewValue.Remove(0, intFind + 1);
					return strNewValue;
				}
				return strNewValue;
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:EFFP", true, true);
				return "";
			}
		}

		/// <summary>
		/// Returns the trimmed path cut at its last separator, dropping the separator itself:
		/// "C:\dir\file.txt" gives "C:\dir" and "C:\dir\" gives "C:\dir". The same backslash-first
		/// order as ExtractFileFromPath applies, so "dir\sub/file" gives "dir". With no separator
		/// the whole trimmed input is returned, not an empty directory.
		/// </summary>
		public string ExtractPath(string strPathFileName)
		{
			int intFind = -1;
			char chFind = '\\';
			char chFind1 = '/';
			string strNewValue = "";
			try
			{
				strNewValue = strPathFileName.Trim();
				intFind = strNewValue.LastIndexOf(chFind);
				if (intFind > -1) 
				{
					strNewValue = strNewValue.Remove(intFind, strNewValue.Length - intFind);
					return strNewValue;
				}
				intFind = strNewValue.LastIndexOf(chFind1);
				if (intFind > -1) 
				{
					strNewValue = strNewValue.Remove(intFind, strNewValue.Length - intFind);
					return strNewValue;
				}
				return strNewValue;
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:EP", true, true);
				return "";
			}
		}

		public string saveFile(string Title, string InitialDirectory)
		{
			string strFile = "";
            return strFile;
		}

		/// <summary>
		/// Reads a UTF-8 text file line by line and joins the lines with no separator, so "a" and
		/// "b" on two lines come back as "ab". FileMode.Open makes a missing file throw. The error
		/// is then reported and whatever text was gathered is returned, which is empty when the
		/// open itself fails.
		/// </summary>
		public string openFileTEXT(string FileName)
		{
			int intCount = 0;
			string strReturnString = "";
			FileStream fs = null;
			StreamReader sr = null;
			string line;
			try 
			{
				fs = new FileStream(@FileName, FileMode.Open);
				sr = new StreamReader(fs, System.Text.Encoding.UTF8);					
				line = sr.ReadLine();
				while (line != null)
				{
					if (intCount > 1000) 
					{
						return line;
					}
					else 
					{
						strReturnString += line;
						line = sr.ReadLine();
						intCount ++;
					}					
				}
				sr.Close();
				fs.Close();					
			}
			catch(Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:openFile()", true, true);
			}
			return strReturnString;
		}

		/// <summary>
		/// Trims, returns empty input unchanged, drops one leading "$", and leaves any value that
		/// already holds a "." as it is. Without a dot and with InsertDecimalYN, the digits are
		/// left-padded and the last two become cents: "1234" gives "12.34" and "5" is padded to
		/// "005", giving "0.05". Without InsertDecimalYN, "12" becomes "12.00". Other characters
		/// are not checked, and null input is reported and returned as null.
		/// </summary>
		public string checkPriceStringForDecimal(string strValue, bool InsertDecimalYN)
		{
			try 
			{
				strValue = strValue.Trim();
				if (strValue.Length == 0) { return strValue; }
				if (strValue.StartsWith("$")) { strValue = strValue.Remove(0, 1); }
				if ((strValue.IndexOf(".", 0) == -1))
				{
					if (InsertDecimalYN)
					{
						// Length 3 gains one zero and lengths 1 or 2 gain two, so the string is at
						// least three long and Length - 2 is a valid insert position; "123"
						// becomes "0123" and then "01.23".
						if (strValue.Length == 3) { strValue = strValue.Insert(0, "0"); }
						if (strValue.Length <= 2) { strValue = strValue.Insert(0, "00"); }
						strValue = strValue.Insert(strValue.Length - 2, ".");
						strValue = string.Format("{0:#.00}", strValue);
					}
					else
					{
						strValue = strValue + ".00";
					}
				}
				strValue = string.Format("{0:#.00}", strValue);
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:Check For Decimal", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Trims, then cuts any value longer than dblStringLength to its first dblStringLength - 1
		/// characters: "abcdef" with 4 gives "abc", while a value of exactly 4 characters is left
		/// alone. A limit of 0 with non-empty text makes Substring throw; the error is reported and
		/// the trimmed text is returned.
		/// </summary>
		public string testStringLength(string strValue, int dblStringLength)
		{
			try 
			{
				strValue = strValue.Trim();
				if (strValue.Length > dblStringLength) { strValue = strValue.Substring(0, dblStringLength - 1); }
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:TSL", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Strips directories and, optionally, an extension from a file name. Unlike most helpers
		/// here, it returns an empty string if anything throws, because strValue is set only on
		/// success.
		/// </summary>
		public string formatFileName(string strNameOfFile, bool removeAllCharactersYN, bool removeExtensionYN)
		{
			int intFind = 0;
			string strValue = "";
			try
			{
				strNameOfFile = strNameOfFile.Trim();
				if (removeAllCharactersYN)
				{
					// The text is cut only when the separator is past index 0, so one in first
					// position is left in place. A file dialog's path may use either separator.
					intFind = strNameOfFile.LastIndexOfAny(new char[] { '\\', '/' });
					if (intFind > 0) { strNameOfFile = strNameOfFile.Remove(0, intFind + 1); }
				}
				else
				{
					// Without removeAllCharactersYN only backslashes are deleted, wherever they
					// are, and the directory names stay attached: "C:\dir\a.txt" becomes
					// "C:dira.txt". intFind starts at 0, so the loop body runs at least once.
					while (intFind > -1)
					{
						intFind = strNameOfFile.IndexOf("\\", 0, strNameOfFile.Length);
						if (intFind > -1) { strNameOfFile = strNameOfFile.Remove(intFind, 1); }
					}
				}
				if (removeExtensionYN)
				{
					int intFind1 = -1;
					intFind1 = strNameOfFile.LastIndexOf(".", strNameOfFile.Length);
					if (intFind1 > -1) 
					{
						string strValue1 = strNameOfFile.Substring(intFind1);
						// Exactly four characters are removed from the last dot. A dot plus a
						// three-letter extension therefore drops cleanly ("report.txt" gives
						// "report"), while a shorter tail such as ".cs" is kept.
						if (strValue1.Length >= 4) { strNameOfFile = strNameOfFile.Remove(intFind1, 4); }
					}
				}
				// A trailing dot, as in the input "name.", is removed last.
				if (strNameOfFile.EndsWith(".")) { strNameOfFile = strNameOfFile.Remove(strNameOfFile.Length - 1, 1); }
				strValue = strNameOfFile;
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:FFN", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Removes every comma from the trimmed text, e.g. "1,234,567" gives "1234567"; after each
		/// removal the search starts again from the beginning.
		/// </summary>
		public string testStringForCommas(string strValue)
		{
			try 
			{
				strValue = strValue.Trim();
				int intFind = 0;
				while (intFind > -1)
				{
					intFind = strValue.IndexOf(",", 0, strValue.Length);
					if (intFind > -1) { strValue = strValue.Remove(intFind, 1); }
				}
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:Comma", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Returns true as soon as a character other than an ASCII digit appears. With AllowDotYN,
		/// '.' and ',' are also accepted, so "1,234.50" gives false and "12a" gives true. Empty
		/// text gives false. Any exception, such as from null input, gives true, so the value
		/// counts as non-numeric.
		/// </summary>
		public bool testForNonNumericCharacters(string strValue, bool AllowDotYN, bool AllowNegNosYN)
		{
			try 
			{
				strValue = strValue.Trim();
				char[] chValue = strValue.ToCharArray();
				foreach(char ch in chValue)
				{
					if (AllowDotYN)
					{
						if (ch != '.' && ch != ',' && (ch < '0' || ch > '9')) 
						{
							return true;
						}
					}
					else
					{
						if ((ch < '0' || ch > '9')) 
						{
							return true;
						}
					}
				}
				return false;
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:testForNonNumericCharacters()", true, true);
				return true;
			}
		}

		/// <summary>
		/// True when the trimmed text holds a single or double quote anywhere; a null value is
		/// reported and also gives true.
		/// </summary>
		public bool testStringForSingleDoubleQuotes(string strValue)
		{
			try 
			{
				strValue = strValue.Trim();
				char[] chValue = strValue.ToCharArray();
				foreach(char ch in chValue)
				{
					if (ch == '\"' || ch == '\'') 
					{
						return true;
					}
				}
				return false;
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:testStringForSingleDoubleQuotes()", true, true);
				return true;
			}
		}

		/// <summary>
		/// Keeps only ASCII digits. Positions of all other characters are collected first, in
		/// rising order, and then removed. Each removal shifts later characters left by one, which
		/// intCount makes up for. For "a1b2" the positions are 0 and 2: removing 0 gives "1b2", and
		/// removing 2 - 1 = 1 gives "12".
		/// </summary>
		public string removeNonNumericCharacters(string strValue)
		{
			int intPosn = 0;
			ArrayList al = new ArrayList();
			try 
			{
				strValue = strValue.Trim();
				char[] chValue = strValue.ToCharArray();
				foreach(char ch in chValue)
				{
					if ((ch < '0' || ch > '9')) 
					{
						al.Add(intPosn);
					}
					intPosn ++;
				}
				if (al.Count > 0)
				{
					int intCount = 0;
					foreach(object obj in al)
					{
						int posn = Convert.ToInt32(obj.ToString());
						strValue = strValue.Remove(posn - intCount, 1);
						intCount ++;
					}
				}
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:removeNonNumericCharacters()", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Keeps characters from space through '}' except the double quote and the apostrophe, and
		/// drops the rest. Punctuation and spaces survive, while quotes, '~', control characters
		/// and anything outside that ASCII range go, so it's "ok" becomes its ok. Removal uses the
		/// same collect-then-shift method as removeNonNumericCharacters.
		/// </summary>
		public string removeNonAlphaNumericCharacters(string strValue)
		{
			int intPosn = 0;
			ArrayList al = new ArrayList();
			try 
			{
				strValue = strValue.Trim();
				char[] chValue = strValue.ToCharArray();
				foreach(char ch in chValue)
				{
					if ((ch < ' ' || ch > '!') && (ch < '#' || ch > '&') && (ch < '(' || ch > '}'))
					{
						al.Add(intPosn);
					}
					intPosn ++;
				}
				if (al.Count > 0)
				{
					int intCount = 0;
					foreach(object obj in al)
					{
						int posn = Convert.ToInt32(obj.ToString());
						strValue = strValue.Remove(posn - intCount, 1);
						intCount ++;
					}
				}
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:removeNonAlphaNumericCharacters()", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Trims first, then removes at most one leading and one trailing double quote, each
		/// checked on its own. A quoted "abc" gives abc, and a lone quote mark gives an empty
		/// string. Spaces inside the quotes stay, since the trim happens before the quotes are
		/// removed.
		/// </summary>
		public string RemoveDoubleQuotes_BeginAndEnd(string strValue)
		{
			try 
			{
				strValue = strValue.Trim();
				if (strValue.StartsWith("\"")) { strValue = strValue.Remove(0, 1); }
				if (strValue.EndsWith("\"")) { strValue = strValue.Remove(strValue.Length -1, 1); }
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:RDQ BAE", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Removes each CR LF pair, joining the lines without a space. When a "\r\n" pair
		/// completes, the scan records the index of its '\r'. Removals are then offset by two for
		/// each earlier removal: for "a\r\nb\r\nc" the starts are 1 and 4, giving "ab\r\nc" and
		/// then "abc". Line breaks at either end are already gone through the trim.
		/// </summary>
		public string RemoveNewLine(string strValue)
		{
			int intPosn = 0;
			string strValue2 = "";
			ArrayList al = new ArrayList();
			try 
			{
				strValue = strValue.Trim();
				char[] chValue = strValue.ToCharArray();
				foreach(char ch in chValue)
				{
					if (ch.ToString() == "\r" || ch.ToString() == "\n") 
					{
						strValue2 += ch.ToString();
						if (strValue2 == "\r\n") 
						{ 
							al.Add(intPosn - 1);
							strValue2 = "";
						}
					}
					intPosn ++;
				}
				if (al.Count > 0)
				{
					int intCount = 0;
					foreach(object obj in al)
					{
						int posn = Convert.ToInt32(obj.ToString());
						strValue = strValue.Remove(posn - intCount, 2);
						intCount +=2;
					}
				}
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:RNL", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Trims, then replaces every cOrgChar with cNewChar; on failure, such as null input, the
		/// result is an empty string.
		/// </summary>
		public string ReplaceCharacters(string strOrgValue, char cOrgChar, char cNewChar)
		{
			string strValue = "";
			try 
			{
				strOrgValue = strOrgValue.Trim();
				strValue = strOrgValue.Replace(cOrgChar, cNewChar);
			}
			catch (Exception err)
			{
				strValue = "";
				this.displayMessage(err.Message, "C_Misc:FF DQ", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Doubles every double quote. For a quote at intPosn, IndexOf from intPosn finds that same
		/// quote, so each position is recorded once. A new quote is then inserted after it, shifted
		/// right by the number already inserted. For a"b" the positions are 1 and 3, and inserts at
		/// 2 and 3 + 1 + 1 = 5 give a""b"".
		/// </summary>
		public string FindFormat_DoubleQuotes(string strValue)
		{
			int intPosn = 0;
			ArrayList al = new ArrayList();
			try 
			{
				strValue = strValue.Trim();
				char[] chValue = strValue.ToCharArray();
				foreach(char ch in chValue)
				{
					if (ch == '\"') 
					{
						int intFind2 = -1;
						intFind2 = strValue.IndexOf('\"', intPosn);
						if (intFind2 > -1) { al.Add(intFind2); }
					}
					intPosn ++;
				}
				if (al.Count > 0)
				{
					int intCount = 0;
					foreach(object obj in al)
					{
						int intFind2 = Convert.ToInt32(obj.ToString());
						strValue = strValue.Insert(intFind2 + 1 + intCount, "\"");
						intCount ++;
					}
				}
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:FF DQ", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// Drops the second quote of every adjacent pair of double quotes. Only the character right
		/// after each quote is checked, and the length test keeps that index inside the string. The
		/// recorded positions are then removed with the one-per-removal offset. Overlapping pairs
		/// are each counted, so a run of quotes collapses to one: a""b gives a"b, and four quotes
		/// in a row give one.
		/// </summary>
		public string RemoveDoubleQuotes_SecondSet(string strValue)
		{
			int intPosn = 0;
			ArrayList al = new ArrayList();
			try 
			{
				strValue = strValue.Trim();
				char[] chValue = strValue.ToCharArray();
				foreach(char ch in chValue)
				{
					if (ch == '\"' && (intPosn + 2) <= strValue.Length) 
					{
						int intFind2 = -1;
						intFind2 = strValue.IndexOf('\"', intPosn + 1, 1);
						if (intFind2 > -1) { al.Add(intPosn + 1); }
					}
					intPosn ++;
				}
				if (al.Count > 0)
				{
					int intCount = 0;
					foreach(object obj in al)
					{
						int posn = Convert.ToInt32(obj.ToString());
						strValue = strValue.Remove(posn - intCount, 1);
						intCount ++;
					}
				}
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:RDQ SS", true, true);
			}
			return strValue;
		}

		/// <summary>
		/// intType chooses the pass: 1 doubles single quotes, 2 works on double quotes, and 3 runs
		/// the double-quote pass and then the single-quote pass over its output. Any other value,
		/// including enumQuoteTypes.NoQuote, matches no case and returns the text unchanged,
		/// because temp still holds it.
		/// </summary>
		public string format_string(string temp, byte intType)
		{
			// This function ensures that string values are formatted properly for SQL queries.
			string strValue = temp;
			int iCounter = 1;
			char[] seperators = null;

			try 
			{
				// Add a combination of \' and \" to existing strings to ensure the SQL statements won't break
				switch (intType)
				{
					case 1:
						// Format the string containing \' - single quote
						strValue = temp;
						iCounter = 1;
						// temp becomes the accumulator only after its text has been copied into
						// strValue, which is the string that gets split.
						temp = "";
						seperators = new char[1] {'\''};
						// Each piece except the last is followed by two single quotes; iCounter
						// counts the pieces written so the last one gets none. "O'Brien" splits
						// into "O" and "Brien" and becomes "O''Brien". Text without a quote splits
						// into one piece and comes back as is, and an empty string stays empty.
						foreach (string str in strValue.Split(seperators))
						{
							if (strValue.Split(seperators).Length > 1)
							{
								if (iCounter < strValue.Split(seperators).Length)
								{
									temp = temp + str + "\'\'";
									iCounter = iCounter + 1;
								}
								else
								{
									temp = temp + str;
								}
							}
							else
							{
								temp = str;
							}
						}
						break;
					case 2:
						// Format the string containing \" - double quote
						temp = "";
						seperators = new char[1] {'\"'};
						foreach (string str in strValue.Split(seperators))
						{
							if (strValue.Split(seperators).Length > 1)
							{
								if (iCounter < strValue.Split(seperators).Length)
								{
									temp = temp + str + "\"";
									iCounter = iCounter + 1;
								}
								else
								{
									temp = temp + str;
								}
							}
							else
							{
								temp = str;
							}
						}
						break;
					case 3:
						// Format the string containing both \' and \"
						temp = "";
						seperators = new char[1] {'\"'};
						foreach (string str in strValue.Split(seperators))
						{
							if (strValue.Split(seperators).Length > 1)
							{
								if (iCounter < strValue.Split(seperators).Length)
								{
									temp = temp + str + "\"";
									iCounter = iCounter + 1;
								}
								else
								{
									temp = temp + str;
								}
							}
							else
							{
								temp = str;
							}
						}
						// The single-quote pass reads the result of the double-quote pass, and
						// iCounter is reset so its piece count starts again at one.
						strValue = temp;
						iCounter = 1;
						temp = "";
						seperators = new char[1] {'\''};
						foreach (string str in strValue.Split(seperators))
						{
							if (strValue.Split(seperators).Length > 1)
							{
								if (iCounter < strValue.Split(seperators).Length)
								{
									temp = temp + str + "\'\'";
									iCounter = iCounter + 1;
								}
								else
								{
									temp = temp + str;
								}
							}
							else
							{
								temp = str;
							}
						}
						break;
				}
			}
			catch (Exception err1)
			{
				this.displayMessage(err1.Message, "C_Misc:format_string()", true, true);
			}

			return temp;
		}

		/// <summary>
		/// Looks up a string value for one of the known application names. Each name tries the same
		/// three locations in turn: the current-user key, the current-user Wow6432Node key, then
		/// the local-machine key. Each later location is consulted only while the value is still
		/// empty. A missing key or a null or empty value yields an empty string, and an unknown
		/// name matches no case and returns empty.
		/// </summary>
		public string readRegistry(string appName, string keyName)
		{
			string strKeyValue = "";
			RegistryKey rkt = null;
			try 
			{
				// ToUpper makes the name match case-insensitive; a null appName throws here, which
				// is reported, and an empty string is returned.
				switch (appName.ToUpper())
				{
					case "DESIGN TOOLS":
						rkt = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\Design Tools", false);
						if (rkt != null)
						{
							// The cast throws if the stored value is not a string, such as a
							// DWORD; the catch then reports it and the method returns an empty
							// string.
							strKeyValue = (string)rkt.GetValue(keyName);
							if (String.IsNullOrEmpty(strKeyValue))
								strKeyValue = "";
						}
						if (String.IsNullOrEmpty(strKeyValue))
						{
							rkt = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\Design Tools", false);
							if (rkt != null)
							{
								strKeyValue = (string)rkt.GetValue(keyName);
								if (String.IsNullOrEmpty(strKeyValue))
									strKeyValue = "";
							}
						}
						if (String.IsNullOrEmpty(strKeyValue))
						{
							rkt = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\Design Tools", false);
							if (rkt != null)
							{
								strKeyValue = (string)rkt.GetValue(keyName);
								if (String.IsNullOrEmpty(strKeyValue))
									strKeyValue = "";
							}
						}
						break;
					case "LUXUPDATER":
						rkt = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\LuxUpdater", false);
						if (rkt != null)
						{
							strKeyValue = (string)rkt.GetValue(keyName);
							if (String.IsNullOrEmpty(strKeyValue))
								strKeyValue = "";
						}
						if (String.IsNullOrEmpty(strKeyValue))
						{
							rkt = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\LuxUpdater", false);
							if (rkt != null)
							{
								strKeyValue = (string)rkt.GetValue(keyName);
								if (String.IsNullOrEmpty(strKeyValue))
									strKeyValue = "";
							}
						}
						if (String.IsNullOrEmpty(strKeyValue))
						{
							rkt = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\LuxUpdater", false);
							if (rkt != null)
							{
								strKeyValue = (string)rkt.GetValue(keyName);
								if (String.IsNullOrEmpty(strKeyValue))
									strKeyValue = "";
							}
						}
						break;
					case "OSE":
						rkt = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\OSE", false);
						if (rkt != null)
						{
							strKeyValue = (string)rkt.GetValue(keyName);
							if (String.IsNullOrEmpty(strKeyValue))
								strKeyValue = "";
						}
						if (String.IsNullOrEmpty(strKeyValue))
						{
							rkt = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\OSE", false);
							if (rkt != null)
							{
								strKeyValue = (string)rkt.GetValue(keyName);
								if (String.IsNullOrEmpty(strKeyValue))
									strKeyValue = "";
							}
						}
						if (String.IsNullOrEmpty(strKeyValue))
						{
							rkt = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\OSE", false);
							if (rkt != null)
							{
								strKeyValue = (string)rkt.GetValue(keyName);
								if (String.IsNullOrEmpty(strKeyValue))
									strKeyValue = "";
							}
						}
						break;
					// This case checks only whether the key exists for the current user and, if
					// so, returns the marker text "KEY FOUND". keyName is not read, and every
					// other outcome returns an empty string.
					case "ENVISIONEER":
						rkt = Registry.CurrentUser.OpenSubKey("Software\\CADSOFT", false);
						if (rkt != null)
                            strKeyValue = "KEY FOUND";
						else
						{
							rkt = Registry.LocalMachine.OpenSubKey("Software\\CADSOFT", false);
							if (String.IsNullOrEmpty(strKeyValue))
								strKeyValue = "";
						}
						break;
                    case "QG":
                        rkt = Registry.CurrentUser.OpenSubKey("Software\\Zenvono\\QG", false);
                        if (rkt != null)
                        {
                            strKeyValue = (string)rkt.GetValue(keyName);
                            if (String.IsNullOrEmpty(strKeyValue))
                                strKeyValue = "";
                        }
                        if (String.IsNullOrEmpty(strKeyValue))
                        {
                            rkt = Registry.CurrentUser.OpenSubKey("Software\\Wow6432Node\\Zenvono\\QG", false);
                            if (rkt != null)
                            {
                                strKeyValue = (string)rkt.GetValue(keyName);
                                if (String.IsNullOrEmpty(strKeyValue))
                                    strKeyValue = "";
                            }
                        }
                        if (String.IsNullOrEmpty(strKeyValue))
                        {
                            rkt = Registry.LocalMachine.OpenSubKey("Software\\Zenvono\\QG", false);
                            if (rkt != null)
                            {
                                strKeyValue = (string)rkt.GetValue(keyName);
                                if (String.IsNullOrEmpty(strKeyValue))
                                    strKeyValue = "";
                            }
                        }
                        break;
				}
			}
			catch (Exception err)
			{
				this.displayMessage(err.Message, "C_Misc:RR", true, true);
			}
			return strKeyValue;
		}


		#endregion

	}
}
