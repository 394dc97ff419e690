/*
 * Drives controls of the form library without a user, by setting their inner controls or invoking
 * their handlers, then checks the visible result: list items, links passed to the desktop opener,
 * a font-selection event, typed path text and pixels drawn into a bitmap. Inner controls are
 * reached by their Name, so the tests depend on those names.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZENVONO.FORMFX;
using ZENVONO.FORMFX.CONTROLLIB.PathField;
using ZENVONO.FORMFX.FORMS;
using ZENVONO.GRAPHIXLIB;

namespace BackEnd.Tests.ZenvonoLib
{
	[Collection("ZENVONO")]
	public class FormsTests
	{
		[Fact]
		public void ListViewer_ShowsTheRows_AppendKeepsEarlierRows()
		{
			using (frmDisplayList frm = new frmDisplayList(new ArrayList(new string[] { "one", "two" }), false))
			{
				ListBox lst = (ListBox)frm.Controls["DataList"];
				Assert.Equal(2, lst.Items.Count);
				// With AppendToList set, assigning ListDataArray adds to the items; with it
				// cleared, assigning replaces them, so "four" ends up first.
				frm.AppendToList = true;
				frm.ListDataArray = new ArrayList(new string[] { "three" });
				Assert.Equal(3, lst.Items.Count);
				frm.AppendToList = false;
				frm.ListDataArray = new ArrayList(new string[] { "four" });
				Assert.Equal("four", lst.Items[0]);
			}
		}

		[Fact]
		public void AboutBox_HandsItsWebAndEmailLinksToTheDesktop()
		{
			string strDir = Path.Combine(Path.GetTempPath(), "about-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(strDir);
			// A shell script named xdg-open that appends its arguments to opened.txt; because its
			// folder is put first on PATH, it receives whatever the about box opens.
			File.WriteAllText(Path.Combine(strDir, "xdg-open"), "#!/bin/sh\necho \"$@\" >> \"" + strDir + "/opened.txt\"\n");
			Process.Start("chmod", "+x " + Path.Combine(strDir, "xdg-open")).WaitForExit();
			string strPath = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("PATH", strDir + ":" + strPath);
			Hashtable hsh = new Hashtable();
			hsh.Add("WebAddress", "http://localhost/");
			hsh.Add("EmailAddress", "help@localhost");
			try
			{
				using (HelpAboutForm frm = new HelpAboutForm(hsh))
				{
					// Both link handlers are private, so they are found by reflection and called
					// with a null sender and null arguments.
					foreach (string strHandler in new[] { "lnkWebsite_LinkClicked", "lnkEmail_LinkClicked" })
						typeof(HelpAboutForm).GetMethod(strHandler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(frm, new object[] { null, null });
				}
				string strFile = Path.Combine(strDir, "opened.txt");
				// The launched processes finish on their own schedule, so the test polls up to 50
				// times at 100 ms, about five seconds, until both lines are present; sorting
				// removes any dependence on their order.
				for (int i = 0; i < 50 && (!File.Exists(strFile) || File.ReadAllLines(strFile).Length < 2); i++) Thread.Sleep(100);
				string[] strOpened = File.ReadAllLines(strFile);
				Array.Sort(strOpened, StringComparer.Ordinal);
				Assert.Equal(new[] { "http://localhost/", "mailto:help@localhost" }, strOpened);
			}
			finally { Environment.SetEnvironmentVariable("PATH", strPath); Directory.Delete(strDir, true); }
		}

		[Fact]
		public void FontList_RaisesFontSelectedWithTheName()
		{
			using (ComboBoxFontList cbo = new ComboBoxFontList())
			{
				string strPicked = null;
				cbo.FontSelectedEvent += delegate(object o, ComboBoxFontList.FontSelectedEventArgs e) { strPicked = e.FontListIndex + ":" + e.FontNameString; };
				ComboBox cboInner = (ComboBox)cbo.Controls["FontListComboBox"];
				// The inner combo holds 14 font names with Arial at index 1; setting SelectedIndex
				// raises FontSelectedEvent with the index and the name.
				Assert.Equal(14, cboInner.Items.Count);
				cboInner.SelectedIndex = 1;
				Assert.Equal("1:Arial", strPicked);
			}
		}

		[Fact]
		public void PathField_PathTextIsWhatWasTyped()
		{
			using (PathFieldBrowser pfb = new PathFieldBrowser())
			{
				// The search runs through nested controls (true), so txtPath is found even when it
				// sits inside a child container.
				pfb.Controls.Find("txtPath", true)[0].Text = "/tmp/typed";
				Assert.Equal("/tmp/typed", pfb.PathText);
			}
		}

		[Fact]
		public void TextDrawer_PaintsOnlyWhenAsked()
		{
			using (Bitmap bmp = new Bitmap(400, 300))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				g.SetClip(new Rectangle(0, 0, 400, 300));
				TextDrawer.DrawImportedImageStatus(new PaintEventArgs(g, new Rectangle(0, 0, 400, 300)), "Imported", false);
				// With the flag false nothing is drawn, so a pixel near the top left stays white.
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(8, 12).ToArgb());
				TextDrawer.DrawImportedImageStatus(new PaintEventArgs(g, new Rectangle(0, 0, 400, 300)), "Imported", true);
				bool blnPainted = false;
				// With the flag true, at least one pixel in the top-left 200 by 40 area must
				// differ from white.
				for (int x = 0; x < 200 && !blnPainted; x++)
					for (int y = 0; y < 40 && !blnPainted; y++)
						blnPainted = bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
				Assert.True(blnPainted);
			}
		}
	}
}
