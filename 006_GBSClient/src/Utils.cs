/*
 * Adds a handler to the process-wide ServicePointManager callback, so TLS connections are accepted
 * only when the server certificate has no policy errors.
 */
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace GBSClient
{
    public sealed class Utils
    {
        private Utils() { }

        public static void SetCertificatePolicy()
        {
            // Each call adds the handler again, since += appends.
            ServicePointManager.ServerCertificateValidationCallback
                       += RemoteCertificateValidate;
        }

        /// <summary>
        /// Remote certificate validation.
        /// </summary>
        private static bool RemoteCertificateValidate(
           object sender, X509Certificate cert,
            X509Chain chain, SslPolicyErrors error)
        {
            if (error == SslPolicyErrors.None)
                return true;
            // Prints the error flags before the connection is refused.
            Console.WriteLine("Warning, certificate rejected: " + error);
            return false;
        }
    }
}
