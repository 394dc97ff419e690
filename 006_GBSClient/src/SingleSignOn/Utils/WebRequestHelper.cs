/*
 * Sends HTTP GET and POST requests and hands back the reply body. InvokeGet reads
 * InvokeGetStream's stream to the end and disposes it, while InvokePost writes the body and then
 * reads the reply. No errors are caught here, so any exception from GetResponse reaches the
 * caller.
 */
using System.Net;
using System.IO;

namespace GBSClient.SingleSignOn.Utils
{
    public class WebRequestHelper
    {
        public WebRequestHelper()
        {
            
        }

        public static string InvokeGet(string requestUrl)
        {
            using (StreamReader reader = new StreamReader(InvokeGetStream(requestUrl)))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// The caller owns the returned stream and must dispose it, because the response object is
        /// not disposed here.
        /// </summary>
        public static Stream InvokeGetStream(string requestUrl)
        {
            Stream dataStream = null;
            WebRequest request = WebRequest.Create(requestUrl);

            request.Method = "GET";

            WebResponse response = request.GetResponse();

            dataStream = response.GetResponseStream();

            return dataStream;
        }

        public static string InvokePost(string requestUrl, string postData)
        {
            WebRequest request = WebRequest.Create(requestUrl);

            request.Method = "POST";

            using (Stream dataStream = request.GetRequestStream())
            {

                // Disposing the writer flushes postData into the request stream before GetResponse
                // sends it.
                using (StreamWriter writer = new StreamWriter(dataStream))
                {
                    writer.Write(postData);
                }
            }

            using (WebResponse response = request.GetResponse())
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
