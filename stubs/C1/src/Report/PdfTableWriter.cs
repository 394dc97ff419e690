// Part of the stand-ins for ComponentOne: the grid's ExportToPDF (C1.Win.C1TrueDBGrid) writes its table
// through the report stand-in: the captions in the page header, one line of fields per row.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace C1.C1Report
{
	internal static class PdfTableWriter
	{
		/// <summary>Writes captions and rows as a table to a PDF file; column widths in pixels.</summary>
		internal static void Write(string fileName, string title, string[] head, float[] widths, List<string[]> rows)
		{
			const double dblRow = 280;
			C1Report rpt = new C1Report();
			rpt.ReportName = title;
			double dblTotal = 0;
			foreach (float w in widths)
				dblTotal += w * 15;
			rpt.Layout.MarginLeft = rpt.Layout.MarginRight = 720;
			rpt.Layout.MarginTop = rpt.Layout.MarginBottom = 720;
			rpt.Layout.Orientation = dblTotal > 12240 - 1440 ? OrientationEnum.Landscape : OrientationEnum.Portrait;
			double dblScale = Math.Min(1.0, rpt.Layout.Width / Math.Max(dblTotal, 1));

			Section header = rpt.Sections[SectionTypeEnum.PageHeader];
			header.Height = dblRow;
			Section detail = rpt.Sections[SectionTypeEnum.Detail];
			detail.CanGrow = true;
			double left = 0;
			for (int c = 0; c < head.Length; c++)
			{
				double w = widths[c] * 15 * dblScale;
				Field f = header.Fields.Add("h" + c, head[c], left, 0, w, dblRow);
				f.Font.Bold = true;
				f.Font.Size = 9;
				f.BorderStyle = BorderStyleEnum.Solid;
				f.BorderColor = Color.Gray;
				f.BackColor = Color.FromArgb(230, 230, 230);
				f.WordWrap = false;
				for (int r = 0; r < rows.Count; r++)
				{
					Field d = detail.Fields.Add("c" + r + "_" + c, rows[r][c], left, r * dblRow, w, dblRow);
					d.Font.Size = 9;
					d.BorderStyle = BorderStyleEnum.Solid;
					d.BorderColor = Color.LightGray;
					d.WordWrap = false;
				}
				left += w;
			}
			rpt.RenderToFile(fileName, FileFormatEnum.PDF);
		}
	}
}
