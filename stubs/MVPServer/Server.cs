// Stand-in for the maker's MVP web service, the remote service that 007_ValvoRio's MVPService proxy
// calls. It listens on 127.0.0.1 only and answers the proxy's SOAP 1.1 document/literal calls
// (namespace http://tempuri.org/): ValidateLogin, GroupInfo, DataDbRx, DownloadThirdpartySku,
// TakeoffRx_Rev3, DataTx and TakeoffTx_Rev2. Everything it knows is read from its data folder on
// each call, and what it receives is written there:
//
//   accounts.xml        <Accounts><Account Login="" Password="" GroupID="1" AccountName="" /></Accounts>
//   products.xml        <Products><Product Sku="" Description="" Unit="" /></Products>
//   takeoffs\queue.xml  <Queue><Takeoff Id="" Login="" Estimator="" Name="" File="" /></Queue>
//                       (File is a takeoff XML file in takeoffs\; each TakeoffRx_Rev3 call hands out
//                       the caller's first entry and removes it from the queue)
//   received\           DataTx_<n>.xml (the unpacked upload), TakeoffTx_<n>.xml, log.txt (a line a call)
//
// Return codes, as clsWebService reads them: ValidateLogin 1 valid / 0 invalid (reason in data);
// GroupInfo the account's group id; TakeoffRx_Rev3 1 a takeoff / 0 queue empty; DataTx and
// TakeoffTx_Rev2 1 stored; a wrong login or bad data gives a negative code with the reason in data,
// and a SOAP fault where the reply has no code (DownloadThirdpartySku).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace MVPServer
{
    public class Server : IDisposable
    {
        private const string NS = "http://tempuri.org/";
        private const string SOAP_NS = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        private Thread thread;

        public string DataFolder { get; private set; }
        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/MVPService.asmx"; } }

        /// <summary>Port 0 picks a free port.</summary>
        public Server(string dataFolder, int port)
        {
            DataFolder = Path.GetFullPath(dataFolder);
            Port = port != 0 ? port : FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Start()
        {
            Directory.CreateDirectory(Path.Combine(DataFolder, "received"));
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening) listener.Stop();
            listener.Close();
        }

        /// <summary>
        /// Requests are served one after another on this one background thread, whereas an ASP.NET
        /// .asmx service runs calls concurrently, so here a slow call holds up every caller behind
        /// it.
        /// </summary>
        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(ctx); }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    try { ctx.Response.Abort(); } catch (Exception) { }
                }
            }
        }

        // ---------------------------------------------------------------- SOAP plumbing
        private void Handle(HttpListenerContext ctx)
        {
            string op = null;
            Action<XmlWriter> result;
            try
            {
                // Any GET, including a ?WSDL request, gets a SOAP fault here, whereas an ASP.NET
                // .asmx service answers such requests by default with its help page or WSDL.
                if (ctx.Request.HttpMethod != "POST")
                    throw new SoapFault("Only SOAP 1.1 POST requests are served.");
                XmlDocument doc = new XmlDocument();
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, ctx.Request.ContentEncoding ?? Encoding.UTF8))
                    doc.LoadXml(r.ReadToEnd());
                XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
                nsm.AddNamespace("soap", SOAP_NS);
                // The method is chosen only from the first element of the SOAP 1.1 body, and the
                // SOAPAction header is never read, unlike an ASP.NET .asmx service, which by
                // default routes on SOAPAction and also accepts SOAP 1.2 envelopes; a SOAP 1.2
                // request finds no body here and gets a fault.
                XmlElement call = doc.SelectSingleNode("/soap:Envelope/soap:Body/*", nsm) as XmlElement;
                if (call == null || call.NamespaceURI != NS)
                    throw new SoapFault("No call in the SOAP body.");
                op = call.LocalName;
                Dictionary<string, string> p = new Dictionary<string, string>();
                foreach (XmlElement e in call.ChildNodes.OfType<XmlElement>())
                    p[e.LocalName] = e.InnerText;
                lock (sync)
                {
                    result = Dispatch(op, p);
                }
            }
            catch (SoapFault f) { WriteReply(ctx, 500, w => WriteFault(w, "soap:Client", f.Message)); return; }
            catch (XmlException x) { WriteReply(ctx, 500, w => WriteFault(w, "soap:Client", x.Message)); return; }
            catch (Exception x) { WriteReply(ctx, 500, w => WriteFault(w, "soap:Server", x.Message)); return; }

            WriteReply(ctx, 200, w =>
            {
                w.WriteStartElement(op + "Response", NS);
                w.WriteStartElement(op + "Result", NS);
                result(w);
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        private static void WriteFault(XmlWriter w, string code, string text)
        {
            w.WriteStartElement("soap", "Fault", SOAP_NS);
            w.WriteElementString("faultcode", "", code);
            w.WriteElementString("faultstring", "", text);
            w.WriteEndElement();
        }

        private static void WriteReply(HttpListenerContext ctx, int status, Action<XmlWriter> body)
        {
            MemoryStream ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SOAP_NS);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SOAP_NS);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            byte[] bytes = ms.ToArray();
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.OutputStream.Close();
        }

        private class SoapFault : Exception
        {
            public SoapFault(string message) : base(message) { }
        }

        private static Action<XmlWriter> Payload(int retcode, string data)
        {
            return w =>
            {
                w.WriteElementString("retcode", NS, retcode.ToString());
                w.WriteElementString("data", NS, data ?? "");
            };
        }

        private static string Arg(Dictionary<string, string> p, string name)
        {
            string value;
            return p.TryGetValue(name, out value) ? value : "";
        }

        // ---------------------------------------------------------------- the web methods
        private Action<XmlWriter> Dispatch(string op, Dictionary<string, string> p)
        {
            string login = Arg(p, "login");
            XmlElement account = FindAccount(login, Arg(p, "pswd"));
            const string BAD_LOGIN = "Invalid login name or password.";

            switch (op)
            {
                case "ValidateLogin":
                    Log(op, login, account != null ? "valid" : "invalid", "");
                    return account != null ? Payload(1, "Login valid.") : Payload(0, BAD_LOGIN);

                case "GroupInfo":
                    if (account == null) return Payload(-1, BAD_LOGIN);
                    int iGroup;
                    if (!int.TryParse(account.GetAttribute("GroupID"), out iGroup) || iGroup < 1)
                        return Payload(-2, "No group assigned to this account.");
                    return Payload(iGroup, account.GetAttribute("AccountName"));

                case "DataDbRx":
                    {
                        if (account == null) return Payload(-1, BAD_LOGIN);
                        // The account's data as last uploaded by DataTx.
                        string strLast = Path.Combine(DataFolder, "received", "DataTx_" + FileSafe(login) + ".last.xml");
                        if (!File.Exists(strLast)) return Payload(0, "");
                        return Payload(1, File.ReadAllText(strLast, Encoding.UTF8));
                    }

                case "DownloadThirdpartySku":
                    {
                        if (account == null) throw new SoapFault(BAD_LOGIN);
                        List<XmlElement> products = LoadRows("products.xml", "Product");
                        Log(op, login, products.Count + " products", "");
                        return w =>
                        {
                            foreach (XmlElement e in products)
                            {
                                w.WriteStartElement("lstElvoliasku", NS);
                                w.WriteElementString("m_sku", NS, e.GetAttribute("Sku"));
                                w.WriteElementString("m_desc", NS, e.GetAttribute("Description"));
                                w.WriteElementString("m_unit", NS, e.GetAttribute("Unit"));
                                w.WriteEndElement();
                            }
                        };
                    }

                case "TakeoffRx_Rev3":
                    return NextTakeoff(login, account);

                case "DataTx":
                    {
                        if (account == null) return Payload(-1, BAD_LOGIN);
                        string strXml;
                        try
                        {
                            byte[] gz = Convert.FromBase64String(Arg(p, "data"));
                            using (GZipStream z = new GZipStream(new MemoryStream(gz), CompressionMode.Decompress))
                            using (StreamReader r = new StreamReader(z, Encoding.UTF8))
                                strXml = r.ReadToEnd();
                            new XmlDocument().LoadXml(strXml);
                        }
                        catch (Exception e)
                        {
                            return Payload(-2, "Data is not GZip-compressed XML in Base64: " + e.Message);
                        }
                        string strFile = Log(op, login, "mode=" + Arg(p, "mode") + " objectCode=" + Arg(p, "objectCode"), "xml");
                        File.WriteAllText(Path.Combine(DataFolder, "received", strFile), strXml, new UTF8Encoding(false));
                        File.WriteAllText(Path.Combine(DataFolder, "received", "DataTx_" + FileSafe(login) + ".last.xml"), strXml, new UTF8Encoding(false));
                        return Payload(1, "Data received.");
                    }

                case "TakeoffTx_Rev2":
                    {
                        if (account == null) return Payload(-1, BAD_LOGIN);
                        string strData = Arg(p, "data");
                        try
                        {
                            new XmlDocument().LoadXml(strData);
                        }
                        catch (XmlException e)
                        {
                            return Payload(-2, "Takeoff is not XML: " + e.Message);
                        }
                        string strFile = Log(op, login, "name=" + Arg(p, "name") + " takeoffId=" + Arg(p, "takeoffId") + " status=" + Arg(p, "status"), "xml");
                        File.WriteAllText(Path.Combine(DataFolder, "received", strFile), strData, new UTF8Encoding(false));
                        return Payload(1, "Takeoff received.");
                    }
            }
            throw new SoapFault("Server did not recognize the method " + op + ".");
        }

        private Action<XmlWriter> NextTakeoff(string login, XmlElement account)
        {
            if (account == null) return Payload(-1, "Invalid login name or password.");

            string strQueue = Path.Combine(DataFolder, "takeoffs", "queue.xml");
            XmlDocument doc = new XmlDocument();
            XmlElement next = null;
            if (File.Exists(strQueue))
            {
                doc.Load(strQueue);
                next = doc.DocumentElement.ChildNodes.OfType<XmlElement>()
                    .FirstOrDefault(e => e.LocalName == "Takeoff" && e.GetAttribute("Login") == login);
            }
            if (next == null)
            {
                Log("TakeoffRx_Rev3", login, "queue empty", "");
                return Payload(0, "No takeoffs waiting.");
            }

            long lId;
            long.TryParse(next.GetAttribute("Id"), out lId);
            string strData = "";
            string strFile = next.GetAttribute("File");
            if (strFile != "")
                strData = File.ReadAllText(Path.Combine(DataFolder, "takeoffs", strFile), Encoding.UTF8);

            next.ParentNode.RemoveChild(next);
            doc.Save(strQueue);
            Log("TakeoffRx_Rev3", login, "takeoff " + lId + " handed out", "");

            string strEstimator = next.GetAttribute("Estimator");
            string strTakeoff = next.GetAttribute("Name");
            string strAccount = account.GetAttribute("AccountName");
            return w =>
            {
                w.WriteElementString("retcode", NS, "1");
                w.WriteElementString("data", NS, strData);
                w.WriteElementString("strEstimator", NS, strEstimator);
                w.WriteElementString("strTakeoff", NS, strTakeoff);
                w.WriteElementString("strAccountName", NS, strAccount);
                w.WriteElementString("takeoffid", NS, lId.ToString());
            };
        }

        // ---------------------------------------------------------------- data folder
        private List<XmlElement> LoadRows(string file, string name)
        {
            string path = Path.Combine(DataFolder, file);
            if (!File.Exists(path)) return new List<XmlElement>();
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            return doc.DocumentElement.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == name).ToList();
        }

        private XmlElement FindAccount(string login, string pswd)
        {
            if (string.IsNullOrEmpty(login)) return null;
            return LoadRows("accounts.xml", "Account")
                .FirstOrDefault(e => e.GetAttribute("Login") == login && e.GetAttribute("Password") == pswd);
        }

        private static string FileSafe(string s)
        {
            foreach (char c in Path.GetInvalidFileNameChars()) s = s.Replace(c, '_');
            return s;
        }

        /// <summary>Adds a line to received\log.txt; with an extension, returns the numbered file name
        /// (Op_n.ext) under which the call's data is kept.</summary>
        private string Log(string op, string login, string details, string ext)
        {
            string strLog = Path.Combine(DataFolder, "received", "log.txt");
            int n = File.Exists(strLog) ? File.ReadAllLines(strLog).Length + 1 : 1;
            string strFile = ext == "" ? "" : op + "_" + n + "." + ext;
            File.AppendAllText(strLog, DateTime.Now.ToString("s") + "\t" + op + "\t" + login + "\t" + details + "\t" + strFile + Environment.NewLine);
            return strFile;
        }
    }
}
