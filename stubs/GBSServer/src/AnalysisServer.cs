// Stand-in for the building-analysis web service that 006_GBSClient signs in to and uploads
// gbXML models to. It is not that service: it runs no energy analysis. It answers the SOAP 1.1
// calls the client makes (GBS_oInitialize, GBS_ListProjects, GBS_ListRuns, GBS_NewRun,
// GBS_GetResults) on 127.0.0.1, from the users, projects and runs in its data folder:
//   users.xml     <consumer key secret/> and <user name password/>
//   projects.xml  <project id date rights title user/>
//   runs.xml      <Run id date title projectId status file/>; uploads are kept in runs/<id>/
// Errors are replies "-NN message", the form the client parses. A results URL (GET
// /GBS/Results?runId=N) gives a page describing the run and its stored model.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace GBSServer
{
	public class AnalysisServer : IDisposable
	{
		private static readonly XNamespace nsSoap = "http://schemas.xmlsoap.org/soap/envelope/";
		private static readonly XNamespace nsService = "http://tempuri.org/";
		private static readonly XNamespace nsGbXml = "http://www.gbxml.org/schema";

		private readonly string m_sDataFolder;
		private readonly string m_sBaseUrl;
		private readonly HttpListener m_oListener = new HttpListener();
		private readonly Dictionary<string, string> m_dicTokens = new Dictionary<string, string>();
		private readonly object m_oLock = new object();
		private Thread m_oThread;

		public AnalysisServer(int iPort, string sDataFolder)
		{
			this.m_sDataFolder = Path.GetFullPath(sDataFolder);
			this.m_sBaseUrl = "http://127.0.0.1:" + iPort + "/GBS";
			this.m_oListener.Prefixes.Add("http://127.0.0.1:" + iPort + "/");
		}

		/// <summary>The service address for the client's GBSSoap_ServiceAddress setting.</summary>
		public string ServiceAddress
		{
			get { return this.m_sBaseUrl; }
		}

		public void Start()
		{
			this.m_oListener.Start();
			this.m_oThread = new Thread(this.Listen) { IsBackground = true, Name = "GBSServer" };
			this.m_oThread.Start();
		}

		public void Dispose()
		{
			if (this.m_oListener.IsListening)
			{
				this.m_oListener.Stop();
			}
			this.m_oListener.Close();
		}

		private void Listen()
		{
			while (this.m_oListener.IsListening)
			{
				HttpListenerContext oContext;
				try
				{
					oContext = this.m_oListener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(_ => this.Handle(oContext));
			}
		}

		private void Handle(HttpListenerContext oContext)
		{
			int iStatus = 200;
			string sContentType = "text/xml; charset=utf-8";
			string sReply;
			try
			{
				if (oContext.Request.HttpMethod == "POST")
				{
					string sBody;
					using (StreamReader oReader = new StreamReader(oContext.Request.InputStream, Encoding.UTF8))
					{
						sBody = oReader.ReadToEnd();
					}
					XElement xCall = XDocument.Parse(sBody).Root.Element(nsSoap + "Body").Elements().First();
					string sResult = this.Call(xCall.Name.LocalName, xCall);
					sReply = Envelope(new XElement(nsService + (xCall.Name.LocalName + "Response"),
						new XElement(nsService + (xCall.Name.LocalName + "Result"), sResult)));
				}
				else
				{
					sContentType = "text/html; charset=utf-8";
					sReply = this.Page(oContext.Request.Url);
				}
			}
			catch (Exception ex)
			{
				iStatus = 500;
				sReply = Envelope(new XElement(nsSoap + "Fault",
					new XElement("faultcode", "s:Client"), new XElement("faultstring", ex.Message)));
			}
			byte[] bReply = Encoding.UTF8.GetBytes(sReply);
			oContext.Response.StatusCode = iStatus;
			oContext.Response.KeepAlive = false;
			oContext.Response.ContentType = sContentType;
			oContext.Response.ContentLength64 = bReply.Length;
			oContext.Response.OutputStream.Write(bReply, 0, bReply.Length);
			oContext.Response.Close();
		}

		private static string Envelope(XElement xBody)
		{
			return new XElement(nsSoap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", nsSoap),
				new XElement(nsSoap + "Body", xBody)).ToString(SaveOptions.DisableFormatting);
		}

		private string Call(string sOperation, XElement xCall)
		{
			Func<string, string> arg = sName => (string)xCall.Element(nsService + sName) ?? "";
			lock (this.m_oLock)
			{
				switch (sOperation)
				{
					case "GBS_oInitialize":
						return this.SignIn(arg("username"), arg("password"), arg("oauth_consumer_key"), arg("oauth_consumer_secre"));
					case "GBS_ListProjects":
						return this.ListProjects(arg("accessToken"));
					case "GBS_ListRuns":
						return this.ListRuns(arg("accessToken"), int.Parse(arg("projectId")));
					case "GBS_NewRun":
						return this.NewRun(arg("accessToken"), arg("title"), int.Parse(arg("projectId")), arg("zegbXML"));
					case "GBS_GetResults":
						return this.GetResults(arg("accessToken"), int.Parse(arg("runId")));
					default:
						throw new InvalidOperationException("The stand-in does not serve " + sOperation + ".");
				}
			}
		}

		#region Operations

		private string SignIn(string sUser, string sPassword, string sKey, string sSecret)
		{
			XElement xUsers = this.Load("users.xml");
			if (!xUsers.Elements("consumer").Any(x => (string)x.Attribute("key") == sKey && (string)x.Attribute("secret") == sSecret))
			{
				return "-10 This application is not registered with the service.";
			}
			if (!xUsers.Elements("user").Any(x => (string)x.Attribute("name") == sUser && (string)x.Attribute("password") == sPassword))
			{
				return "-11 The user ID or password is incorrect.";
			}
			string sToken = Guid.NewGuid().ToString("N");
			this.m_dicTokens[sToken] = sUser;
			return sToken;
		}

		private string ListProjects(string sToken)
		{
			string sUser;
			if (!this.m_dicTokens.TryGetValue(sToken, out sUser))
			{
				return "-01 Your session has expired. Please sign in again.";
			}
			List<XElement> lstProjects = this.Load("projects.xml").Elements("project").Where(x => (string)x.Attribute("user") == sUser).ToList();
			if (lstProjects.Count == 0)
			{
				return "<project id='0' date='" + DateTime.Today.ToString("yyyy-MM-dd") + "' rights='(None)' title='No projects'/>";
			}
			return "<?xml version='1.0'?><projects>" + string.Concat(lstProjects.Select(x =>
				"<project" + Attr(x, "id") + Attr(x, "date") + Attr(x, "rights") + Attr(x, "title") + "/>")) + "</projects>";
		}

		private string ListRuns(string sToken, int iProjectId)
		{
			string sUser;
			if (!this.m_dicTokens.TryGetValue(sToken, out sUser))
			{
				return "-01 Your session has expired. Please sign in again.";
			}
			if (this.Project(sUser, iProjectId) == null)
			{
				return "-02 The project was not found.";
			}
			List<XElement> lstRuns = this.Load("runs.xml").Elements("Run").Where(x => (int)x.Attribute("projectId") == iProjectId).ToList();
			if (lstRuns.Count == 0)
			{
				return "<Run id='0' date='' title='No runs yet'/>";
			}
			return "<?xml version='1.0'?><runs>" + string.Concat(lstRuns.Select(x =>
				"<Run" + Attr(x, "id") + Attr(x, "date") + Attr(x, "title") + Attr(x, "projectId") + Attr(x, "status") + "/>")) + "</runs>";
		}

		/// <summary>
		/// Unpacks the zipped gbXML (base64), keeps it under runs/&lt;id&gt;/ and adds the run to
		/// runs.xml. The reply is the new run's results URL.
		/// </summary>
		private string NewRun(string sToken, string sTitle, int iProjectId, string sZip)
		{
			string sUser;
			if (!this.m_dicTokens.TryGetValue(sToken, out sUser))
			{
				return "-01 Your session has expired. Please sign in again.";
			}
			XElement xProject = this.Project(sUser, iProjectId);
			if (xProject == null)
			{
				return "-02 The project was not found.";
			}
			if (((string)xProject.Attribute("rights")).Contains("Read"))
			{
				return "-03 You have read-only rights on this project.";
			}
			XElement xRuns = this.Load("runs.xml");
			int iRunId = xRuns.Elements("Run").Select(x => (int)x.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
			string sFile;
			try
			{
				using (ZipArchive oZip = new ZipArchive(new MemoryStream(Convert.FromBase64String(sZip))))
				{
					ZipArchiveEntry oEntry = oZip.Entries.First();
					XDocument.Load(oEntry.Open());
					sFile = Path.GetFileName(oEntry.FullName.Replace('\\', '/'));
					string sFolder = Path.Combine(this.m_sDataFolder, "runs", iRunId.ToString());
					Directory.CreateDirectory(sFolder);
					oEntry.ExtractToFile(Path.Combine(sFolder, sFile), true);
				}
			}
			catch (Exception)
			{
				return "-04 The uploaded gbXML file could not be read.";
			}
			// Every new run is recorded as "Analysis Completed" at once, so GetResults never gives
			// the not-complete reply for runs made here, unlike the real service, where the
			// analysis finishes some time after the upload.
			xRuns.Add(new XElement("Run", new XAttribute("id", iRunId), new XAttribute("date", DateTime.Today.ToString("yyyy-MM-dd")),
				new XAttribute("title", sTitle), new XAttribute("projectId", iProjectId),
				new XAttribute("status", "Analysis Completed"), new XAttribute("file", sFile)));
			xRuns.Save(Path.Combine(this.m_sDataFolder, "runs.xml"));
			return this.m_sBaseUrl + "/Results?runId=" + iRunId;
		}

		private string GetResults(string sToken, int iRunId)
		{
			string sUser;
			if (!this.m_dicTokens.TryGetValue(sToken, out sUser))
			{
				return "-01 Your session has expired. Please sign in again.";
			}
			XElement xRun = this.Load("runs.xml").Elements("Run").FirstOrDefault(x => (int)x.Attribute("id") == iRunId);
			if (xRun == null || this.Project(sUser, (int)xRun.Attribute("projectId")) == null)
			{
				return "-05 The run was not found.";
			}
			if ((string)xRun.Attribute("status") != "Analysis Completed")
			{
				return "The analysis of this run is not complete yet.";
			}
			return this.m_sBaseUrl + "/Results?runId=" + iRunId;
		}

		#endregion

		/// <summary>
		/// GET pages: a run's results (title, project, its model's surfaces by type), or the
		/// stand-in's front page for any other address.
		/// </summary>
		private string Page(Uri oUrl)
		{
			int iRunId;
			string sRun = System.Web.HttpUtility.ParseQueryString(oUrl.Query)["runId"];
			lock (this.m_oLock)
			{
				XElement xRun = int.TryParse(sRun, out iRunId) ? this.Load("runs.xml").Elements("Run").FirstOrDefault(x => (int)x.Attribute("id") == iRunId) : null;
				if (xRun == null)
				{
					return "<html><body><h1>Building analysis stand-in</h1><p>Projects and runs are kept in " + SecurityElement.Escape(this.m_sDataFolder) + ".</p></body></html>";
				}
				StringBuilder sb = new StringBuilder("<html><body><h1>" + SecurityElement.Escape((string)xRun.Attribute("title")) + "</h1><p>Run " + iRunId + ", project " + (string)xRun.Attribute("projectId") + ", " + (string)xRun.Attribute("date") + ": " + (string)xRun.Attribute("status") + "</p>");
				string sFile = (string)xRun.Attribute("file");
				if (!string.IsNullOrEmpty(sFile))
				{
					XDocument xModel = XDocument.Load(Path.Combine(this.m_sDataFolder, "runs", iRunId.ToString(), sFile));
					sb.Append("<p>Model " + SecurityElement.Escape(sFile) + "</p><table>");
					foreach (IGrouping<string, XElement> oGroup in xModel.Descendants().Where(x => x.Name.LocalName == "Surface").GroupBy(x => (string)x.Attribute("surfaceType")))
					{
						sb.Append("<tr><td>" + SecurityElement.Escape(oGroup.Key) + "</td><td>" + oGroup.Count() + "</td></tr>");
					}
					sb.Append("</table>");
				}
				return sb.Append("</body></html>").ToString();
			}
		}

		private XElement Project(string sUser, int iProjectId)
		{
			return this.Load("projects.xml").Elements("project").FirstOrDefault(x => (string)x.Attribute("user") == sUser && (int)x.Attribute("id") == iProjectId);
		}

		private XElement Load(string sFile)
		{
			return XDocument.Load(Path.Combine(this.m_sDataFolder, sFile)).Root;
		}

		private static string Attr(XElement x, string sName)
		{
			return " " + sName + "='" + SecurityElement.Escape((string)x.Attribute(sName) ?? "") + "'";
		}
	}
}
