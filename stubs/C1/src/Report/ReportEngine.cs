// Part of the stand-in for ComponentOne's C1.C1Report: the layout engine. It lays a C1Report's sections
// out on Letter pages (page header and footer on every page, report header, group headers and detail
// per record, report footer), grows fields whose text needs more room, breaks pages, evaluates calculated
// fields (a number, a column, sum(column), "text" & Page & Pages & Now) and hands each page to a canvas:
// System.Drawing for the PrintDocument, PDFsharp for PDF files.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace C1.C1Report
{
	/// <summary>What a calculated field is evaluated against.</summary>
	internal class EvalContext
	{
		public DataRow Row;
		public List<DataRow> Rows;
		public int Page = 1;
		public int Pages = 1;
	}

	/// <summary>One thing drawn on a page, in twips from the page's top-left corner.</summary>
	internal class ReportItem
	{
		public Field Field;            // null for a section background
		public Color Fill;             // section background
		public double X, Y, W, H;
		public string Text;
		public EvalContext Context;
	}

	internal class ReportPage
	{
		public readonly List<ReportItem> Items = new List<ReportItem>();
	}

	/// <summary>Draws items in points (1/72 inch).</summary>
	internal interface IReportCanvas
	{
		void FillRect(RectangleF r, Color color);
		void DrawRect(RectangleF r, Color color, float width);
		void DrawLine(PointF a, PointF b, Color color, float width);
		void DrawTextLine(string text, FieldFont font, Color color, float x, float y);
		void DrawImage(Image image, RectangleF r);
		void PushClip(RectangleF r);
		void PopClip();
	}

	internal class ReportEngine
	{
		private readonly C1Report m_Report;
		private static readonly Graphics s_Measure;
		private static readonly object s_Lock = new object();

		static ReportEngine()
		{
			Bitmap bmp = new Bitmap(1, 1);
			s_Measure = Graphics.FromImage(bmp);
			s_Measure.PageUnit = GraphicsUnit.Point;
		}

		public ReportEngine(C1Report report)
		{
			m_Report = report;
		}

		#region Layout
		private List<ReportPage> m_Pages;
		private ReportPage m_Page;
		private double m_Y, m_BodyTop, m_BodyBottom;
		private bool m_BreakBefore;

		public List<ReportPage> LayoutPages()
		{
			Layout layout = m_Report.Layout;
			Section pageHeader = m_Report.Sections[SectionTypeEnum.PageHeader];
			Section pageFooter = m_Report.Sections[SectionTypeEnum.PageFooter];
			double dblHeaderH = pageHeader.Visible ? BandHeight(pageHeader, new EvalContext()) : 0;
			double dblFooterH = pageFooter.Visible ? BandHeight(pageFooter, new EvalContext()) : 0;
			m_BodyTop = layout.MarginTop + dblHeaderH;
			m_BodyBottom = layout.PageHeight - layout.MarginBottom - dblFooterH;
			if (m_BodyBottom <= m_BodyTop + 20)
				m_BodyBottom = m_BodyTop + 20;

			m_Pages = new List<ReportPage>();
			NewPage();

			List<DataRow> rows = Records();
			EvalContext all = new EvalContext { Rows = rows, Row = rows.Count > 0 ? rows[0] : null };
			PlaceBand(m_Report.Sections[SectionTypeEnum.Header], all);

			List<Group> groups = m_Report.GroupList;
			Section detail = m_Report.Sections[SectionTypeEnum.Detail];
			if (rows.Count == 0)
			{
				PlaceBand(detail, all);
			}
			else if (groups.Count == 0)
			{
				foreach (DataRow dr in rows)
					PlaceBand(detail, new EvalContext { Row = dr, Rows = rows });
			}
			else
			{
				PlaceGroups(rows, groups, 0, detail);
			}

			PlaceBand(m_Report.Sections[SectionTypeEnum.Footer], all);

			// page header and footer on every page, then the page numbers are known
			for (int p = 0; p < m_Pages.Count; p++)
			{
				m_Page = m_Pages[p];
				EvalContext ctx = new EvalContext { Rows = rows, Row = rows.Count > 0 ? rows[0] : null };
				if (pageHeader.Visible)
					AddBandItems(pageHeader, ctx, layout.MarginTop);
				if (pageFooter.Visible)
					AddBandItems(pageFooter, ctx, layout.PageHeight - layout.MarginBottom - dblFooterH);
			}
			for (int p = 0; p < m_Pages.Count; p++)
			{
				foreach (ReportItem item in m_Pages[p].Items)
				{
					if (item.Context == null)
						continue;
					item.Context.Page = p + 1;
					item.Context.Pages = m_Pages.Count;
					if (item.Field != null && item.Field.Calculated)
						item.Text = FieldText(item.Field, item.Context);
				}
			}
			return m_Pages;
		}

		private void PlaceGroups(List<DataRow> rows, List<Group> groups, int level, Section detail)
		{
			Group g = groups[level];
			List<KeyValuePair<string, List<DataRow>>> parts = new List<KeyValuePair<string, List<DataRow>>>();
			Dictionary<string, List<DataRow>> map = new Dictionary<string, List<DataRow>>();
			foreach (DataRow dr in rows)
			{
				string key = dr.Table.Columns.Contains(g.GroupBy) ? Convert.ToString(dr[g.GroupBy], CultureInfo.CurrentCulture) : "";
				List<DataRow> list;
				if (!map.TryGetValue(key, out list))
				{
					list = new List<DataRow>();
					map[key] = list;
					parts.Add(new KeyValuePair<string, List<DataRow>>(key, list));
				}
				list.Add(dr);
			}
			if (g.Sort == SortEnum.Ascending)
				parts.Sort((a, b) => CompareKeys(a.Value[0], b.Value[0], g.GroupBy));
			else if (g.Sort == SortEnum.Descending)
				parts.Sort((a, b) => CompareKeys(b.Value[0], a.Value[0], g.GroupBy));
			foreach (KeyValuePair<string, List<DataRow>> part in parts)
			{
				EvalContext ctx = new EvalContext { Row = part.Value[0], Rows = part.Value };
				PlaceBand(g.SectionHeader, ctx);
				if (level + 1 < groups.Count)
					PlaceGroups(part.Value, groups, level + 1, detail);
				else
					foreach (DataRow dr in part.Value)
						PlaceBand(detail, new EvalContext { Row = dr, Rows = part.Value });
			}
		}

		private static int CompareKeys(DataRow a, DataRow b, string column)
		{
			if (!a.Table.Columns.Contains(column))
				return 0;
			object x = a[column], y = b[column];
			if (x == DBNull.Value || y == DBNull.Value)
				return (x == DBNull.Value ? 0 : 1) - (y == DBNull.Value ? 0 : 1);
			IComparable cx = x as IComparable;
			if (cx != null && x.GetType() == y.GetType())
				return cx.CompareTo(y);
			return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
		}

		private List<DataRow> Records()
		{
			List<DataRow> rows = new List<DataRow>();
			object rs = m_Report.DataSource.Recordset;
			DataTable dt = rs as DataTable;
			DataView dv = rs as DataView;
			if (dt != null)
			{
				foreach (DataRow dr in dt.Rows)
					if (dr.RowState != DataRowState.Deleted)
						rows.Add(dr);
			}
			else if (dv != null)
			{
				foreach (DataRowView drv in dv)
					rows.Add(drv.Row);
			}
			return rows;
		}

		private void NewPage()
		{
			m_Page = new ReportPage();
			m_Pages.Add(m_Page);
			m_Y = m_BodyTop;
			m_BreakBefore = false;
		}

		/// <summary>A laid-out field of a band: its text and its top and height after growing.</summary>
		private class Placed
		{
			public Field Field;
			public string Text;
			public double Top, Height;
		}

		private List<Placed> MeasureBand(Section s, EvalContext ctx, out double dblHeight)
		{
			List<Placed> list = new List<Placed>();
			foreach (Field f in s.Fields)
				list.Add(new Placed { Field = f, Text = FieldText(f, ctx), Top = f.Top, Height = f.Height });
			list.Sort((a, b) => a.Top.CompareTo(b.Top));
			// grown fields push down the fields below them
			double[] grow = new double[list.Count];
			double[] shift = new double[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				Placed p = list[i];
				for (int j = 0; j < i; j++)
				{
					Placed q = list[j];
					if (grow[j] + shift[j] > shift[i] && q.Field.Top + q.Field.Height <= p.Field.Top + 0.5)
						shift[i] = grow[j] + shift[j];
				}
				if (p.Field.CanGrow && p.Field.Picture == null && p.Field.LineSlant == LineSlantEnum.NoSlant && p.Text.Length > 0)
				{
					double need = TextHeight(p.Field, p.Text);
					if (need > p.Field.Height)
						grow[i] = need - p.Field.Height;
				}
				p.Top = p.Field.Top + shift[i];
				p.Height = p.Field.Height + grow[i];
			}
			double bottom = 0;
			foreach (Placed p in list)
				bottom = Math.Max(bottom, p.Top + p.Height);
			dblHeight = s.CanGrow ? Math.Max(s.Height, bottom) : s.Height;
			if (s.CanShrink && list.Count == 0)
				dblHeight = 0;
			return list;
		}

		private double BandHeight(Section s, EvalContext ctx)
		{
			double h;
			MeasureBand(s, ctx, out h);
			return h;
		}

		private void PlaceBand(Section s, EvalContext ctx)
		{
			if (!s.Visible)
				return;
			double h;
			List<Placed> placed = MeasureBand(s, ctx, out h);
			if (placed.Count == 0 && h <= 0)
				return;
			if ((m_BreakBefore || s.ForcePageBreak == ForcePageBreakEnum.Before || s.ForcePageBreak == ForcePageBreakEnum.BeforeAndAfter)
				&& m_Y > m_BodyTop)
				NewPage();
			double dblBody = m_BodyBottom - m_BodyTop;
			if (m_Y + h > m_BodyBottom && m_Y > m_BodyTop && (s.KeepTogether || h <= dblBody))
				NewPage();
			Layout layout = m_Report.Layout;
			if (m_Y + h <= m_BodyBottom)
			{
				AddFill(s, layout.MarginLeft, m_Y, h);
				foreach (Placed p in placed)
					AddItem(p, ctx, layout.MarginLeft, m_Y);
				m_Y += h;
			}
			else
			{
				// a band taller than the room left: its fields flow over the pages
				double origin = m_Y;
				foreach (Placed p in placed)
				{
					double y = origin + p.Top;
					bool bForce = p.Field.ForcePageBreak == ForcePageBreakEnum.Before || p.Field.ForcePageBreak == ForcePageBreakEnum.BeforeAndAfter;
					if ((y + p.Height > m_BodyBottom || bForce) && y > m_BodyTop)
					{
						while (origin + p.Top + p.Height > m_BodyBottom && origin + p.Top > m_BodyTop || bForce)
						{
							NewPage();
							origin = m_BodyTop - p.Top;
							bForce = false;
						}
					}
					AddItem(p, ctx, layout.MarginLeft, origin);
				}
				m_Y = Math.Max(m_BodyTop, origin + h);
				if (m_Y > m_BodyBottom)
					NewPage();
			}
			if (s.ForcePageBreak == ForcePageBreakEnum.After || s.ForcePageBreak == ForcePageBreakEnum.BeforeAndAfter)
				m_BreakBefore = true;
		}

		/// <summary>Page header/footer: placed at a fixed top on the current page.</summary>
		private void AddBandItems(Section s, EvalContext ctx, double top)
		{
			double h;
			List<Placed> placed = MeasureBand(s, ctx, out h);
			EvalContext own = new EvalContext { Row = ctx.Row, Rows = ctx.Rows };
			AddFill(s, m_Report.Layout.MarginLeft, top, h);
			foreach (Placed p in placed)
				AddItem(p, own, m_Report.Layout.MarginLeft, top);
		}

		private void AddFill(Section s, double x, double y, double h)
		{
			if (h <= 0 || s.BackColor.A == 0)
				return;
			m_Page.Items.Add(new ReportItem { Fill = s.BackColor, X = x, Y = y, W = m_Report.Layout.Width, H = h });
		}

		private void AddItem(Placed p, EvalContext ctx, double x, double y)
		{
			m_Page.Items.Add(new ReportItem
			{
				Field = p.Field,
				X = x + p.Field.Left,
				Y = y + p.Top,
				W = p.Field.Width,
				H = p.Height,
				Text = p.Text,
				Context = p.Field.Calculated ? new EvalContext { Row = ctx.Row, Rows = ctx.Rows } : null
			});
		}
		#endregion

		#region Text
		/// <summary>The text a field shows: its text, or the value of its expression, formatted.</summary>
		internal static string FieldText(Field f, EvalContext ctx)
		{
			string text = f.Text ?? "";
			if (f.RTF)
				text = RtfToText(text);
			object value = text;
			if (f.Calculated)
			{
				try
				{
					value = new Expression(text, ctx).Evaluate();
				}
				catch (Exception)
				{
					value = text;
				}
			}
			return Format(value, f.Format);
		}

		private static string Format(object value, string format)
		{
			if (value == null || value == DBNull.Value)
				return "";
			if (string.IsNullOrEmpty(format))
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			double d;
			bool bNumber = value is double || value is int || value is decimal || value is float || value is long;
			// Only values that are or parse as numbers take a format in this stub. A date or other
			// non-numeric value is shown with plain ToString whatever the format says. Apart from
			// Currency, the format string goes straight to double.ToString, whereas C1Report also
			// accepts named VB formats such as Percent or Short Date.
			if (bNumber)
				d = Convert.ToDouble(value, CultureInfo.CurrentCulture);
			else if (!double.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out d))
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			if (string.Equals(format, "Currency", StringComparison.OrdinalIgnoreCase))
				return d.ToString("C", CultureInfo.CurrentCulture);
			try
			{
				return d.ToString(format, CultureInfo.CurrentCulture);
			}
			catch (FormatException)
			{
				return d.ToString(CultureInfo.CurrentCulture);
			}
		}

		/// <summary>The plain text of an RTF string.</summary>
		internal static string RtfToText(string rtf)
		{
			if (!rtf.TrimStart().StartsWith("{\\rtf"))
				return rtf;
			StringBuilder sb = new StringBuilder();
			int depth = 0;
			int skipDepth = -1;
			for (int i = 0; i < rtf.Length; i++)
			{
				char c = rtf[i];
				if (c == '{')
				{
					depth++;
					if (i + 2 < rtf.Length && rtf[i + 1] == '\\' && rtf[i + 2] == '*' && skipDepth < 0)
						skipDepth = depth;
					continue;
				}
				if (c == '}')
				{
					if (depth == skipDepth)
						skipDepth = -1;
					depth--;
					continue;
				}
				if (c == '\\')
				{
					Match m = Regex.Match(rtf.Substring(i), @"^\\([a-z]+)(-?\d+)? ?|^\\'([0-9a-fA-F]{2})|^\\(.)");
					if (!m.Success)
						continue;
					i += m.Length - 1;
					if (skipDepth >= 0)
						continue;
					string word = m.Groups[1].Value;
					if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict")
						skipDepth = depth;
					else if (word == "par" || word == "line")
						sb.Append('\n');
					else if (word == "tab")
						sb.Append('\t');
					else if (m.Groups[3].Success)
						sb.Append((char)Convert.ToInt32(m.Groups[3].Value, 16));
					else if (m.Groups[4].Success && (m.Groups[4].Value == "\\" || m.Groups[4].Value == "{" || m.Groups[4].Value == "}"))
						sb.Append(m.Groups[4].Value);
					continue;
				}
				if (skipDepth >= 0 || c == '\r' || c == '\n')
					continue;
				sb.Append(c);
			}
			return sb.ToString().Trim('\n');
		}

		internal static Font MakeFont(FieldFont ff)
		{
			FontStyle style = FontStyle.Regular;
			if (ff.Bold) style |= FontStyle.Bold;
			if (ff.Italic) style |= FontStyle.Italic;
			return new Font(string.IsNullOrEmpty(ff.Name) ? "Arial" : ff.Name, ff.Size > 0 ? ff.Size : 10, style, GraphicsUnit.Point);
		}

		internal static float MeasureWidth(string s, Font font)
		{
			lock (s_Lock)
			{
				return s_Measure.MeasureString(s, font, PointF.Empty, StringFormat.GenericTypographic).Width;
			}
		}

		/// <summary>The lines of a field's text inside its width (points), word-wrapped when WordWrap is on.</summary>
		internal static List<string> WrapLines(Field f, string text, Font font, float width)
		{
			List<string> lines = new List<string>();
			foreach (string para in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
			{
				if (!f.WordWrap || MeasureWidth(para, font) <= width)
				{
					lines.Add(para);
					continue;
				}
				string[] words = para.Split(' ');
				StringBuilder line = new StringBuilder();
				foreach (string w in words)
				{
					string trial = line.Length == 0 ? w : line + " " + w;
					if (line.Length > 0 && MeasureWidth(trial, font) > width)
					{
						lines.Add(line.ToString());
						line.Length = 0;
						line.Append(w);
					}
					else
					{
						line.Length = 0;
						line.Append(trial);
					}
				}
				lines.Add(line.ToString());
			}
			return lines;
		}

		internal static float LineHeight(Font font)
		{
			return font.Size * 1.15f;
		}

		private static double TextHeight(Field f, string text)
		{
			using (Font font = MakeFont(f.Font))
			{
				float width = (float)((f.Width - f.MarginLeft) / 20.0);
				List<string> lines = WrapLines(f, text, font, Math.Max(width, 1));
				return lines.Count * LineHeight(font) * 20.0 + 40;
			}
		}
		#endregion

		#region Drawing
		/// <summary>Draws one page on a canvas (points).</summary>
		internal static void DrawPage(ReportPage page, IReportCanvas canvas, Dictionary<string, Image> images)
		{
			foreach (ReportItem item in page.Items)
			{
				RectangleF r = new RectangleF((float)(item.X / 20), (float)(item.Y / 20), (float)(item.W / 20), (float)(item.H / 20));
				if (item.Field == null)
				{
					canvas.FillRect(r, item.Fill);
					continue;
				}
				Field f = item.Field;
				if (f.LineSlant != LineSlantEnum.NoSlant)
				{
					Color lc = f.BorderStyle == BorderStyleEnum.Transparent ? f.ForeColor : f.BorderColor;
					if (f.LineSlant == LineSlantEnum.TLBR)
						canvas.DrawLine(new PointF(r.Left, r.Top), new PointF(r.Right, r.Bottom), lc, 0.75f);
					else
						canvas.DrawLine(new PointF(r.Left, r.Bottom), new PointF(r.Right, r.Top), lc, 0.75f);
					continue;
				}
				if (f.BackColor.A != 0)
					canvas.FillRect(r, f.BackColor);
				if (f.Picture != null)
				{
					Image img = LoadPicture(f.Picture, images);
					if (img != null)
						DrawPicture(canvas, img, r, f);
				}
				if (!string.IsNullOrEmpty(item.Text))
					DrawText(canvas, f, item.Text, r);
				if (f.BorderStyle != BorderStyleEnum.Transparent)
					canvas.DrawRect(r, f.BorderColor, 0.75f);
			}
		}

		private static void DrawText(IReportCanvas canvas, Field f, string text, RectangleF r)
		{
			using (Font font = MakeFont(f.Font))
			{
				float left = r.Left + (float)(f.MarginLeft / 20) + 1;
				float width = Math.Max(r.Width - (float)(f.MarginLeft / 20) - 2, 1);
				List<string> lines = WrapLines(f, text, font, width);
				float lh = LineHeight(font);
				float total = lines.Count * lh;
				float y;
				switch (f.Align)
				{
					case FieldAlignEnum.LeftMiddle:
					case FieldAlignEnum.CenterMiddle:
					case FieldAlignEnum.RightMiddle:
						y = r.Top + (r.Height - total) / 2;
						break;
					case FieldAlignEnum.LeftBottom:
					case FieldAlignEnum.CenterBottom:
					case FieldAlignEnum.RightBottom:
						y = r.Bottom - total;
						break;
					default:
						y = r.Top;
						break;
				}
				canvas.PushClip(r);
				foreach (string line in lines)
				{
					float w = MeasureWidth(line, font);
					float x;
					switch (f.Align)
					{
						case FieldAlignEnum.CenterTop:
						case FieldAlignEnum.CenterMiddle:
						case FieldAlignEnum.CenterBottom:
							x = left + (width - w) / 2;
							break;
						case FieldAlignEnum.RightTop:
						case FieldAlignEnum.RightMiddle:
						case FieldAlignEnum.RightBottom:
							x = left + width - w;
							break;
						default:
							x = left;
							break;
					}
					canvas.DrawTextLine(line, f.Font, f.ForeColor, x, y);
					y += lh;
				}
				canvas.PopClip();
			}
		}

		private static Image LoadPicture(object picture, Dictionary<string, Image> images)
		{
			Image img = picture as Image;
			if (img != null)
				return img;
			string path = picture as string;
			if (string.IsNullOrEmpty(path))
				return null;
			Image cached;
			if (images.TryGetValue(path, out cached))
				return cached;
			string file = path;
			if (!File.Exists(file))
				file = path.Replace('\\', '/');
			try
			{
				cached = File.Exists(file) ? Image.FromStream(new MemoryStream(File.ReadAllBytes(file))) : null;
			}
			catch (Exception)
			{
				cached = null;
			}
			images[path] = cached;
			return cached;
		}

		private static void DrawPicture(IReportCanvas canvas, Image img, RectangleF r, Field f)
		{
			float iw = img.Width * 72f / (img.HorizontalResolution > 0 ? img.HorizontalResolution : 96f);
			float ih = img.Height * 72f / (img.VerticalResolution > 0 ? img.VerticalResolution : 96f);
			if (f.PictureScale == PictureScaleEnum.Stretch || f.PictureAlign == PictureAlignEnum.Stretch)
			{
				canvas.DrawImage(img, r);
				return;
			}
			if (f.PictureScale == PictureScaleEnum.Scale || f.PictureAlign == PictureAlignEnum.Zoom)
			{
				float k = Math.Min(r.Width / iw, r.Height / ih);
				iw *= k;
				ih *= k;
			}
			float x, y;
			string a = f.PictureAlign.ToString();
			if (a.StartsWith("Center")) x = r.Left + (r.Width - iw) / 2;
			else x = r.Left;
			if (a.EndsWith("Middle")) y = r.Top + (r.Height - ih) / 2;
			else if (a.EndsWith("Bottom")) y = r.Bottom - ih;
			else y = r.Top;
			canvas.PushClip(r);
			canvas.DrawImage(img, new RectangleF(x, y, iw, ih));
			canvas.PopClip();
		}
		#endregion
	}

	/// <summary>
	/// A calculated field's expression, in the forms the report code writes: terms joined by &amp;, each a
	/// "string", a number, Page, Pages, Now, a column of the current record or sum(column) over the
	/// group's records.
	/// </summary>
	internal class Expression
	{
		private readonly string m_Text;
		private readonly EvalContext m_Ctx;
		private int m_Pos;

		public Expression(string text, EvalContext ctx)
		{
			m_Text = text;
			m_Ctx = ctx;
		}

		public object Evaluate()
		{
			object v = Term();
			while (Eat('&'))
				v = Str(v) + Str(Term());
			Skip();
			if (m_Pos < m_Text.Length)
				throw new FormatException("Unexpected '" + m_Text.Substring(m_Pos) + "'");
			return v;
		}

		private void Skip()
		{
			while (m_Pos < m_Text.Length && char.IsWhiteSpace(m_Text[m_Pos]))
				m_Pos++;
		}

		private bool Eat(char c)
		{
			Skip();
			if (m_Pos < m_Text.Length && m_Text[m_Pos] == c)
			{
				m_Pos++;
				return true;
			}
			return false;
		}

		private object Term()
		{
			Skip();
			if (m_Pos >= m_Text.Length)
				throw new FormatException("Expression ends early");
			if (m_Text[m_Pos] == '"')
			{
				int end = m_Text.IndexOf('"', m_Pos + 1);
				if (end < 0)
					throw new FormatException("Missing \"");
				string s = m_Text.Substring(m_Pos + 1, end - m_Pos - 1);
				m_Pos = end + 1;
				return s;
			}
			int start = m_Pos;
			if (m_Text[m_Pos] == '-' || char.IsDigit(m_Text[m_Pos]) || m_Text[m_Pos] == '.')
			{
				// a number as double.ToString writes it in the current culture, e.g. -12.5 or 1.5E-05
				m_Pos++;
				while (m_Pos < m_Text.Length && !char.IsWhiteSpace(m_Text[m_Pos]) && m_Text[m_Pos] != '&')
					m_Pos++;
				return double.Parse(m_Text.Substring(start, m_Pos - start), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture);
			}
			while (m_Pos < m_Text.Length && (char.IsLetterOrDigit(m_Text[m_Pos]) || m_Text[m_Pos] == '_'))
				m_Pos++;
			string name = m_Text.Substring(start, m_Pos - start);
			if (Eat('('))
			{
				int end = m_Text.IndexOf(')', m_Pos);
				// Only sum(column) is accepted here, and Expression joins terms only with &.
				// C1Report evaluates VBScript expressions, which also offer other aggregates such
				// as Avg, Count, Min and Max, and operators beyond &. In this stub those forms
				// throw FormatException, and FieldText then shows the expression's own text.
				if (end < 0 || !string.Equals(name, "sum", StringComparison.OrdinalIgnoreCase))
					throw new FormatException("Unknown function " + name);
				string column = m_Text.Substring(m_Pos, end - m_Pos).Trim();
				m_Pos = end + 1;
				double total = 0;
				foreach (DataRow dr in m_Ctx.Rows ?? new List<DataRow>())
					total += Num(dr[column]);
				return total;
			}
			if (string.Equals(name, "Page", StringComparison.OrdinalIgnoreCase))
				return (double)m_Ctx.Page;
			if (string.Equals(name, "Pages", StringComparison.OrdinalIgnoreCase))
				return (double)m_Ctx.Pages;
			if (string.Equals(name, "Now", StringComparison.OrdinalIgnoreCase))
				return DateTime.Now;
			if (m_Ctx.Row != null && m_Ctx.Row.Table.Columns.Contains(name))
				return m_Ctx.Row[name];
			throw new FormatException("Unknown name '" + name + "'");
		}

		private static double Num(object v)
		{
			if (v == null || v == DBNull.Value)
				return 0;
			return Convert.ToDouble(v, CultureInfo.CurrentCulture);
		}

		private static string Str(object v)
		{
			if (v == null || v == DBNull.Value)
				return "";
			return Convert.ToString(v, CultureInfo.CurrentCulture);
		}
	}
}
