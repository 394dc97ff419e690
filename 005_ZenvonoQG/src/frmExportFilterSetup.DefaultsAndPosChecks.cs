/*
 * Checks whether the first row of dsExports' tblExportOptions still holds the default export
 * settings, and compares strDestinationApp, upper-cased, against a list of destination names
 * before a comment-record warning. Neither method throws: each catches its exceptions and shows
 * them through objMisc.displayMessage.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using C1.Win.C1TrueDBGrid;
using Microsoft.Win32;
using Zenvono;

namespace Zenvono.QG
{
	public partial class frmExportFilterSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true only when every checked cell of row 0 matches the default pattern. Columns
		/// 0 and 1 must read "NONE" and column 4 must read "ID", each compared upper-cased so
		/// "none" also matches. Column 5 must be true, and columns 2, 3 and 6 through 10 must be
		/// false. The first cell that differs returns false at once, so later cells are never read.
		/// </summary>
		bool UsingDefaultExportOptions()
		{
			bool YN = false;
			string strValue = "";
			string strTable = "tblExportOptions";
			try
			{
				strValue = "";
				strValue = dsExports.Tables[strTable].Rows[0][0].ToString();
				if (strValue.ToUpper() != "NONE") 
					return false;
				strValue = "";
				strValue = dsExports.Tables[strTable].Rows[0][1].ToString();
				if (strValue.ToUpper() != "NONE") return false;
				YN = false;
				// The direct (bool) cast throws if the cell is DBNull or not a boolean, which
				// sends control to the catch below.
				YN = (bool)dsExports.Tables[strTable].Rows[0][2];
				if (YN) return false;
				YN = false;
				YN = (bool)dsExports.Tables[strTable].Rows[0][3];
				if (YN) return false;
				strValue = "";
				strValue = dsExports.Tables[strTable].Rows[0][4].ToString();
				if (strValue.ToUpper() != "ID") return false;
				YN = true;
				YN = (bool)dsExports.Tables[strTable].Rows[0][5];
				if (!YN) return false;
				YN = false;
				YN = (bool)dsExports.Tables[strTable].Rows[0][6];
				if (YN) return false;
				YN = false;
				YN = (bool)dsExports.Tables[strTable].Rows[0][7];
				if (YN) return false;
				YN = false;
				YN = (bool)dsExports.Tables[strTable].Rows[0][8];
				if (YN) return false;
				YN = false;
				YN = (bool)dsExports.Tables[strTable].Rows[0][9];
				if (YN) return false;
				YN = false;
				YN = (bool)dsExports.Tables[strTable].Rows[0][10];
				if (YN) return false;
				return true;
			}
			catch (Exception ex)
			{
				// Any failure, such as a missing table, an empty table or a bad cast, is shown to
				// the user and then counted as "defaults in use" by returning true.
				objMisc.displayMessage(ex.Message,"Export Filter:UDEO",true,true); 
				return true;
			}
		}

		void ValidateCommentsForPOS()
		{
			bool YN = true;
			try
			{
				// Upper-casing makes the match case-insensitive; a null strDestinationApp makes
				// ToUpper throw, which the catch reports.
				switch (strDestinationApp.ToUpper())
				{
					case "ACTIVANT":
						break;
					case "EAGLE2":
						break;
					case "FALCON2":
						break;
					case "FALCON707":
						break;
					case "TRIAD2":
						break;
					case "CSD":
						break;
					case "CSD(PROCOMM)":
						break;
					case "DIMENSIONS US":
						break;
					case "ECS2":
						break;
					case "V2":
						break;
					case "EAGLE LEGACY":
						break;
					case "FALCON LEGACY":
						break;
					case "TRIAD LEGACY":
						break;
					case "BISTRACK":
						break;
					case "GENERIC":
						break;
					case "OGC":
						break;
					case "PRISM":
						break;
					case "PROFIT MASTER":
						break;
					case "SILK":
						break;
					case "UDA":
						break;
				}
				YN = false;
				if (YN)
				{
					msg = "File contains Comment records which are not suported by the POS system !\nThese Comments will not be added to the Export File.";
					MessageBox.Show(msg, "Validate", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
				}
			}
			catch (Exception ex)
			{
				objMisc.displayMessage(ex.Message,"Export Filter:Validate",true,true); 
			}
		}
	}
}
