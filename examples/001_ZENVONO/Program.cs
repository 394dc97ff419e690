// Example: writes an error-log entry, then shows a form with the path field, the font list combo
// and the toggle button, and opens the list viewer and the about box beside it. Close the main
// window to end.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZENVONO.FORMFX;
using ZENVONO.FORMFX.BUTTONS;
using ZENVONO.FORMFX.CONTROLLIB.PathField;
using ZENVONO.FORMFX.FORMS;

static class Program
{
	[STAThread]
	static void Main()
	{
		// If missing.txt is absent the read throws, and the exception is handed to AddErrorItem.
		// The log path is then printed to the console.
		try
		{
			File.ReadAllText(Path.Combine(Application.StartupPath, "missing.txt"));
		}
		catch (Exception ex)
		{
			clsErrorHandler.AddErrorItem(ex);
		}
		Console.WriteLine("Error log: " + clsErrorHandler.Error_Log_Path);

		Form frmMain = new Form();
		frmMain.Text = "ZENVONO controls";
		frmMain.ClientSize = new Size(480, 150);
		frmMain.StartPosition = FormStartPosition.Manual;
		frmMain.Location = new Point(10, 10);

		Label lblStatus = new Label();
		lblStatus.SetBounds(10, 115, 460, 20);

		PathFieldBrowser pfbPath = new PathFieldBrowser();
		pfbPath.SetBounds(10, 10, 460, 30);
		// The three controls' handlers all write to lblStatus, so the label shows whichever event
		// fired last.
		pfbPath.PathUpdated += delegate { lblStatus.Text = "Path: " + pfbPath.PathText; };

		ComboBoxFontList cboFonts = new ComboBoxFontList();
		cboFonts.SetBounds(10, 50, 200, 27);
		cboFonts.FontSelectedEvent += delegate(object o, ComboBoxFontList.FontSelectedEventArgs e) { lblStatus.Text = "Font: " + e.FontNameString; };

		ToggleButton btnToggle = new ToggleButton();
		btnToggle.SetBounds(230, 50, 140, 27);
		// The caption changes only when the checked state changes, so before the first click the
		// button keeps whatever text it started with.
		btnToggle.CheckedChanged += delegate { btnToggle.Text = btnToggle.Checked ? "ToggleButton(OFF)" : "ToggleButton(ON)"; };

		frmMain.Controls.AddRange(new Control[] { pfbPath, cboFonts, btnToggle, lblStatus });

		// The list viewer and the about box open once the main form has been shown. frmMain owns
		// both, so they close when it closes.
		frmMain.Shown += delegate
		{
			ArrayList lstLines = new ArrayList();
			lstLines.Add("Error log: " + Path.GetFileName(clsErrorHandler.Error_Log_Path));
			lstLines.Add("Double-click a line to see it whole; Ctrl+C copies the selection.");
			frmDisplayList frmList = new frmDisplayList(lstLines, false);
			frmList.Text = "List viewer";
			frmList.StartPosition = FormStartPosition.Manual;
			frmList.Location = new Point(10, 200);
			frmList.Show(frmMain);

			// Hashtable.Add throws on a duplicate key, so each key may appear only once here.
			Hashtable hshAbout = new Hashtable();
			hshAbout.Add("FormCaption", "About ZENVONO");
			hshAbout.Add("WebAddress", "http://localhost/");
			hshAbout.Add("EmailAddress", "support@localhost");
			HelpAboutForm frmAbout = new HelpAboutForm(hshAbout);
			frmAbout.StartPosition = FormStartPosition.Manual;
			frmAbout.Location = new Point(520, 10);
			frmAbout.Show(frmMain);
		};

		// Run returns when frmMain closes, and the program ends with it.
		Application.Run(frmMain);
	}
}
