using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GBSServer;
using Microsoft.Win32;
using Xunit;

namespace BackEnd.Tests.GBS
{
	/// <summary>
	/// GBSClient's jobs through its own handlers, against the stand-in analysis server on a free
	/// port. A script named iexplore on PATH, in the test's own folder, stands for the browser and records
	/// the URLs it gets.
	/// </summary>
	public class GBSClientTests : IDisposable
	{
		private static readonly string sPath = Environment.GetEnvironmentVariable("PATH");
		private readonly string sData = Path.Combine(Path.GetTempPath(), "gbs-" + Guid.NewGuid().ToString("N"));
		private readonly AnalysisServer oServer;
		private readonly AppDomain oDomain;
		private readonly GBSClientDriver d;
		private readonly string sBin;

		public GBSClientTests()
		{
			// Windows always has this value; GBSClient reads its font size from it.
			if (Registry.GetValue("HKEY_CURRENT_USER\\Control Panel\\Desktop\\WindowMetrics", "IconFont", null) == null) Machine.SetRegistryValue("Control Panel\\Desktop\\WindowMetrics", "IconFont", new byte[] { 245, 255, 255, 255 });
			// A user who has turned the startup tips off and uses no proxy, with no proxy address (the proxy
			// dialog's test writes one): the window then opens without a dialog.
			string sKey = "SOFTWARE\\Autodesk\\Green Building Studio";
			Machine.SetRegistryValue(sKey, "show_tips", "false"); Machine.SetRegistryValue(sKey, "use_proxy", "false");
			Machine.SetRegistryValue(sKey, "proxyurl", ""); Machine.SetRegistryValue(sKey, "proxyport", "");
			Directory.CreateDirectory(sData);
			File.WriteAllText(Path.Combine(sData, "iexplore"), "#!/bin/sh\necho \"$@\" >> \"" + sData + "/urls.txt\"\n");
			File.Copy(Path.Combine(sData, "iexplore"), Path.Combine(sData, "xdg-open"));
			Process.Start("chmod", "+x " + Path.Combine(sData, "iexplore") + " " + Path.Combine(sData, "xdg-open")).WaitForExit();
			Environment.SetEnvironmentVariable("PATH", sData + ":" + sPath);

			File.WriteAllText(Path.Combine(sData, "users.xml"), "<gbs><consumer key='gbsclient-desktop' secret='6e1b0d3a-desktop-secret'/><user name='ann' password='pw1'/></gbs>");
			File.WriteAllText(Path.Combine(sData, "projects.xml"), "<projects><project id='7' date='2009-05-01' rights='(Owner)' title='Tower' user='ann'/><project id='8' date='2009-06-12' rights='(Read Only)' title='Library' user='ann'/></projects>");
			File.WriteAllText(Path.Combine(sData, "runs.xml"), "<runs><Run id='1' date='2009-05-02' title='Base' projectId='7' status='Analysis Completed' file=''/><Run id='2' date='2009-05-20' title='Glazing' projectId='7' status='Analysis Pending' file=''/></runs>");
			TcpListener oFree = new TcpListener(IPAddress.Loopback, 0);
			oFree.Start();
			int iPort = ((IPEndPoint)oFree.LocalEndpoint).Port;
			oFree.Stop();
			oServer = new AnalysisServer(iPort, sData);
			oServer.Start();

			// GBSClient.exe's own Main runs in a domain of its own, from a copy whose config points at the
			// stand-in's port (Mono reads the settings from <entry assembly>.config).
			sBin = Path.GetDirectoryName(new Uri(typeof(GBSClientDriver).Assembly.CodeBase).LocalPath);
			string sExe = Path.Combine(sData, "GBSClient.exe");
			File.Copy(Path.Combine(sBin, "GBSClient.exe"), sExe);
			File.WriteAllText(sExe + ".config", File.ReadAllText(Path.Combine(sBin, "GBSClient.exe.config")).Replace("127.0.0.1:8741", "127.0.0.1:" + iPort));
			oDomain = AppDomain.CreateDomain("GBSClient", null, new AppDomainSetup { ApplicationBase = sBin, ConfigurationFile = sExe + ".config" });
			d = (GBSClientDriver)oDomain.CreateInstanceAndUnwrap(typeof(GBSClientDriver).Assembly.FullName, typeof(GBSClientDriver).FullName);
			d.Open(sExe);
		}

		public void Dispose()
		{
			d.Close();
			// The domain is not unloaded: libgdiplus keeps callbacks into it, and later forms of this process would reach them.
			oServer.Dispose();
			Environment.SetEnvironmentVariable("PATH", sPath);
			Directory.Delete(sData, true);
			Machine.RestoreRegistry();
		}

