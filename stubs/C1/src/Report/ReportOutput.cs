// Part of the stand-in for ComponentOne's C1.C1Report: the two outputs of the layout engine. A
// PrintDocument that draws the pages with System.Drawing (for preview and printing), and PDF files
// written with PDFsharp 6.2.4 (fonts are taken from the machine's TrueType fonts).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace C1.C1Report
{
	/// <summary>Prints the report's pages; the pages are laid out when printing (or a preview) starts.</summary>
	internal class ReportPrintDocument : PrintDocument
	{
		private readonly C1Report m_Report;
		private List<ReportPage> m_Pages;
		private int m_PageIndex;
		private readonly Dictionary<string, Image> m_Images = new Dictionary<string, Image>();

		public ReportPrintDocument(C1Report report)
		{
			m_Report = report;
		}

		internal void ApplyLayout()
		{
			DocumentName = string.IsNullOrEmpty(m_Report.ReportName) ? "Report" : m_Report.ReportName;
			try
			{
				DefaultPageSettings.Landscape = m_Report.Layout.Orientation == OrientationEnum.Landscape;
				DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			}
			catch (Exception)
			{
				// no printer on this machine: the preview draws the pages without one
			}
		}

		/// <summary>The pages drawn into white bitmaps at a resolution (dots per inch), for the preview pane.</summary>
		internal List<Bitmap> RenderPages(int dpi)
		{
			List<ReportPage> pages = new ReportEngine(m_Report).LayoutPages();
			List<Bitmap> list = new List<Bitmap>();
			Dictionary<string, Image> images = new Dictionary<string, Image>();
			int w = (int)(m_Report.Layout.PageWidth / 1440 * dpi), h = (int)(m_Report.Layout.PageHeight / 1440 * dpi);
			foreach (ReportPage page in pages)
			{
				Bitmap b = new Bitmap(w, h);
				b.SetResolution(dpi, dpi);
				using (Graphics g = Graphics.FromImage(b))
				{
					g.Clear(Color.White);
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
					ReportEngine.DrawPage(page, new GdiCanvas(g), images);
				}
				list.Add(b);
			}
			return list;
		}

		protected override void OnBeginPrint(PrintEventArgs e)
		{
			base.OnBeginPrint(e);
			m_Pages = new ReportEngine(m_Report).LayoutPages();
			m_PageIndex = 0;
			m_Images.Clear();
		}

		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
			if (m_Pages == null)
				m_Pages = new ReportEngine(m_Report).LayoutPages();
			if (m_PageIndex < m_Pages.Count)
			{
				GraphicsState state = e.Graphics.Save();
				ReportEngine.DrawPage(m_Pages[m_PageIndex], new GdiCanvas(e.Graphics), m_Images);
				e.Graphics.Restore(state);
			}
			m_PageIndex++;
			e.HasMorePages = m_PageIndex < m_Pages.Count;
		}

		protected override void OnEndPrint(PrintEventArgs e)
		{
			base.OnEndPrint(e);
			m_Pages = null;
		}
	}

	/// <summary>Draws on a Graphics in device pixels (points are scaled by the device's resolution).</summary>
	internal class GdiCanvas : IReportCanvas
	{
		private readonly Graphics m_G;
		private readonly float m_K;
		private readonly Stack<GraphicsState> m_Clips = new Stack<GraphicsState>();

		public GdiCanvas(Graphics g)
		{
			m_G = g;
			m_G.PageUnit = GraphicsUnit.Pixel;
			m_K = g.DpiX / 72f;
		}

		private RectangleF Px(RectangleF r)
		{
			return new RectangleF(r.X * m_K, r.Y * m_K, r.Width * m_K, r.Height * m_K);
		}

		public void FillRect(RectangleF r, Color color)
		{
			using (SolidBrush b = new SolidBrush(color))
				m_G.FillRectangle(b, Px(r));
		}

		public void DrawRect(RectangleF r, Color color, float width)
		{
			RectangleF p = Px(r);
			using (Pen pen = new Pen(color, Math.Max(1f, width * m_K)))
				m_G.DrawRectangle(pen, p.X, p.Y, p.Width, p.Height);
		}

		public void DrawLine(PointF a, PointF b, Color color, float width)
		{
			using (Pen pen = new Pen(color, Math.Max(1f, width * m_K)))
				m_G.DrawLine(pen, a.X * m_K, a.Y * m_K, b.X * m_K, b.Y * m_K);
		}

		public void DrawTextLine(string text, FieldFont font, Color color, float x, float y)
		{
			using (Font f = ReportEngine.MakeFont(font))
			using (SolidBrush b = new SolidBrush(color))
				m_G.DrawString(text, f, b, x * m_K, y * m_K, StringFormat.GenericTypographic);
		}

		public void DrawImage(Image image, RectangleF r)
		{
			m_G.DrawImage(image, Px(r));
		}

		public void PushClip(RectangleF r)
		{
			m_Clips.Push(m_G.Save());
			m_G.SetClip(Px(r), CombineMode.Intersect);
		}

		public void PopClip()
		{
			m_G.Restore(m_Clips.Pop());
		}
	}

	/// <summary>Writes laid-out pages to a PDF file with PDFsharp.</summary>
	internal static class PdfRenderer
	{
		internal static void Write(string fileName, C1Report report, List<ReportPage> pages)
		{
			PdfFonts.Install();
			Dictionary<string, Image> images = new Dictionary<string, Image>();
			using (PdfDocument doc = new PdfDocument())
			{
				doc.Info.Title = report.ReportName ?? "";
				if (pages.Count == 0)
					pages.Add(new ReportPage());
				foreach (ReportPage rp in pages)
				{
					PdfPage page = doc.AddPage();
					page.Width = XUnit.FromPoint(report.Layout.PageWidth / 20);
					page.Height = XUnit.FromPoint(report.Layout.PageHeight / 20);
					using (XGraphics g = XGraphics.FromPdfPage(page))
						ReportEngine.DrawPage(rp, new PdfCanvas(g), images);
				}
				doc.Save(fileName);
			}
		}
	}

	internal class PdfCanvas : IReportCanvas
	{
		private readonly XGraphics m_G;
		private readonly Stack<XGraphicsState> m_States = new Stack<XGraphicsState>();
		private readonly Dictionary<Image, XImage> m_Images = new Dictionary<Image, XImage>();

		public PdfCanvas(XGraphics g)
		{
			m_G = g;
		}

		private static XColor ToX(Color c)
		{
			return XColor.FromArgb(c.A, c.R, c.G, c.B);
		}

		public void FillRect(RectangleF r, Color color)
		{
			m_G.DrawRectangle(new XSolidBrush(ToX(color)), r.X, r.Y, r.Width, r.Height);
		}

		public void DrawRect(RectangleF r, Color color, float width)
		{
			m_G.DrawRectangle(new XPen(ToX(color), width), r.X, r.Y, r.Width, r.Height);
		}

		public void DrawLine(PointF a, PointF b, Color color, float width)
		{
			m_G.DrawLine(new XPen(ToX(color), width), a.X, a.Y, b.X, b.Y);
		}

		public void DrawTextLine(string text, FieldFont font, Color color, float x, float y)
		{
			XFontStyleEx style = XFontStyleEx.Regular;
			if (font.Bold) style |= XFontStyleEx.Bold;
			if (font.Italic) style |= XFontStyleEx.Italic;
			XFont xf = new XFont(string.IsNullOrEmpty(font.Name) ? "Arial" : font.Name, font.Size > 0 ? font.Size : 10, style);
			m_G.DrawString(text, xf, new XSolidBrush(ToX(color)), new XPoint(x, y), XStringFormats.TopLeft);
		}

		public void DrawImage(Image image, RectangleF r)
		{
			XImage xi;
			if (!m_Images.TryGetValue(image, out xi))
			{
				MemoryStream ms = new MemoryStream();
				image.Save(ms, ImageFormat.Png);
				ms.Position = 0;
				try
				{
					xi = XImage.FromStream(ms);
				}
				catch (Exception)
				{
					xi = null;
				}
				m_Images[image] = xi;
			}
			if (xi != null)
				m_G.DrawImage(xi, r.X, r.Y, r.Width, r.Height);
		}

		public void PushClip(RectangleF r)
		{
			m_States.Push(m_G.Save());
			m_G.IntersectClip(new XRect(r.X, r.Y, r.Width, r.Height));
		}

		public void PopClip()
		{
			m_G.Restore(m_States.Pop());
		}
	}

	/// <summary>
	/// PDFsharp's font source: the machine's TrueType fonts (Windows' Fonts folder, or /usr/share/fonts).
	/// A family that isn't there is drawn with DejaVu Sans or Liberation Sans (or any font found).
	/// </summary>
	internal class PdfFonts : IFontResolver
	{
		private static readonly object s_Lock = new object();
		private static bool s_Installed;
		private readonly Dictionary<string, string> m_Files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		internal static void Install()
		{
			lock (s_Lock)
			{
				if (s_Installed)
					return;
				s_Installed = true;
				if (GlobalFontSettings.FontResolver == null)
				{
					try
					{
						GlobalFontSettings.FontResolver = new PdfFonts();
					}
					catch (InvalidOperationException)
					{
					}
				}
			}
		}

		private PdfFonts()
		{
			List<string> dirs = new List<string>();
			string win = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
			if (!string.IsNullOrEmpty(win))
				dirs.Add(win);
			dirs.Add("/usr/share/fonts");
			dirs.Add("/usr/local/share/fonts");
			foreach (string d in dirs)
			{
				if (!Directory.Exists(d))
					continue;
				foreach (string f in Directory.GetFiles(d, "*.ttf", SearchOption.AllDirectories))
				{
					string key = Path.GetFileNameWithoutExtension(f).Replace(" ", "").Replace("_", "");
					if (!m_Files.ContainsKey(key))
						m_Files[key] = f;
				}
			}
		}

		private string Find(string family, bool bold, bool italic)
		{
			string fam = (family ?? "").Replace(" ", "");
			string[] suffixes = bold && italic ? new[] { "-BoldItalic", "-BoldOblique", "bi", "z" }
				: bold ? new[] { "-Bold", "bd", "b" }
				: italic ? new[] { "-Italic", "-Oblique", "i" }
				: new[] { "", "-Regular", "-Book" };
			foreach (string name in new[] { fam, "DejaVuSans", "LiberationSans", "Lato" })
				foreach (string s in suffixes)
					if (m_Files.ContainsKey(name + s))
						return name + s;
			foreach (string name in new[] { fam, "DejaVuSans", "LiberationSans", "Lato" })
				foreach (string s in new[] { "", "-Regular", "-Book" })
					if (m_Files.ContainsKey(name + s))
						return name + s;
			foreach (string key in m_Files.Keys)
				return key;
			return null;
		}

		public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
		{
			string face = Find(familyName, bold, italic);
			if (face == null)
				return null;
			bool bSimBold = bold && !face.ToLowerInvariant().Contains("bold") && !face.EndsWith("bd") && !face.EndsWith("b") && !face.EndsWith("z") && !face.EndsWith("bi");
			bool bSimItalic = italic && !face.ToLowerInvariant().Contains("italic") && !face.ToLowerInvariant().Contains("oblique") && !face.EndsWith("i") && !face.EndsWith("z");
			return new FontResolverInfo(face, bSimBold, bSimItalic);
		}

		public byte[] GetFont(string faceName)
		{
			string file;
			return m_Files.TryGetValue(faceName, out file) ? File.ReadAllBytes(file) : null;
		}
	}
}
