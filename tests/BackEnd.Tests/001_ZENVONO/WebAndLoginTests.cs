/*
 * Tests web posting and login handling with nothing outside this machine: a loopback HttpListener
 * answers the form post, and the login tests send every request through a proxy where nothing
 * listens. The login dialog test answers modal dialogs from a WinForms timer that runs while Login
 * blocks.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZENVONO.FORMFX.FORMS;
using ZENVONO.WEBLIB;

namespace BackEnd.Tests.ZenvonoLib
{
	[Collection("ZENVONO")]
	public class WebAndLoginTests
	{
		/// <summary>
		/// Port 0 lets the system pick a free loopback port, and stopping the listener releases it
		/// for the caller to bind.
		/// </summary>
		static int FreePort()
		{
			TcpListener tl = new TcpListener(IPAddress.Loopback, 0);
			tl.Start();
			int intPort = ((IPEndPoint)tl.LocalEndpoint).Port;
			tl.Stop();
			return intPort;
		}

		[Fact]
		public void PostFormDataToWebPage_PostsTheFieldsAndReturnsTheReply()
		{
			string strURL = "http://127.0.0.1:" + FreePort() + "/post/";
			HttpListener hl = new HttpListener();
			hl.Prefixes.Add(strURL);
			hl.Start();
			// The one-shot server answers a single request with its method and body, so
			// "POST:cmd=LI" shows both the verb and the form encoding of the Hashtable.
			Thread thServer = new Thread(delegate ()
			{
				HttpListenerContext ctx = hl.GetContext();
				string strBody = new StreamReader(ctx.Request.InputStream).ReadToEnd();
				byte[] bytReply = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + ":" + strBody);
				ctx.Response.OutputStream.Write(bytReply, 0, bytReply.Length);
				ctx.Response.Close();
			});
			thServer.Start();
			try
			{
				Hashtable hshValues = new Hashtable();
				hshValues.Add("cmd", "LI");
				Assert.Equal("POST:cmd=LI", new clsWebPostJobs().PostFormDataToWebPage(strURL, hshValues));
			}
			finally
			{
				// The join is capped at 5 s so a request that never arrives cannot hang the test
				// run.
				thServer.Join(5000);
				hl.Close();
			}
		}

		// The licence server is never reached here: requests go to a closed port on this machine.
		static void WithClosedProxy(Action act)
		{
			IWebProxy objSaved = WebRequest.DefaultWebProxy;
			// The port was free a moment ago, so connections to this proxy are refused and every
			// request through the default proxy fails at once.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + FreePort() + "/");
			try { act(); }
			finally { WebRequest.DefaultWebProxy = objSaved; }
		}

		[Fact]
		public void AutomaticLogin_WithoutTheLicenceServer_IsRefused()
		{
			WithClosedProxy(delegate
			{
				clsLogin objLogin = new clsLogin();
				objLogin.AutomaticallyLogin = true;
				try
				{
					objLogin.Login();
					Assert.False(objLogin.IsUserLoggedIn);
					objLogin.CheckLogin();
					Assert.False(objLogin.IsUserLoggedIn);
				}
				finally
				{
					// Set back in finally so the flag is off again even when an assertion fails.
					objLogin.AutomaticallyLogin = false;
				}
			});
		}

		[Fact]
		public void LoginDialog_OkIsRefusedAndAsksAgain_CancelEndsIt()
		{
			WithClosedProxy(delegate
			{
				clsLogin objLogin = new clsLogin();
				objLogin.AutomaticallyLogin = false;
				int intDialogs = 0;
				// A WinForms timer ticks on the UI thread while Login's modal dialog runs its
				// message loop. Tagging each frmLoginMain it finds makes every dialog count once.
				System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
				tmr.Interval = 100;
				tmr.Tick += delegate
				{
					foreach (Form frm in Application.OpenForms)
					{
						if (frm is frmLoginMain && frm.Tag == null)
						{
							frm.Tag = ++intDialogs;
							// the first dialog is answered with OK, the one it brings back is cancelled
							IButtonControl btn = intDialogs == 1 ? frm.AcceptButton : frm.CancelButton;
							// BeginInvoke runs the click after the tick handler has returned, not
							// inside it.
							frm.BeginInvoke((MethodInvoker)delegate { btn.PerformClick(); });
							return;
						}
					}
				};
				tmr.Start();
				objLogin.Login();
				tmr.Dispose();
				// Two dialogs show that an OK refused without the licence server brings the dialog
				// back, and that Cancel then ends the login without logging in.
				Assert.Equal(2, intDialogs);
				Assert.False(objLogin.IsUserLoggedIn);
			});
		}
	}
}