		private string SignIn(string sPassword)
		{
			d.Set("txtUsername.Text", "ann");
			d.Set("txtPassword.Text", sPassword);
			return d.Invoke("btnLogin_Click");
		}

		private string LastBrowserUrl()
		{
			string sFile = Path.Combine(sData, "urls.txt");
			for (int i = 0; i < 50 && !File.Exists(sFile); i++) Thread.Sleep(100);
			return File.ReadAllLines(sFile).Last();
		}

		[Fact]
		public void SignIn_ListsTheUsersProjectsAndTheFirstProjectsRuns()
		{
			Assert.Null(SignIn("pw1"));
			Assert.Equal(32, d.Get("AccessToken").Length);
			Assert.Equal(new[] { "Tower", "Library" }, d.Items("cboProject"));
			Assert.Equal(new[] { "Base", "Glazing" }, d.Items("lstRuns"));
			Assert.Equal("True", d.Get("btnResults.Enabled"));
		}

		[Fact]
		public void SignIn_WithAWrongPassword_ShowsTheServiceMessageAndStaysSignedOut()
		{
			Assert.Equal(" The user ID or password is incorrect.", SignIn("pw2"));
			Assert.Equal("", d.Get("AccessToken"));
			Assert.Equal("False", d.Get("cboProject.Enabled"));
		}

		[Fact]
		public void Projects_RefreshListsNewProjects_AndAReadOnlyProjectTakesNoNewRun()
		{
			SignIn("pw1");
			File.WriteAllText(Path.Combine(sData, "projects.xml"), File.ReadAllText(Path.Combine(sData, "projects.xml")).Replace("</projects>", "<project id='9' date='2010-01-05' rights='(Owner)' title='School' user='ann'/></projects>"));
			Assert.Null(d.Invoke("btnDefaultProject_Click"));
			Assert.Equal(new[] { "Tower", "Library", "School" }, d.Items("cboProject"));
			d.Set("cboProject.SelectedIndex", "1");
			Assert.Equal("8", d.Get("ProjectID"));
			Assert.Equal("Project added: Jun 12, 2009 | Rights: (Read Only)", d.Get("lblProjInfo.Text"));
			Assert.Equal("False", d.Get("btnResults.Enabled"));
			Assert.Equal("False", d.Get("lstRuns.Enabled"));
		}

		[Fact]
		public void Runs_RefreshListsNewRuns_AndOnlyACompletedRunCanBeViewed()
		{
			SignIn("pw1");
			File.WriteAllText(Path.Combine(sData, "runs.xml"), File.ReadAllText(Path.Combine(sData, "runs.xml")).Replace("</runs>", "<Run id='5' date='2009-07-01' title='Shading' projectId='7' status='Analysis Completed' file=''/></runs>"));
			Assert.Null(d.Invoke("btnRunList_Click"));
			Assert.Equal(new[] { "Base", "Glazing", "Shading" }, d.Items("lstRuns"));
			d.Set("lstRuns.SelectedIndex", "1");
			Assert.Equal("2", d.Get("RunID"));
			Assert.Equal("False", d.Get("btnViewRun.Enabled"));
			d.Set("lstRuns.SelectedIndex", "2");
			Assert.Equal("5", d.Get("RunID"));
			Assert.Equal("True", d.Get("btnViewRun.Enabled"));
		}

		[Fact]
		public void NewRun_UploadsTheChosenGbXml_OpensItsResultsAndListsIt()
		{
			string sModel = Path.Combine(sData, "tower.xml");
			File.WriteAllText(sModel, "<gbXML xmlns='http://www.gbxml.org/schema'><Campus id='c'/></gbXML>");
			SignIn("pw1");
			d.Set("dlgFile.FileName", sModel);
			d.Set("txtRunTitle.Text", "Tower v2");
			Assert.Null(d.Invoke("btnResults_Click"));
			Assert.Equal(oServer.ServiceAddress + "/Results?runId=3", LastBrowserUrl());
			Assert.Equal(File.ReadAllText(sModel), File.ReadAllText(Path.Combine(sData, "runs", "3", "tower.xml")));
			Assert.Equal(new[] { "Base", "Glazing", "Tower v2" }, d.Items("lstRuns"));
		}

