/*
 * Reads text files into one string or a list of lines. Any exception is passed to
 * clsErrorHandler.AddErrorItem rather than thrown, and the method returns whatever it had gathered
 * by then.
 */
using System.Collections;
using System.IO;
using ZENVONO.UTILLIB;

namespace ZENVONO.FILELIB
{
	public class clsFileReaders
	{
		//-----------------------------------------------------
		public static string GetTextFileContents(string strPathToFile)
		{
			// This stays empty on any failure, so the return value alone cannot tell an unreadable
			// file from an empty one.
			string ReadResult="";

			try
			{
				using (StreamReader sr = new StreamReader(strPathToFile))
				{
					ReadResult = sr.ReadToEnd();
				}
			}
			catch (System.Exception excep)
			{
				clsErrorHandler.AddErrorItem(excep);
			}
			
			return ReadResult;
		}
		
		
		//--------------------------------
		public static ArrayList GetTextFileContentsAsArrayList(string strPathToFile, bool AllowDupes)
		{
			string strLineRead="";
			ArrayList arrReturnList = new ArrayList();
						
			try
			{
				StreamReader sr = new StreamReader(strPathToFile);
								
				while (strLineRead!=null)
				{
					strLineRead = sr.ReadLine();
					
					if (strLineRead!=null)
					{
						if (AllowDupes == true)
						{
							arrReturnList.Add(strLineRead);
						}
						else
						{
							// Contains scans the whole list for each line and keeps the first
							// occurrence in file order, so lines "a", "b", "a" yield "a", "b".
							if (arrReturnList.Contains(strLineRead) ==false)
							{
								arrReturnList.Add(strLineRead);
							}
						}
					}
													
				} 
				
				sr.Close();
				
			}
			catch (System.Exception excep)
			{
				// A failure partway through still returns the lines already collected.
				clsErrorHandler.AddErrorItem(excep);
			}
			
			return arrReturnList;
		}
		

	}
}
