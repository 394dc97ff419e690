// Stand-in for the helper types of ComponentOne's C1.Win.C1TrueDBGrid (columns, splits, selected rows,
// value items, styles, event arguments and enums), with only the members 002_LorvaFen and 005_ZenvonoQG
// call. The grid itself is in C1TrueDBGrid.cs (which also states the PropBag column-list format).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
	#region Columns
	/// <summary>The grid's columns (C1DataColumnCollection) or a split's view of them (C1DisplayColumnCollection).</summary>
	public abstract class C1ColumnList<T> : IEnumerable<T>
	{
		protected readonly C1TrueDBGrid m_Grid;
		protected readonly List<T> m_List = new List<T>();

		internal C1ColumnList(C1TrueDBGrid grid)
		{
			m_Grid = grid;
		}

		public int Count
		{
			get { return m_List.Count; }
		}

		public T this[int index]
		{
			get { return m_List[index]; }
		}

		public IEnumerator<T> GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_List.GetEnumerator();
		}
	}

	/// <summary>A column of the grid: caption, bound field (empty when unbound) and the current row's value.</summary>
	public class C1DataColumn
	{
		private readonly C1TrueDBGrid m_Grid;
		private readonly ValueItems m_ValueItems = new ValueItems();

		internal C1DataColumn(C1TrueDBGrid grid)
		{
			m_Grid = grid;
		}

		public string Caption { get; internal set; }
		public string DataField { get; internal set; }
		internal string Kind { get; set; }
		internal bool Locked { get; set; }
		internal DataGridViewColumn ViewColumn { get; set; }

		/// <summary>The value of this column in the grid's current row (while BeforeColUpdate runs: the value being entered).</summary>
		public object Value
		{
			get { return m_Grid.GetColumnValue(this); }
			set { m_Grid.SetColumnValue(this, value); }
		}

		/// <summary>The drop-down list of a Combo column.</summary>
		public ValueItems ValueItems
		{
			get { return m_ValueItems; }
		}

		public override string ToString()
		{
			return Caption;
		}
	}

	public class C1DataColumnCollection : C1ColumnList<C1DataColumn>
	{
		internal C1DataColumnCollection(C1TrueDBGrid grid)
			: base(grid)
		{
		}

		/// <summary>The column with this caption (or, failing that, this data field).</summary>
		public C1DataColumn this[string name]
		{
			get
			{
				foreach (C1DataColumn c in m_List)
					if (string.Equals(c.Caption, name, StringComparison.OrdinalIgnoreCase))
						return c;
				foreach (C1DataColumn c in m_List)
					if (string.Equals(c.DataField, name, StringComparison.OrdinalIgnoreCase))
						return c;
				throw new ArgumentException("The grid '" + m_Grid.Name + "' has no column '" + name + "'.");
			}
		}

		public int IndexOf(C1DataColumn column)
		{
			return m_List.IndexOf(column);
		}

		internal bool Contains(C1DataColumn column)
		{
			return m_List.Contains(column);
		}

		internal void Add(C1DataColumn column)
		{
			m_List.Add(column);
		}

		internal void Clear()
		{
			m_List.Clear();
		}
	}

	/// <summary>How a split shows a column.</summary>
	public class C1DisplayColumn
	{
		private readonly C1TrueDBGrid m_Grid;
		private bool m_Visible;

		internal C1DisplayColumn(C1TrueDBGrid grid, C1DataColumn column, bool visible)
		{
			m_Grid = grid;
			DataColumn = column;
			m_Visible = visible;
		}

		internal C1DataColumn DataColumn { get; private set; }

		public bool Visible
		{
			get { return m_Visible; }
			set
			{
				m_Visible = value;
				m_Grid.ApplySplits();
			}
		}

		public int Width
		{
			get { return DataColumn.ViewColumn == null ? 0 : DataColumn.ViewColumn.Width; }
			set { if (DataColumn.ViewColumn != null && value > 0) DataColumn.ViewColumn.Width = value; }
		}

		/// <summary>The height of the column's cells (the row height).</summary>
		public int Height
		{
			get { return m_Grid.RowTemplate.Height; }
		}
	}

	public class C1DisplayColumnCollection : C1ColumnList<C1DisplayColumn>
	{
		internal C1DisplayColumnCollection(C1TrueDBGrid grid)
			: base(grid)
		{
		}

		/// <summary>This split's view of the grid's column of that name (Columns[name]).</summary>
		public C1DisplayColumn this[string name]
		{
			get
			{
				C1DisplayColumn d = Find(m_Grid.Columns[name]);
				if (d == null)
					throw new ArgumentException("The grid '" + m_Grid.Name + "' shows no column '" + name + "'.");
				return d;
			}
		}

		/// <summary>Takes a column out of this split (it is no longer shown there).</summary>
		public void RemoveAt(int index)
		{
			m_List.RemoveAt(index);
			m_Grid.ApplySplits();
		}

		internal C1DisplayColumn Find(C1DataColumn column)
		{
			foreach (C1DisplayColumn d in m_List)
				if (ReferenceEquals(d.DataColumn, column))
					return d;
			return null;
		}

		internal void SetAll(List<C1DisplayColumn> list)
		{
			m_List.Clear();
			m_List.AddRange(list);
		}

		internal List<C1DisplayColumn> Items
		{
			get { return m_List; }
		}
	}
	#endregion

	#region Splits
	/// <summary>A pane of the grid: which columns it shows.</summary>
	public class Split
	{
		private readonly C1DisplayColumnCollection m_DisplayColumns;

		internal Split(C1TrueDBGrid grid)
		{
			m_DisplayColumns = new C1DisplayColumnCollection(grid);
			RecordSelectors = true;
		}

		public C1DisplayColumnCollection DisplayColumns
		{
			get { return m_DisplayColumns; }
		}

		public bool RecordSelectors { get; set; }
		public int SplitSize { get; set; }
		public int FirstRow { get; set; }
	}

	public class SplitCollection
	{
		private readonly C1TrueDBGrid m_Grid;
		private readonly List<Split> m_List = new List<Split>();

		internal SplitCollection(C1TrueDBGrid grid)
		{
			m_Grid = grid;
		}

		public int Count
		{
			get { return m_List.Count; }
		}

		public Split this[int index]
		{
			get { return m_List[index]; }
		}

		/// <summary>Adds a split at index, showing the same columns as the split it is put before.</summary>
		internal void AddSplit(int index)
		{
			Split split = new Split(m_Grid);
			if (m_List.Count > 0)
			{
				Split near = m_List[Math.Min(Math.Max(index, 0), m_List.Count - 1)];
				List<C1DisplayColumn> list = new List<C1DisplayColumn>();
				foreach (C1DisplayColumn d in near.DisplayColumns)
					list.Add(new C1DisplayColumn(m_Grid, d.DataColumn, d.Visible));
				split.DisplayColumns.SetAll(list);
			}
			else
			{
				List<C1DisplayColumn> list = new List<C1DisplayColumn>();
				foreach (C1DataColumn c in m_Grid.Columns)
					list.Add(new C1DisplayColumn(m_Grid, c, true));
				split.DisplayColumns.SetAll(list);
			}
			m_List.Insert(Math.Min(Math.Max(index, 0), m_List.Count), split);
		}

		internal void RemoveSplit(int index)
		{
			m_List.RemoveAt(index);
		}

		/// <summary>After the grid's columns were laid out anew: each split shows them, keeping earlier settings.</summary>
		internal void ColumnsRebuilt(List<C1TrueDBGrid.ColumnSpec> specs)
		{
			foreach (Split split in m_List)
			{
				List<C1DisplayColumn> list = new List<C1DisplayColumn>();
				for (int i = 0; i < m_Grid.Columns.Count; i++)
				{
					C1DataColumn c = m_Grid.Columns[i];
					C1DisplayColumn old = split.DisplayColumns.Find(c);
					list.Add(old ?? new C1DisplayColumn(m_Grid, c, specs[i].Visible));
				}
				// the columns given a Display position are shown in that order
				List<C1DisplayColumn> byData = new List<C1DisplayColumn>(list);
				list.Sort((x, y) => Position(byData, specs, x) != Position(byData, specs, y) ? Position(byData, specs, x).CompareTo(Position(byData, specs, y)) : byData.IndexOf(x).CompareTo(byData.IndexOf(y)));
				split.DisplayColumns.SetAll(list);
			}
		}

		private int Position(List<C1DisplayColumn> byData, List<C1TrueDBGrid.ColumnSpec> specs, C1DisplayColumn d)
		{
			int i = byData.IndexOf(d);
			return specs[i].Display >= 0 ? specs[i].Display : i;
		}
	}
	#endregion

	#region Selected rows
	/// <summary>The selected rows as row indexes of the bound table (ascending).</summary>
	public class SelectedRowCollection : IEnumerable<int>
	{
		private readonly C1TrueDBGrid m_Grid;

		internal SelectedRowCollection(C1TrueDBGrid grid)
		{
			m_Grid = grid;
		}

		private List<int> Indexes()
		{
			List<int> list = new List<int>();
			foreach (DataGridViewRow r in ((DataGridView)m_Grid).SelectedRows)
				if (r.Index >= 0)
					list.Add(r.Index);
			list.Sort();
			return list;
		}

		public int Count
		{
			get { return ((DataGridView)m_Grid).SelectedRows.Count; }
		}

		public int this[int index]
		{
			get { return Indexes()[index]; }
		}

		public int Add(int row)
		{
			if (row >= 0 && row < m_Grid.RowCount)
				m_Grid.Rows[row].Selected = true;
			return Indexes().IndexOf(row);
		}

		public void Clear()
		{
			foreach (DataGridViewRow r in ((DataGridView)m_Grid).SelectedRows)
				r.Selected = false;
		}

		public IEnumerator<int> GetEnumerator()
		{
			return Indexes().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return Indexes().GetEnumerator();
		}
	}
	#endregion

	#region Value items
	/// <summary>An entry of a drop-down list: the value stored and the text shown.</summary>
	public class ValueItem
	{
		public ValueItem(object value, object displayValue)
		{
			Value = value;
			DisplayValue = displayValue;
		}

		public object Value { get; set; }
		public object DisplayValue { get; set; }

		internal string DisplayText
		{
			get { return Convert.ToString(DisplayValue ?? Value); }
		}
	}

	public class ValueItemCollection : IEnumerable<ValueItem>
	{
		private readonly List<ValueItem> m_List = new List<ValueItem>();

		public int Add(ValueItem item)
		{
			m_List.Add(item);
			return m_List.Count - 1;
		}

		public void Clear()
		{
			m_List.Clear();
		}

		public IEnumerator<ValueItem> GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_List.GetEnumerator();
		}
	}

	public class ValueItems
	{
		private readonly ValueItemCollection m_Values = new ValueItemCollection();

		public ValueItemCollection Values
		{
			get { return m_Values; }
		}
	}
	#endregion

	#region Styles and designer objects
	/// <summary>A cell style: colours, and Locked (the cell can't be edited).</summary>
	public class Style
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public bool Locked { get; set; }
	}

	public class PreviewInfo
	{
		public Point Location { get; set; }
		public Size Size { get; set; }
		public double ZoomFactor { get; set; }
	}

	public class PrintInfo
	{
		public PageSettings PageSettings { get; set; }
		public bool ShowOptionsDialog { get; set; }
	}

	public enum MarqueeEnum
	{
		DottedCellBorder,
		SolidCellBorder,
		HighlightCell,
		HighlightRow,
		HighlightRowRaiseCell,
		NoMarquee,
		FloatingEditor
	}

	public enum RowSizingEnum
	{
		None,
		AllRows
	}

	public enum LineStyleEnum
	{
		None,
		Single
	}

	public enum TabActionEnum
	{
		ControlNavigation,
		ColumnNavigation,
		GridNavigation
	}

	public enum DirectionAfterEnterEnum
	{
		MoveNone,
		MoveDown
	}
	#endregion

	#region Event arguments and handlers
	public class UnboundColumnFetchEventArgs : EventArgs
	{
		public UnboundColumnFetchEventArgs(int row, int col)
		{
			Row = row;
			Col = col;
		}

		/// <summary>The bound DataTable's row index.</summary>
		public int Row { get; private set; }
		public int Col { get; private set; }
		public object Value { get; set; }
	}

	public delegate void UnboundColumnFetchEventHandler(object sender, UnboundColumnFetchEventArgs e);

	public class BeforeColUpdateEventArgs : EventArgs
	{
		public BeforeColUpdateEventArgs(int colIndex, object oldValue)
		{
			ColIndex = colIndex;
			OldValue = oldValue;
		}

		public int ColIndex { get; private set; }
		public object OldValue { get; private set; }
		/// <summary>Set to keep the cell's old value.</summary>
		public bool Cancel { get; set; }
	}

	public delegate void BeforeColUpdateEventHandler(object sender, BeforeColUpdateEventArgs e);

	public class BeforeColEditEventArgs : EventArgs
	{
		public BeforeColEditEventArgs(int colIndex)
		{
			ColIndex = colIndex;
		}

		public int ColIndex { get; private set; }
		public bool Cancel { get; set; }
	}

	public delegate void BeforeColEditEventHandler(object sender, BeforeColEditEventArgs e);

	public class ColEventArgs : EventArgs
	{
		public ColEventArgs(int colIndex)
		{
			ColIndex = colIndex;
		}

		public int ColIndex { get; private set; }
	}

	public delegate void ColEventHandler(object sender, ColEventArgs e);

	public class RowColChangeEventArgs : EventArgs
	{
		public RowColChangeEventArgs(int lastRow)
		{
			LastRow = lastRow;
		}

		public int LastRow { get; private set; }
	}

	public delegate void RowColChangeEventHandler(object sender, RowColChangeEventArgs e);

	public class FetchCellStyleEventArgs : EventArgs
	{
		public FetchCellStyleEventArgs(int row, int col, Style cellStyle)
		{
			Row = row;
			Col = col;
			CellStyle = cellStyle;
		}

		public int Row { get; private set; }
		public int Col { get; private set; }
		public Style CellStyle { get; private set; }
	}

	public delegate void FetchCellStyleEventHandler(object sender, FetchCellStyleEventArgs e);

	public class FetchRowStyleEventArgs : EventArgs
	{
		public FetchRowStyleEventArgs(int row, Style cellStyle)
		{
			Row = row;
			CellStyle = cellStyle;
		}

		public int Row { get; private set; }
		public Style CellStyle { get; private set; }
	}

	public delegate void FetchRowStyleEventHandler(object sender, FetchRowStyleEventArgs e);

	/// <summary>
	/// This stub's FetchCellTips arguments carry no data, unlike the library's, which give the row
	/// and column under the mouse and let the handler set the tip text.
	/// </summary>
	public class FetchCellTipsEventArgs : EventArgs
	{
	}

	public delegate void FetchCellTipsEventHandler(object sender, FetchCellTipsEventArgs e);

	public class CancelEventArgs : EventArgs
	{
	}

	public delegate void CancelEventHandler(object sender, CancelEventArgs e);
	#endregion
}

namespace C1.Win.C1TrueDBGrid.Util
{
	/// <summary>Row divider lines (stored only).</summary>
	public class GridLines
	{
		public System.Drawing.Color Color { get; set; }
		public C1.Win.C1TrueDBGrid.LineStyleEnum Style { get; set; }
	}
}