		/// <summary>
		/// GBSClient reads its own process's command line and finds its stylesheet beside the program,
		/// so a small program in the data folder, started with the model's path, opens the window and
		/// runs sMain; returns what it writes. A message box would block it: it is then stopped.
		/// </summary>
		private string Launch(string sModel, string sMain)
		{
			string sLauncher = Path.Combine(sData, "launch.exe");
			CompilerResults oBuilt = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(
				new CompilerParameters(new[] { Path.Combine(sBin, "GBSClient.exe"), "System.dll", "System.Windows.Forms.dll" }, sLauncher) { GenerateExecutable = true },
				"using System.Windows.Forms; class L { static object P(object o, string s) { return o.GetType().GetProperty(s, (System.Reflection.BindingFlags)36).GetValue(o); }" +
				" static void Main() { var f = new GBSClient.GBSClient(); f.Show(); Application.DoEvents(); " + sMain + " } }");
			Assert.Empty(oBuilt.Errors);
			ProcessStartInfo oStart = new ProcessStartInfo("mono", sLauncher + " " + sModel) { UseShellExecute = false, RedirectStandardOutput = true };
			oStart.EnvironmentVariables["MONO_PATH"] = sBin;
			Process oLauncher = Process.Start(oStart);
			if (!oLauncher.WaitForExit(60000)) oLauncher.Kill();
			return oLauncher.StandardOutput.ReadToEnd();
		}

		[Fact]
		public void CommandLine_AGbXmlPathGivenAtStartIsTheFileForTheNewRun()
		{
			string sModel = Path.Combine(sData, "tower.xml");
			File.WriteAllText(sModel, "<gbXML/>");
			string sOut = Launch(sModel, "System.Console.Write(((FileDialog)P(f, \"dlgFile\")).FileName" +
				" + \"|\" + ((Control)P(f, \"txtRunTitle\")).Text + \"|\" + ((Control)P(f, \"btnVRML\")).Enabled);");
			// The title is the path after its last backslash: on Linux, where there is none, the whole path.
			Assert.Equal(sModel + "|" + sModel + "|True", sOut);
		}

		[Fact]
		public void ViewVrml_WritesTheModelsSurfacesBesideIt_AndOpensTheFile()
		{
			string sModel = Path.Combine(sData, "tower.xml");
			File.WriteAllText(sModel, "<gbXML xmlns='http://www.gbxml.org/schema'><Surface id='r1' surfaceType='Roof'><PlanarGeometry><PolyLoop>" +
				"<CartesianPoint><Coordinate>0</Coordinate><Coordinate>0</Coordinate><Coordinate>3</Coordinate></CartesianPoint>" +
				"<CartesianPoint><Coordinate>4</Coordinate><Coordinate>0</Coordinate><Coordinate>3</Coordinate></CartesianPoint></PolyLoop></PlanarGeometry></Surface></gbXML>");
			File.Copy(Path.Combine(sBin, "xml2vrml.xsl"), Path.Combine(sData, "xml2vrml.xsl"));
			Launch(sModel, "f.GetType().GetMethod(\"btnVRML_Click\", (System.Reflection.BindingFlags)36).Invoke(f, new object[] { f, System.EventArgs.Empty });");
			string sVrml = File.ReadAllText(Path.Combine(sData, "tower.vrml"));
			Assert.StartsWith("#VRML V2.0 utf8", sVrml);
			Assert.Contains("# r1 (Roof)", sVrml);
			Assert.Contains("diffuseColor 0.7 0.3 0.3 transparency 0.4", sVrml);
			Assert.Contains("4 0 3,", sVrml);
			Assert.Equal(Path.Combine(sData, "tower.vrml"), LastBrowserUrl());
		}

		[Fact]
		public void ViewResults_OpensTheChosenRunsResultsUrl()
		{
			SignIn("pw1");
			Assert.Null(d.Invoke("btnViewRun_Click"));
			Assert.Equal(oServer.ServiceAddress + "/Results?runId=1", LastBrowserUrl());
		}

		[Fact]
		public void ProxyDialog_StoresTheProxy_AndTheClientReadsItBack()
		{
			Assert.Null(d.Invoke("btnProxy_Click", "chkUseProxy.Checked=True", "txtProxyUrl.Text=proxy.test", "txtProxyPort.Text=3128"));
			Assert.Equal("proxy.test:3128:True", d.Get("sProxyAddress") + ":" + d.Get("sProxyPort") + ":" + d.Get("bUseProxy"));
			// Switching it off again also leaves the registry as a user without a proxy has it.
			Assert.Null(d.Invoke("btnProxy_Click", "chkUseProxy.Checked=False", "txtProxyUrl.Text=", "txtProxyPort.Text="));
			Assert.Equal("::False", d.Get("sProxyAddress") + ":" + d.Get("sProxyPort") + ":" + d.Get("bUseProxy"));
		}
	}
}
