// Stand-in for ComponentOne's C1.Win.C1Preview.C1PrintPreviewControl, which is not served. Only the
// members 005_ZenvonoQG calls. It shows a document's pages (its PreviewPane draws them into bitmaps, so
// no printer is needed for a report) under a tool strip that holds the ToolBars items the designer code sets up: print, page
// navigation and zoom work; the other buttons are kept as set (hidden panes and export options too).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1Preview
{
	[Flags]
	public enum C1PreviewActionFlags
	{
		None = 0,
		FileChecked = 1,
		PageChecked = 2,
		NavigationChecked = 4,
		ToolStrip = 32
	}

	[Flags]
	public enum HideMarginsFlags
	{
		None = 0
	}

	[Flags]
	public enum ShowRulersFlags
	{
		None = 0
	}

	public enum ImageSetEnum
	{
		Classic,
		Office2007
	}

	public enum ZoomModeEnum
	{
		Custom,
		ActualSize,
		PageWidth,
		WholePage
	}

	/// <summary>An export choice the designer code lists (nothing reads it).</summary>
	public class ExporterOptions
	{
		public ExporterOptions(string exporterName, string formTypeName, bool showOptions, bool openDocument, bool contentOnly)
		{
		}
	}

	public class ExportOptionsHolder
	{
		public ExporterOptions[] Content { get; set; }
	}

	/// <summary>
	/// The page view: the document's pages drawn into bitmaps (a C1Report's pages straight from its layout,
	/// so no printer is needed) and shown one under the other, zoomed.
	/// </summary>
	public class C1PreviewPane : ScrollableControl, ISupportInitialize
	{
		private const int Gap = 10;
		private ZoomModeEnum m_ZoomMode = ZoomModeEnum.WholePage;
		private PrintDocument m_Document;
		private List<Bitmap> m_Pages;
		private string m_Error;
		private double m_Zoom = 1.0;

		public C1PreviewPane()
		{
			ExportOptions = new ExportOptionsHolder();
			AutoScroll = true;
			BackColor = SystemColors.AppWorkspace;
			DoubleBuffered = true;
		}

		public ExportOptionsHolder ExportOptions { get; private set; }
		public HideMarginsFlags HideMargins { get; set; }
		public bool IntegrateExternalTools { get; set; }
		public ShowRulersFlags ShowRulers { get; set; }

		public ZoomModeEnum ZoomMode
		{
			get { return m_ZoomMode; }
			set
			{
				m_ZoomMode = value;
				UpdateLayout();
			}
		}

		internal PrintDocument Document
		{
			get { return m_Document; }
			set
			{
				m_Document = value;
				InvalidatePreview();
			}
		}

		internal double Zoom
		{
			get { return m_Zoom; }
			set
			{
				m_Zoom = Math.Max(0.05, value);
				m_ZoomMode = ZoomModeEnum.Custom;
				UpdateLayout();
			}
		}

		/// <summary>The number of pages of the document shown.</summary>
		internal int PageCount
		{
			get
			{
				EnsurePages();
				return m_Pages.Count;
			}
		}

		internal event EventHandler PagesChanged;

		internal void InvalidatePreview()
		{
			if (m_Pages != null)
				foreach (Bitmap b in m_Pages)
					b.Dispose();
			m_Pages = null;
			m_Error = null;
			UpdateLayout();
		}

		private void EnsurePages()
		{
			if (m_Pages != null)
				return;
			m_Pages = new List<Bitmap>();
			if (m_Document == null)
				return;
			try
			{
				C1.C1Report.ReportPrintDocument rpd = m_Document as C1.C1Report.ReportPrintDocument;
				if (rpd != null)
					m_Pages.AddRange(rpd.RenderPages(96));
				else
					m_Pages.AddRange(RenderForeign(m_Document));
			}
			catch (Exception ex)
			{
				m_Error = ex.Message;
			}
			if (PagesChanged != null)
				PagesChanged(this, EventArgs.Empty);
		}

		/// <summary>A document that isn't a report: printed through a controller that draws into bitmaps.</summary>
		private static List<Bitmap> RenderForeign(PrintDocument doc)
		{
			BitmapPrintController ctl = new BitmapPrintController();
			PrintController old = doc.PrintController;
			doc.PrintController = ctl;
			try
			{
				doc.Print();
			}
			finally
			{
				doc.PrintController = old;
			}
			return ctl.Pages;
		}

		private class BitmapPrintController : PrintController
		{
			public readonly List<Bitmap> Pages = new List<Bitmap>();
			private Graphics m_G;

			public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
			{
				Bitmap b = new Bitmap(Math.Max(1, e.PageBounds.Width * 96 / 100), Math.Max(1, e.PageBounds.Height * 96 / 100));
				b.SetResolution(96, 96);
				Pages.Add(b);
				m_G = Graphics.FromImage(b);
				m_G.Clear(Color.White);
				return m_G;
			}

			public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
			{
				if (m_G != null)
					m_G.Dispose();
				m_G = null;
			}
		}

		private void UpdateLayout()
		{
			EnsurePages();
			if (m_Pages.Count > 0)
			{
				Size first = m_Pages[0].Size;
				int w = Math.Max(1, ClientSize.Width - 2 * Gap - SystemInformation.VerticalScrollBarWidth);
				int h = Math.Max(1, ClientSize.Height - 2 * Gap);
				switch (m_ZoomMode)
				{
					case ZoomModeEnum.ActualSize:
						m_Zoom = 1.0;
						break;
					case ZoomModeEnum.PageWidth:
						m_Zoom = (double)w / first.Width;
						break;
					case ZoomModeEnum.WholePage:
						m_Zoom = Math.Min((double)w / first.Width, (double)h / first.Height);
						break;
				}
				int total = Gap, widest = 0;
				foreach (Bitmap b in m_Pages)
				{
					total += (int)(b.Height * m_Zoom) + Gap;
					widest = Math.Max(widest, (int)(b.Width * m_Zoom));
				}
				AutoScrollMinSize = new Size(widest + 2 * Gap, total);
			}
			else
			{
				AutoScrollMinSize = Size.Empty;
			}
			Invalidate();
		}

		/// <summary>Scrolls to a page (zero-based).</summary>
		internal void ShowPage(int page)
		{
			EnsurePages();
			int y = Gap;
			for (int i = 0; i < page && i < m_Pages.Count; i++)
				y += (int)(m_Pages[i].Height * m_Zoom) + Gap;
			AutoScrollPosition = new Point(-AutoScrollPosition.X, y - Gap);
			Invalidate();
		}

		/// <summary>The page at the top of the view (zero-based).</summary>
		internal int CurrentPage
		{
			get
			{
				EnsurePages();
				int y = Gap, top = -AutoScrollPosition.Y;
				for (int i = 0; i < m_Pages.Count; i++)
				{
					y += (int)(m_Pages[i].Height * m_Zoom) + Gap;
					if (y > top + Gap)
						return i;
				}
				return Math.Max(0, m_Pages.Count - 1);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateLayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			EnsurePages();
			if (m_Error != null)
			{
				e.Graphics.DrawString(m_Error, Font, Brushes.Black, 10, 10);
				return;
			}
			int y = Gap + AutoScrollPosition.Y;
			foreach (Bitmap b in m_Pages)
			{
				int w = (int)(b.Width * m_Zoom), h = (int)(b.Height * m_Zoom);
				int x = Math.Max(Gap, (ClientSize.Width - w) / 2) + AutoScrollPosition.X;
				if (y + h >= 0 && y <= ClientSize.Height)
				{
					e.Graphics.DrawImage(b, new Rectangle(x, y, w, h));
					e.Graphics.DrawRectangle(Pens.Black, x, y, w, h);
				}
				y += h + Gap;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_Pages != null)
				foreach (Bitmap b in m_Pages)
					b.Dispose();
			base.Dispose(disposing);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	public class PreviewThumbnailView : Control
	{
		public bool UseImageAsThumbnail { get; set; }
	}

	#region Tool bars
	public class FileTB
	{
		public ToolStripButton Open = new ToolStripButton("Open");
		public ToolStripButton PageSetup = new ToolStripButton("Page Setup");
		public ToolStripButton Print = new ToolStripButton("Print");
		public ToolStripButton Reflow = new ToolStripButton("Reflow");
		public ToolStripButton Save = new ToolStripButton("Save");
	}

	public class NavTB
	{
		public ToolStripButton GoFirst = new ToolStripButton("|<");
		public ToolStripButton GoPrev = new ToolStripButton("<");
		public ToolStripButton GoNext = new ToolStripButton(">");
		public ToolStripButton GoLast = new ToolStripButton(">|");
		public ToolStripButton HistoryPrev = new ToolStripButton("Back");
		public ToolStripButton HistoryNext = new ToolStripButton("Forward");
		public ToolStripLabel LblPage = new ToolStripLabel("Page");
		public ToolStripLabel LblOfPages = new ToolStripLabel("of 0");
		public ToolTip ToolTipPageNo;
	}

	public class PageTB
	{
		public ToolStripButton Single = new ToolStripButton("Single");
		public ToolStripButton Continuous = new ToolStripButton("Continuous");
		public ToolStripButton Facing = new ToolStripButton("Facing");
		public ToolStripButton FacingContinuous = new ToolStripButton("Facing Continuous");
	}

	public class TextTB
	{
		public ToolStripButton Hand = new ToolStripButton("Hand");
		public ToolStripButton SelectText = new ToolStripButton("Select");
		public ToolStripButton Find = new ToolStripButton("Find");
	}

	public class ZoomTB
	{
		public ToolStripButton ZoomIn = new ToolStripButton("+");
		public ToolStripButton ZoomOut = new ToolStripButton("-");
		public ToolStripComboBox DropZoomFactor = new ToolStripComboBox();
		public ToolStripSplitButton ZoomTool = new ToolStripSplitButton("Zoom");
		public ToolStripMenuItem ZoomInTool = new ToolStripMenuItem("Zoom In");
		public ToolStripMenuItem ZoomOutTool = new ToolStripMenuItem("Zoom Out");
		public ToolTip ToolTipZoomFactor;
		public ToolTip ToolTipToolZoomIn;
		public ToolTip ToolTipToolZoomOut;
	}

	public class PreviewToolBars
	{
		private readonly FileTB m_File = new FileTB();
		private readonly NavTB m_Navigation = new NavTB();
		private readonly PageTB m_Page = new PageTB();
		private readonly TextTB m_Text = new TextTB();
		private readonly ZoomTB m_Zoom = new ZoomTB();

		public FileTB File { get { return m_File; } }
		public NavTB Navigation { get { return m_Navigation; } }
		public PageTB Page { get { return m_Page; } }
		public TextTB Text { get { return m_Text; } }
		public ZoomTB Zoom { get { return m_Zoom; } }
	}
	#endregion

	/// <summary>A print preview: a tool strip over the page view.</summary>
	public class C1PrintPreviewControl : UserControl, ISupportInitialize
	{
		private readonly C1PreviewPane m_Pane = new C1PreviewPane();
		private readonly ToolStrip m_Strip = new ToolStrip();
		private readonly PreviewToolBars m_ToolBars = new PreviewToolBars();
		private object m_Document;

		public C1PrintPreviewControl()
		{
			PreviewOutlineView = new Control();
			PreviewTextSearchPanel = new Control();
			PreviewThumbnailView = new PreviewThumbnailView();

			m_Pane.Dock = DockStyle.Fill;
			m_Strip.Dock = DockStyle.Top;
			m_Strip.GripStyle = ToolStripGripStyle.Hidden;
			ToolStripItem[] items =
			{
				m_ToolBars.File.Print,
				new ToolStripSeparator(),
				m_ToolBars.Navigation.GoFirst, m_ToolBars.Navigation.GoPrev,
				m_ToolBars.Navigation.LblPage, m_ToolBars.Navigation.LblOfPages,
				m_ToolBars.Navigation.GoNext, m_ToolBars.Navigation.GoLast,
				new ToolStripSeparator(),
				m_ToolBars.Zoom.ZoomOut, m_ToolBars.Zoom.ZoomIn
			};
			m_Strip.Items.AddRange(items);
			m_ToolBars.File.Print.Click += delegate { Print(); };
			m_ToolBars.Navigation.GoFirst.Click += delegate { GoToPage(0); };
			m_ToolBars.Navigation.GoPrev.Click += delegate { GoToPage(m_Pane.CurrentPage - 1); };
			m_ToolBars.Navigation.GoNext.Click += delegate { GoToPage(m_Pane.CurrentPage + 1); };
			m_ToolBars.Navigation.GoLast.Click += delegate { GoToPage(m_Pane.PageCount - 1); };
			m_ToolBars.Zoom.ZoomIn.Click += delegate { m_Pane.Zoom = m_Pane.Zoom * 1.25; };
			m_ToolBars.Zoom.ZoomOut.Click += delegate { m_Pane.Zoom = Math.Max(0.1, m_Pane.Zoom / 1.25); };
			m_ToolBars.Zoom.ZoomInTool.Click += delegate { m_Pane.Zoom = m_Pane.Zoom * 1.25; };
			m_ToolBars.Zoom.ZoomOutTool.Click += delegate { m_Pane.Zoom = Math.Max(0.1, m_Pane.Zoom / 1.25); };

			Controls.Add(m_Pane);
			Controls.Add(m_Strip);
		}

		public PreviewToolBars ToolBars { get { return m_ToolBars; } }
		public C1PreviewPane PreviewPane { get { return m_Pane; } }
		public Control PreviewOutlineView { get; private set; }
		public Control PreviewTextSearchPanel { get; private set; }
		public PreviewThumbnailView PreviewThumbnailView { get; private set; }
		public C1PreviewActionFlags AvailablePreviewActions { get; set; }
		public ImageSetEnum ImageSet { get; set; }
		public bool NavigationPanelVisible { get; set; }

		/// <summary>The document shown: a PrintDocument or a C1Report; anything else (such as "") clears the view.</summary>
		public object Document
		{
			get { return m_Document; }
			set
			{
				m_Document = value;
				PrintDocument doc = value as PrintDocument;
				C1.C1Report.C1Report rpt = value as C1.C1Report.C1Report;
				if (rpt != null)
					doc = rpt.Document;
				m_Pane.Document = doc;
				UpdatePageLabel();
			}
		}

		private void UpdatePageLabel()
		{
			m_ToolBars.Navigation.LblPage.Text = "Page " + (m_Pane.CurrentPage + 1);
			m_ToolBars.Navigation.LblOfPages.Text = "of " + m_Pane.PageCount;
		}

		private void GoToPage(int page)
		{
			if (page >= m_Pane.PageCount)
				page = m_Pane.PageCount - 1;
			if (page < 0)
				page = 0;
			m_Pane.ShowPage(page);
			UpdatePageLabel();
		}

		private void Print()
		{
			if (m_Pane.Document != null)
				m_Pane.Document.Print();
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}
}
