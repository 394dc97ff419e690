using System;
using System.Text.RegularExpressions;
using System.Collections; 
using ZENVONO.UTILLIB.REGEXP;
namespace ZENVONO.UTILLIB.REGEXP
{
	/// <summary>
	/// Useful when dealing with text files - contains what?
	/// </summary>
	public class RegExHandler
	{
		internal class KeyPair
		{
			string m_KeyName="";
			string m_KeyValue="";

			
			public KeyPair()
			{}
			public KeyPair(string strKeyName, string strKeyValue)
			{
				this.KeyName = strKeyName;
				this.KeyValue = strKeyValue;
			}

			public string KeyName
			{
				get
				{
					return m_KeyName;
				}
				set
				{
					m_KeyName = value;
				}
			}

			public string KeyValue
			{
				get
				{
					return m_KeyValue;
				}
				set
				{
					m_KeyValue = value;
				}
			}
			
			public override string ToString()
			{
				return this.KeyName + "=" + this.KeyValue;
			}
		}

		/// <summary>
		/// Delimiters are applied in list order, each to the previous result. Opener and Closer are
		/// regex fragments, so characters like * must be escaped, as in "/\*".
		/// </summary>
		private static string RemoveCommentsFromString(string strInput, CommentItems CommentDelimiters)
		{
			string sRegEx="";
			string  ret= strInput;

			foreach(CommentItems.CommentItem objDelimiter in CommentDelimiters.CommentDelimiterList)
			{
				if(objDelimiter.Closer == "" || objDelimiter.Closer == null	)
				{
					// With no Closer, the match runs from Opener up to the next "\r\n" pair,
					// which stays. So "A=1 // note\r\nB=2" becomes "A=1 \r\nB=2".
					sRegEx = objDelimiter.Opener  + @"[\w\W]+?(?=\r\n)";
				}
				else
				{
					sRegEx = objDelimiter.Opener + @"[\w\W]+?" + objDelimiter.Closer;
				}

				ret= RegExHandler.RegexReplaceString(ret, sRegEx);
			}

			return ret;
		}

		
		  
		private static string RegexReplaceString(string sVal,  string patFindComments)
		{
			return System.Text.RegularExpressions.Regex.Replace(sVal, patFindComments, "",
				RegexOptions.Multiline |  RegexOptions.Compiled );
		}
           
		public static System.Text.RegularExpressions.Match GetMatches(string strInput, string strPattern)
		{
			// IgnorePatternWhitespace drops spaces in strPattern and treats # as a comment start,
			// so both must be escaped to match literally.
			Regex regex = new Regex(strPattern, 
				RegexOptions.Multiline | RegexOptions.Compiled | 
				RegexOptions.IgnorePatternWhitespace |
				RegexOptions.IgnoreCase 
				);

			return regex.Match(strInput);
		}


		/// <summary>
		/// Retreive an Array of KeyValue Pairs. expires in the form of string\n.
		/// </summary>
		/// <param name="strInputString">String to Parse</param>
		/// <param name="RemoveComments">Comment Stripper</param>
		public static ArrayList GetKeyValuePairsAsArrayList(string strInputString, bool RemoveComments)
		{
			// Every line must end in "\r\n", so a last line without a line break yields nothing.
			// Multiline lets ^ match after each line break.
			string sKeyValuePattern = @"^(.*?)\=(.*?)\r\n";
			CommentItems objItems = new CommentItems();

			objItems.Add(new CommentItems.CommentItem(@"/\*",  @"\*/"));
			objItems.Add(new CommentItems.CommentItem(@"//",  ""));

			ArrayList al = new ArrayList();

			//Remove Any Commments From The InputString - Once filtered there is no possibity of a comment string fragment being extracted as keyvalue pairs.
			if(RemoveComments == true)
			{
				strInputString = RegExHandler.RemoveCommentsFromString(strInputString, objItems);
			}

			//Perform Regular Expression Handling.
			for (Match mGroupMatch= RegExHandler.GetMatches(strInputString, sKeyValuePattern)  ; mGroupMatch.Success; mGroupMatch= mGroupMatch.NextMatch())
			{
				// Groups[0] is the whole match, so each entry is the raw line with its "=" and
				// line break, e.g. "A=1\r\n".
				string strLine = mGroupMatch.Groups[0].Captures[0].Value;

				//Desribe new Key Pair object from the raw string representation.
				RegExHandler.KeyPair kPair = new KeyPair();

				//Populate Return Type.
				al.Add(strLine);

			}
			
			//RETURN TYPE
			return al;
		}

		/// <summary>Replaces the text in the inputted text using the defined RegEx query - plus regexP</summary>
		/// <param name="strInputText"></param>
		/// <param name="strRegExPattern"></param>
		/// <param name="strReplacementText"></param>
		/// <returns></returns>
		public static string ReplaceString(string strInputText, string strRegExPattern, string strReplacementText)
		{
			// Matching is case-insensitive and multiline. strReplacementText may refer to groups
			// as $1.
			return Regex.Replace(strInputText, strRegExPattern, strReplacementText,
				RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled);
		}
	}
}
