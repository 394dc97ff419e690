// Stand-in for ComponentOne's C1.C1Excel (C1XLBook, XLSheet, XLCell, XLStyle), which is not served.
// Only the members 002_LorvaFen and 005_ZenvonoQG call; the workbook is read and written by NPOI 2.7.2
// (.xls through HSSF, .xlsx through XSSF, chosen by the file's extension).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace C1.C1Excel
{
	/// <summary>A workbook: its sheets of cells, loaded from and saved to .xls or .xlsx files.</summary>
	public class C1XLBook
	{
		private readonly XLSheetCollection m_Sheets;

		public C1XLBook()
		{
			m_Sheets = new XLSheetCollection();
			m_Sheets.Add(new XLSheet("Sheet1"));
		}

		public XLSheetCollection Sheets
		{
			get { return m_Sheets; }
		}

		/// <summary>Reads a workbook file; keepStyles is accepted (cell values are what the callers read).</summary>
		public void Load(string fileName, bool keepStyles)
		{
			IWorkbook wb;
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				wb = WorkbookFactory.Create(fs);
			}
			m_Sheets.Clear();
			IFormulaEvaluator eval = wb.GetCreationHelper().CreateFormulaEvaluator();
			for (int s = 0; s < wb.NumberOfSheets; s++)
			{
				ISheet src = wb.GetSheetAt(s);
				XLSheet sheet = new XLSheet(src.SheetName);
				for (int r = src.FirstRowNum; r <= src.LastRowNum; r++)
				{
					IRow row = src.GetRow(r);
					if (row == null)
						continue;
					for (int c = 0; c < row.LastCellNum; c++)
					{
						ICell cell = row.GetCell(c);
						if (cell == null)
							continue;
						object v = ReadCell(cell, cell.CellType, eval);
						if (v != null)
							sheet[r, c].Value = v;
					}
				}
				m_Sheets.Add(sheet);
			}
			if (m_Sheets.Count == 0)
				m_Sheets.Add(new XLSheet("Sheet1"));
		}

		private static object ReadCell(ICell cell, CellType type, IFormulaEvaluator eval)
		{
			switch (type)
			{
				case CellType.String:
					return cell.StringCellValue;
				case CellType.Numeric:
					if (DateUtil.IsCellDateFormatted(cell))
						return cell.DateCellValue;
					return cell.NumericCellValue;
				case CellType.Boolean:
					return cell.BooleanCellValue;
				case CellType.Formula:
					try
					{
						CellValue cv = eval.Evaluate(cell);
						switch (cv.CellType)
						{
							case CellType.String: return cv.StringValue;
							case CellType.Numeric: return cv.NumberValue;
							case CellType.Boolean: return cv.BooleanValue;
						}
					}
					catch (Exception) { }
					return ReadCell(cell, cell.CachedFormulaResultType, eval);
				default:
					return null;
			}
		}

		/// <summary>Writes the workbook: .xls as Excel 97-2003, any other extension as .xlsx.</summary>
		public void Save(string fileName)
		{
			IWorkbook wb = string.Equals(Path.GetExtension(fileName), ".xls", StringComparison.OrdinalIgnoreCase)
				? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
			Dictionary<XLStyle, ICellStyle> styles = new Dictionary<XLStyle, ICellStyle>();
			for (int s = 0; s < m_Sheets.Count; s++)
			{
				XLSheet sheet = m_Sheets[s];
				ISheet dst = wb.CreateSheet(string.IsNullOrEmpty(sheet.Name) ? "Sheet" + (s + 1) : sheet.Name);
				foreach (KeyValuePair<long, XLCell> kv in sheet.Cells)
				{
					int r = (int)(kv.Key >> 16), c = (int)(kv.Key & 0xFFFF);
					IRow row = dst.GetRow(r) ?? dst.CreateRow(r);
					ICell cell = row.CreateCell(c);
					WriteCell(cell, kv.Value.Value);
					if (kv.Value.Style != null)
						cell.CellStyle = GetStyle(wb, styles, kv.Value.Style);
				}
			}
			using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
			{
				wb.Write(fs);
			}
		}

		private static void WriteCell(ICell cell, object v)
		{
			if (v == null || v == DBNull.Value)
				return;
			if (v is string)
				cell.SetCellValue((string)v);
			else if (v is bool)
				cell.SetCellValue((bool)v);
			else if (v is DateTime)
				cell.SetCellValue((DateTime)v);
			else if (v is double || v is float || v is decimal || v is int || v is long || v is short || v is byte
				|| v is uint || v is ulong || v is ushort || v is sbyte)
				cell.SetCellValue(Convert.ToDouble(v));
			else
				cell.SetCellValue(v.ToString());
		}

		private static ICellStyle GetStyle(IWorkbook wb, Dictionary<XLStyle, ICellStyle> styles, XLStyle style)
		{
			ICellStyle cs;
			if (styles.TryGetValue(style, out cs))
				return cs;
			cs = wb.CreateCellStyle();
			IFont font = wb.CreateFont();
			if (style.Font != null)
			{
				font.FontName = style.Font.Name;
				font.FontHeightInPoints = style.Font.SizeInPoints;
				font.IsBold = style.Font.Bold;
				font.IsItalic = style.Font.Italic;
				font.Underline = style.Font.Underline ? FontUnderlineType.Single : FontUnderlineType.None;
			}
			if (!style.ForeColor.IsEmpty)
			{
				XSSFFont xf = font as XSSFFont;
				if (xf != null)
					xf.SetColor(new XSSFColor(new byte[] { style.ForeColor.R, style.ForeColor.G, style.ForeColor.B }));
				else
					font.Color = NearestIndexedColor(style.ForeColor);
			}
			cs.SetFont(font);
			styles[style] = cs;
			return cs;
		}

		private static short NearestIndexedColor(Color color)
		{
			short best = NPOI.HSSF.Util.HSSFColor.Black.Index;
			int bestDist = int.MaxValue;
			foreach (KeyValuePair<int, NPOI.HSSF.Util.HSSFColor> kv in NPOI.HSSF.Util.HSSFColor.GetIndexHash())
			{
				byte[] t = kv.Value.GetTriplet();
				int d = (t[0] - color.R) * (t[0] - color.R) + (t[1] - color.G) * (t[1] - color.G) + (t[2] - color.B) * (t[2] - color.B);
				if (d < bestDist)
				{
					bestDist = d;
					best = (short)kv.Key;
				}
			}
			return best;
		}
	}

	public class XLSheetCollection
	{
		private readonly List<XLSheet> m_List = new List<XLSheet>();

		public int Count
		{
			get { return m_List.Count; }
		}

		public XLSheet this[int index]
		{
			get { return m_List[index]; }
		}

		internal void Add(XLSheet sheet)
		{
			m_List.Add(sheet);
		}

		internal void Clear()
		{
			m_List.Clear();
		}
	}

	/// <summary>A sheet: cells by zero-based row and column.</summary>
	public class XLSheet
	{
		private readonly SortedDictionary<long, XLCell> m_Cells = new SortedDictionary<long, XLCell>();
		private readonly XLRowColCollection m_Rows;
		private readonly XLRowColCollection m_Columns;

		internal XLSheet(string name)
		{
			Name = name;
			m_Rows = new XLRowColCollection(() => RowCount);
			m_Columns = new XLRowColCollection(() => ColumnCount);
		}

		public string Name { get; set; }

		/// <summary>The cell at (row, col); a cell joins the sheet (and widens Rows.Count/Columns.Count) when it is given a value or style.</summary>
		public XLCell this[int row, int col]
		{
			get
			{
				if (row < 0 || col < 0)
					throw new ArgumentOutOfRangeException(row < 0 ? "row" : "col");
				XLCell cell;
				if (!m_Cells.TryGetValue(Key(row, col), out cell))
					cell = new XLCell(this, row, col);
				return cell;
			}
		}

		private static long Key(int row, int col)
		{
			return ((long)row << 16) | (uint)col;
		}

		internal void Store(XLCell cell)
		{
			long key = Key(cell.Row, cell.Col);
			if (!m_Cells.ContainsKey(key))
				m_Cells[key] = cell;
			if (cell.Row + 1 > RowCount)
				RowCount = cell.Row + 1;
			if (cell.Col + 1 > ColumnCount)
				ColumnCount = cell.Col + 1;
		}

		public XLRowColCollection Rows
		{
			get { return m_Rows; }
		}

		public XLRowColCollection Columns
		{
			get { return m_Columns; }
		}

		internal int RowCount { get; private set; }
		internal int ColumnCount { get; private set; }

		internal IEnumerable<KeyValuePair<long, XLCell>> Cells
		{
			get { return m_Cells; }
		}
	}

	/// <summary>A sheet's rows (or columns): their number, up to the last one that holds a cell.</summary>
	public class XLRowColCollection
	{
		private readonly Func<int> m_Count;

		internal XLRowColCollection(Func<int> count)
		{
			m_Count = count;
		}

		public int Count
		{
			get { return m_Count(); }
		}
	}

	public class XLCell
	{
		private readonly XLSheet m_Sheet;
		private object m_Value;
		private XLStyle m_Style;

		internal XLCell(XLSheet sheet, int row, int col)
		{
			m_Sheet = sheet;
			Row = row;
			Col = col;
		}

		internal int Row { get; private set; }
		internal int Col { get; private set; }

		public object Value
		{
			get { return m_Value; }
			set
			{
				m_Value = value;
				m_Sheet.Store(this);
			}
		}

		public XLStyle Style
		{
			get { return m_Style; }
			set
			{
				m_Style = value;
				m_Sheet.Store(this);
			}
		}
	}

	/// <summary>A cell style of a book: font and text colour.</summary>
	public class XLStyle
	{
		public XLStyle(C1XLBook book)
		{
			Book = book;
		}

		internal C1XLBook Book { get; private set; }
		public Font Font { get; set; }
		public Color ForeColor { get; set; }
	}
}
