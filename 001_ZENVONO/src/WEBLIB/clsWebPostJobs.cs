/*
 * Sends form data by POST through PostSubmitter and returns the response text. When any exception
 * is raised, it is passed to clsErrorHandler.AddErrorItem and "" is returned.
 */
using System;
using System.Collections;
using ZENVONO;

namespace ZENVONO.WEBLIB
{
    public class clsWebPostJobs
    {
        public string PostFormDataToWebPage(string strURL, Hashtable hshValues )
        {
            string strReturnResult = "";

            try
            {
                PostSubmitter psPerformPagePost = new PostSubmitter(strURL);
                string strQueryString = "";
                foreach (System.Collections.DictionaryEntry de in hshValues)
                {
                    // Each pair becomes key=value followed by an ampersand, using ToString with no
                    // encoding. Hashtable order is not defined, so the pair order can vary, and a
                    // null value throws into the catch.
                    strQueryString = strQueryString + de.Key.ToString() + "=" + de.Value.ToString() + "&";
                }
                if ( strQueryString.EndsWith("&") == true)
                {
                    // This drops the final ampersand, so {a:1, b:2} becomes "a=1&b=2" or
                    // "b=2&a=1"; an empty table posts an empty string.
                    strQueryString = strQueryString.Remove(strQueryString.Length-1,1);
                }
                strReturnResult = psPerformPagePost.PostData(strURL, strQueryString);
                
            }
            catch (Exception excep)
            {
                clsErrorHandler.AddErrorItem(excep);
            }
            return strReturnResult;
        }

        //---------------------------------
        public string PostFormDataToWebPage(string strURL, string strQueryString)
        {
            string strReturnResult = "";

            try
            {
                PostSubmitter psPerformPagePost = new PostSubmitter(strURL);
                // The caller's query string is passed through unchanged.
                strReturnResult = psPerformPagePost.PostData(strURL, strQueryString);

            }
            catch (Exception excep)
            {
                clsErrorHandler.AddErrorItem(excep);
            }
            return strReturnResult;
        }

    }
}
