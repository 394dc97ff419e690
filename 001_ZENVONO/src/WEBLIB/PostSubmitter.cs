using System;
using System.IO;
using System.Net;
using System.Text;

namespace ZENVONO.WEBLIB
{
    /// <summary>
    /// Posts a form body (application/x-www-form-urlencoded) to a URL and returns the reply text.
    /// Network and HTTP errors are thrown to the caller.
    /// </summary>
    public class PostSubmitter
    {
        public PostSubmitter(string strURL)
        {
        }

        public string PostData(string strURL, string strPostData)
        {
            HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(strURL);
            objRequest.Method = "POST";
            objRequest.ContentType = "application/x-www-form-urlencoded";
            byte[] bytPostData = Encoding.UTF8.GetBytes(strPostData);
            objRequest.ContentLength = bytPostData.Length;
            using (Stream stmRequest = objRequest.GetRequestStream())
            {
                stmRequest.Write(bytPostData, 0, bytPostData.Length);
            }
            using (HttpWebResponse objResponse = (HttpWebResponse)objRequest.GetResponse())
            using (StreamReader srResponse = new StreamReader(objResponse.GetResponseStream()))
            {
                return srResponse.ReadToEnd();
            }
        }
    }
}
