/*
 * Converts between double values and text using "." as the decimal separator and "," as the group
 * separator, whatever the current culture is. Each method builds its own NumberFormatInfo, so
 * calls share no format state. A failure is caught, passed to Misc.displayMessage with a title
 * built from MSG_TITLE, and turned into a fallback result: "" for text, 0 for a number.
 */
using System;
using System.Windows.Forms;

namespace Zenvono.QG
{
	public class clsCultural
	{
		const string MSG_TITLE = "C_Cultural";
		protected string m_strMsg;
		protected Misc objMisc;

		public clsCultural()
		{
			objMisc = new Misc();
		}//End Construct

		/// <summary>
		/// Uses the general format, which writes no group separators, so 1234.5 becomes "1234.5"
		/// even under a culture whose decimal separator is a comma; returns "" if the conversion
		/// throws.
		/// </summary>
		public string Convert_DoubleToString(double dblValue)
		{
			string strValue = "";
			try
			{
				System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.NumberDecimalSeparator = ".";
				nfi.NumberGroupSeparator = ",";
				nfi.CurrencyDecimalSeparator = ".";
				nfi.CurrencyGroupSeparator = ",";
				strValue = Convert.ToString(dblValue,nfi);
			}//End Try
			catch(Exception eX)
			{
				objMisc.displayMessage(eX.Message,MSG_TITLE + ":Convert DTS",true,true);
			}//End Try-Catch
			return strValue;
		}//End Convert_DoubleToString

		public double Convert_StringToDouble(string strValue)
		{
			double dblValue = 0;
			string strLangName = "unknown";
			try
			{
				// Read before parsing so the error text can report the culture in effect when
				// parsing fails.
				strLangName = System.Globalization.CultureInfo.CurrentCulture.Name;

				System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.NumberDecimalSeparator = ".";
				nfi.NumberGroupSeparator = ",";
				nfi.CurrencyDecimalSeparator = ".";
				nfi.CurrencyGroupSeparator = ",";

				bool blnFirstOccurrenceYN = true;
				int ctrChar = 0;
				System.Collections.ArrayList alChars = new System.Collections.ArrayList();
				strValue = strValue.Trim();
				char[] arrValue = strValue.ToCharArray();
				foreach(char objChar in arrValue)
				{
					if(objChar == '.')
					{
						alChars.Add(ctrChar);
					}//End if
					ctrChar += 1;
				}//End For
				if(alChars.Count > 1)
				{
					int cntOffset = 0;
					foreach(int intPosition in alChars)
					{
						if(blnFirstOccurrenceYN)
						{
							blnFirstOccurrenceYN = false;
						}
						else
						{
							// Each earlier removal shifts later characters one place left, so the
							// recorded index is reduced by the number of dots already removed.
							strValue = strValue.Remove(intPosition - cntOffset,1);
							cntOffset += 1;
						}//End if-else
					}//End For
				}//End if

				dblValue = Convert.ToDouble(strValue,nfi);

			}//End Try
			catch(Exception eX)
			{
				m_strMsg = eX.Message + "\nCurrent Language set to " + strLangName;
				objMisc.displayMessage(eX.Message,MSG_TITLE + ":Convert STD",true,true);
			}//End Try-Catch
			return dblValue;
		}//End Convert_StringToDouble

		/// <summary>
		/// Same trimming, dot-dropping and parsing as the overload above; on failure the displayed
		/// message also names strSku so the bad value can be traced to its product.
		/// </summary>
		public double Convert_StringToDouble(string strValue,string strSku)
		{
			double dblValue = 0;
			string strLangName = "unknown";
			try
			{
				strLangName = System.Globalization.CultureInfo.CurrentCulture.Name;

				System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();
				nfi.NumberDecimalSeparator = ".";
				nfi.NumberGroupSeparator = ",";
				nfi.CurrencyDecimalSeparator = ".";
				nfi.CurrencyGroupSeparator = ",";

				bool blnFirstOccurrenceYN = true;
				int ctrChar = 0;
				System.Collections.ArrayList alChars = new System.Collections.ArrayList();
				strValue = strValue.Trim();
				char[] arrValue = strValue.ToCharArray();
				foreach(char objChar in arrValue)
				{
					if(objChar == '.')
					{
						alChars.Add(ctrChar);
					}//End if
					ctrChar += 1;
				}//End For
				if(alChars.Count > 1)
				{
					int cntOffset = 0;
					foreach(int intPosition in alChars)
					{
						if(blnFirstOccurrenceYN)
						{
							blnFirstOccurrenceYN = false;
						}
						else
						{
							strValue = strValue.Remove(intPosition - cntOffset,1);
							cntOffset += 1;
						}//End if-else
					}//End For
				}//End if

				dblValue = Convert.ToDouble(strValue,nfi);

			}//End Try
			catch(Exception eX)
			{
				m_strMsg = eX.Message + "\non Sku# "+strSku + "\nCurrent Language set to " + strLangName;
				objMisc.displayMessage(m_strMsg,MSG_TITLE + ":Convert STD",true,true);
			}//End Try-Catch
			return dblValue;
		}//End Convert_StringToDouble
	}//End Class
}//End Namespace
