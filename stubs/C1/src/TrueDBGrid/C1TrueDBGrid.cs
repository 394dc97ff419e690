// Stand-in for ComponentOne's C1.Win.C1TrueDBGrid.C1TrueDBGrid (the True DBGrid control), which is not
// served. It is a System.Windows.Forms.DataGridView in virtual mode over one DataTable of a DataSet, with
// only the members 002_LorvaFen and 005_ZenvonoQG call. Look-and-feel setters are stored or ignored.
//
// ------------------------------------------------------------------------------------------------------
// THE PropBag FORMAT (the column list each form's .resx holds as "<grid>.PropBag")
// ------------------------------------------------------------------------------------------------------
// One column per line, in the grid's column order (Columns[0], Columns[1], ...). Lines are separated by
// new lines (or by ';'). Blank lines and lines starting with '#' are skipped. Fields are separated by '|';
// trailing fields may be left out:
//
//     Caption|DataField|Kind|Visible|Width|Locked|Display
//
//   Caption    the column's caption: Columns[i].Caption, and the name that Columns["x"] and
//              Splits[i].DisplayColumns["x"] look up.
//   DataField  the name of a column of the bound DataTable (a bound column: read from and written to
//              that row), or empty for an unbound column (its value comes from the UnboundColumnFetch
//              event, with e.Row = the bound DataTable's row index and e.Col = this column's index).
//   Kind       Text (default) | Button (a button cell; a click raises ButtonClick) | Combo (a drop-down
//              list: opening it raises ButtonClick, the list is Columns[i].ValueItems, a pick raises
//              ComboSelect) | Check (a check box). A bound column of type bool is a Check column anyway.
//   Visible    True (default) | False.
//   Width      width in pixels (default 100).
//   Locked     True | False (default): a locked column can't be edited.
//   Display    the column's on-screen position (its index in Splits[0].DisplayColumns), when it is shown
//              in another order than Columns; default: its place in the list. BeforeColUpdate's ColIndex
//              is this position.
//
//   A line that is just  *  stands for every column of the bound DataTable that no other line names (as
//   its DataField or its Caption), in table order, each as  Name|Name|Text|True . An empty or missing
//   PropBag is the same as a PropBag holding only  * , so a grid without a column list shows the bound
//   table's columns. Columns that the code names (Columns["x"], DisplayColumns["x"], a case "x" of an
//   UnboundColumnFetch handler) or reaches by index should be listed, since before SetDataBinding (and
//   for a table that lacks them) a  *  gives no columns.
//
//   Example:   Sku||Text|True|80
//              Description||Text|True|250
//              Qty|Qty|Text|True|50
//              Unit||Combo
//              *
//
// Rows: row i of the grid is row i of the bound DataTable (Rows[i]); the grid never sorts or filters.
// The grid follows the table's row additions and removals, and Rebind re-reads everything. With
// AllowAddNew one empty line follows the last row; RowCount is still the table's count (the line can't be
// edited until the code adds its table row), and Row is RowCount while the cursor is on that line.
// ------------------------------------------------------------------------------------------------------
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid.BaseGrid
{
	/// <summary>
	/// Base of the grid (callers cast the grid to Frame to read RowCount); the DataGridView underneath.
	/// </summary>
	public class Frame : DataGridView
	{
		/// <summary>The rows of the bound table: the new-row line (AllowAddNew) is not counted.</summary>
		public new int RowCount
		{
			get { return base.RowCount - NewRowLines; }
		}

		/// <summary>The rows shown, the new-row line included.</summary>
		internal int ViewRowCount
		{
			get { return base.RowCount; }
			set { base.RowCount = value; }
		}

		internal virtual int NewRowLines
		{
			get { return 0; }
		}
	}
}

namespace C1.Win.C1TrueDBGrid
{
	public class C1TrueDBGrid : C1.Win.C1TrueDBGrid.BaseGrid.Frame
	{
		#region Fields
		private object m_DataSource;
		private string m_DataMember = "";
		private DataTable m_Table;
		private string m_PropBag;
		private readonly List<ColumnSpec> m_Specs = new List<ColumnSpec>();
		private readonly C1DataColumnCollection m_Columns;
		private readonly SplitCollection m_Splits;
		private readonly SelectedRowCollection m_SelectedRows;
		private readonly Dictionary<long, object> m_UnboundValues = new Dictionary<long, object>();
		private int m_Row;
		private int m_Col;
		private bool m_BindingSuspended;
		private bool m_Syncing;
		private bool m_ColumnsBuilt;
		private bool m_AllowAddNew;

		// the edit in progress (BeforeColEdit .. CellValuePushed)
		private bool m_InUpdate;
		private int m_EditRow = -1;
		private int m_EditCol = -1;
		private object m_EditOldValue;
		private object m_PendingValue;
		private bool m_PendingRebind;
		private bool m_HasPending;
		private ComboBox m_EditCombo;
		#endregion

		public C1TrueDBGrid()
		{
			m_Columns = new C1DataColumnCollection(this);
			m_Splits = new SplitCollection(this);
			m_SelectedRows = new SelectedRowCollection(this);
			m_Splits.AddSplit(0);

			VirtualMode = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToOrderColumns = false;
			SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
			EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;

			PreviewInfo = new PreviewInfo();
			PrintInfo = new PrintInfo();
			Images = new List<Image>();
			RowDivider = new C1.Win.C1TrueDBGrid.Util.GridLines();
		}

		#region Events
		public event UnboundColumnFetchEventHandler UnboundColumnFetch;
		public event BeforeColUpdateEventHandler BeforeColUpdate;
		public event BeforeColEditEventHandler BeforeColEdit;
		public event RowColChangeEventHandler RowColChange;
		public event ColEventHandler ButtonClick;
		public event ColEventHandler ComboSelect;
		public event FetchCellStyleEventHandler FetchCellStyle;
		public event FetchRowStyleEventHandler FetchRowStyle;
		public event FetchCellTipsEventHandler FetchCellTips;
		/// <summary>Raised when the grid scrolls (the ComponentOne form with CancelEventArgs).</summary>
		public new event CancelEventHandler Scroll;
		#endregion

		#region Look-and-feel and designer properties (stored)
		/// <summary>Shows an empty line under the last row (it has no table row until the code adds one).</summary>
		public bool AllowAddNew
		{
			get { return m_AllowAddNew; }
			set
			{
				m_AllowAddNew = value;
				SyncRows(false);
			}
		}

		internal override int NewRowLines
		{
			get { return m_AllowAddNew && ViewRowCount > 0 ? 1 : 0; }
		}

		public bool AllowColSelect { get; set; }
		public bool AllowDrag { get; set; }
		public bool AllowFilter { get; set; }
		public bool AllowRowSelect { get; set; }
		public bool AllowSort { get; set; }
		public bool AllowVerticalSplit { get; set; }
		public bool EmptyRows { get; set; }
		public bool ExtendRightColumn { get; set; }
		public bool FetchRowStyles { get; set; }
		public bool TabAcrossSplits { get; set; }
		public bool WrapCellPointer { get; set; }
		public bool ScrollTips { get; set; }
		public bool DataChanged { get; set; }
		public int CaptionHeight { get; set; }
		public int RecordSelectorWidth { get; set; }
		public string GroupByCaption { get; set; }
		public Color CollapseColor { get; set; }
		public Color ExpandColor { get; set; }
		public Color RowSubDividerColor { get; set; }
		public MarqueeEnum MarqueeStyle { get; set; }
		public TabActionEnum TabAction { get; set; }
		public DirectionAfterEnterEnum DirectionAfterEnter { get; set; }
		public Style CaptionStyle { get; set; }
		public Style EditorStyle { get; set; }
		public Style EvenRowStyle { get; set; }
		public Style OddRowStyle { get; set; }
		public Style FilterBarStyle { get; set; }
		public Style FooterStyle { get; set; }
		public Style GroupStyle { get; set; }
		public Style HeadingStyle { get; set; }
		public Style HighLightRowStyle { get; set; }
		public Style InactiveStyle { get; set; }
		public Style RecordSelectorStyle { get; set; }
		public Style SelectedStyle { get; set; }
		public Style Style { get; set; }
		public C1.Win.C1TrueDBGrid.Util.GridLines RowDivider { get; private set; }
		public List<Image> Images { get; private set; }
		public PreviewInfo PreviewInfo { get; private set; }
		public PrintInfo PrintInfo { get; private set; }

		public bool AllowColMove
		{
			get { return AllowUserToOrderColumns; }
			set { AllowUserToOrderColumns = value; }
		}

		public RowSizingEnum AllowRowSizing
		{
			get { return AllowUserToResizeRows ? RowSizingEnum.AllRows : RowSizingEnum.None; }
			set { AllowUserToResizeRows = value != RowSizingEnum.None; }
		}

		public bool AlternatingRows
		{
			get { return AlternatingRowsDefaultCellStyle.BackColor == Color.FromArgb(240, 240, 240); }
			set { AlternatingRowsDefaultCellStyle.BackColor = value ? Color.FromArgb(240, 240, 240) : Color.Empty; }
		}

		public bool RecordSelectors
		{
			get { return RowHeadersVisible; }
			set { RowHeadersVisible = value; }
		}

		public bool ColumnHeaders
		{
			get { return ColumnHeadersVisible; }
			set { ColumnHeadersVisible = value; }
		}

		public int RowHeight
		{
			get { return RowTemplate.Height; }
			set
			{
				if (value <= 0)
					return;
				RowTemplate.Height = value;
				// Mono's DataGridView draws no cell text in a row lower than the font's height + 5 px: there
				// the text may reach past the cell's top and bottom, centred in the row
				RowTemplate.DefaultCellStyle.Padding = value < Font.Height + 5
					? new Padding(0, -Font.Height / 2, 0, -Font.Height / 2) : Padding.Empty;
			}
		}

		/// <summary>The column list in the format described at the top of this file.</summary>
		public string PropBag
		{
			get { return m_PropBag; }
			set
			{
				m_PropBag = value;
				ParsePropBag(value);
				BuildColumns();
			}
		}
		#endregion

		#region Collections
		public new C1DataColumnCollection Columns { get { return m_Columns; } }
		public SplitCollection Splits { get { return m_Splits; } }
		/// <summary>The indexes of the selected rows (rows chosen with the record selectors).</summary>
		public new SelectedRowCollection SelectedRows { get { return m_SelectedRows; } }
		internal DataTable Table { get { return m_Table; } }
		#endregion

		#region Binding
		public void SetDataBinding(object dataSource, string dataMember)
		{
			SetDataBinding(dataSource, dataMember, false);
		}

		/// <summary>
		/// Binds the grid to the table dataMember of a DataSet (or to a DataTable). holdFields keeps the
		/// column list; without it the list is laid out anew from the PropBag and the table.
		/// </summary>
		public void SetDataBinding(object dataSource, string dataMember, bool holdFields)
		{
			EndPendingEdit();
			DataTable table = ResolveTable(dataSource, dataMember);
			bool bTableChanged = !ReferenceEquals(table, m_Table);
			Unhook();
			m_DataSource = dataSource;
			m_DataMember = dataMember ?? "";
			m_Table = table;
			Hook();
			if (!holdFields || bTableChanged || !m_ColumnsBuilt)
				BuildColumns();
			Rebind(true);
		}

		/// <summary>Re-reads the bound table: row count and every value (unbound columns are fetched again).</summary>
		public void Rebind(bool holdFields)
		{
			if (m_InUpdate)
			{
				m_PendingRebind = true;
				return;
			}
			// the DataSet may hold a new table under the bound name by now
			DataTable table = m_DataSource == null ? m_Table : ResolveTable(m_DataSource, m_DataMember);
			if (!ReferenceEquals(table, m_Table))
			{
				Unhook();
				m_Table = table;
				Hook();
			}
			if (!holdFields)
				BuildColumns();
			m_UnboundValues.Clear();
			SyncRows(true);
		}

		public void SuspendBinding()
		{
			m_BindingSuspended = true;
		}

		public void ResumeBinding()
		{
			m_BindingSuspended = false;
			SyncRows(true);
		}

		/// <summary>Ends the edit in progress and writes it to the table.</summary>
		public void UpdateData()
		{
			if (IsCurrentCellInEditMode)
				EndEdit();
		}

		private static DataTable ResolveTable(object dataSource, string dataMember)
		{
			DataSet ds = dataSource as DataSet;
			if (ds != null)
			{
				if (string.IsNullOrEmpty(dataMember))
					return ds.Tables.Count > 0 ? ds.Tables[0] : null;
				return ds.Tables[dataMember];
			}
			DataTable dt = dataSource as DataTable;
			if (dt != null)
				return dt;
			DataView dv = dataSource as DataView;
			if (dv != null)
				return dv.Table;
			return null;
		}

		private void Hook()
		{
			if (m_Table == null)
				return;
			m_Table.RowChanged += Table_RowChanged;
			m_Table.RowDeleted += Table_RowChanged;
			m_Table.TableCleared += Table_TableCleared;
		}

		private void Unhook()
		{
			if (m_Table == null)
				return;
			m_Table.RowChanged -= Table_RowChanged;
			m_Table.RowDeleted -= Table_RowChanged;
			m_Table.TableCleared -= Table_TableCleared;
		}

		private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add || e.Action == DataRowAction.Delete || e.Action == DataRowAction.Commit
				|| e.Action == DataRowAction.Rollback)
				SyncRows(false);
			else if (!m_BindingSuspended && !m_InUpdate)
				Invalidate();
		}

		private void Table_TableCleared(object sender, DataTableClearEventArgs e)
		{
			SyncRows(false);
		}

		/// <summary>Makes the view's row count follow the table; all values are read again on paint.</summary>
		private void SyncRows(bool bClearCache)
		{
			if (m_BindingSuspended || m_Syncing)
				return;
			if (m_InUpdate)
			{
				m_PendingRebind = true;
				return;
			}
			m_Syncing = true;
			try
			{
				if (bClearCache)
					m_UnboundValues.Clear();
				int iRows = m_Table == null ? 0 : m_Table.Rows.Count;
				if (m_AllowAddNew && m_Table != null)
					iRows++;
				if (base.Columns.Count == 0)
					iRows = 0;
				if (ViewRowCount != iRows)
				{
					if (IsCurrentCellInEditMode)
						CancelEdit();
					ViewRowCount = iRows;
				}
				if (m_Row >= iRows && iRows > 0)
					m_Row = iRows - 1;
				Invalidate();
			}
			finally
			{
				m_Syncing = false;
			}
		}
		#endregion

		#region Columns from the PropBag
		internal class ColumnSpec
		{
			public string Caption;
			public string DataField;
			public string Kind;
			public bool Visible = true;
			public int Width = 100;
			public bool Locked;
			public int Display = -1;
			public bool Star;
		}

		private void ParsePropBag(string strPropBag)
		{
			m_Specs.Clear();
			if (string.IsNullOrEmpty(strPropBag) || strPropBag.Trim().Length == 0)
			{
				m_Specs.Add(new ColumnSpec { Star = true });
				return;
			}
			foreach (string strRaw in strPropBag.Split(new[] { '\r', '\n', ';' }))
			{
				string strLine = strRaw.Trim();
				if (strLine.Length == 0 || strLine.StartsWith("#"))
					continue;
				if (strLine == "*")
				{
					m_Specs.Add(new ColumnSpec { Star = true });
					continue;
				}
				string[] parts = strLine.Split('|');
				ColumnSpec spec = new ColumnSpec();
				spec.Caption = parts[0].Trim();
				spec.DataField = parts.Length > 1 ? parts[1].Trim() : "";
				spec.Kind = parts.Length > 2 && parts[2].Trim().Length > 0 ? parts[2].Trim() : "Text";
				if (parts.Length > 3 && parts[3].Trim().Length > 0)
					spec.Visible = !string.Equals(parts[3].Trim(), "False", StringComparison.OrdinalIgnoreCase);
				int iWidth;
				if (parts.Length > 4 && int.TryParse(parts[4].Trim(), out iWidth))
					spec.Width = iWidth;
				if (parts.Length > 5)
					spec.Locked = string.Equals(parts[5].Trim(), "True", StringComparison.OrdinalIgnoreCase);
				int iDisplay;
				if (parts.Length > 6 && int.TryParse(parts[6].Trim(), out iDisplay))
					spec.Display = iDisplay;
				m_Specs.Add(spec);
			}
		}

		/// <summary>Lays out the columns from the PropBag lines and the bound table.</summary>
		private void BuildColumns()
		{
			if (m_Specs.Count == 0)
				ParsePropBag(m_PropBag);

			List<ColumnSpec> specs = new List<ColumnSpec>();
			HashSet<string> named = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			foreach (ColumnSpec s in m_Specs)
			{
				if (s.Star)
					continue;
				if (!string.IsNullOrEmpty(s.DataField))
					named.Add(s.DataField);
				if (!string.IsNullOrEmpty(s.Caption))
					named.Add(s.Caption);
			}
			foreach (ColumnSpec s in m_Specs)
			{
				if (!s.Star)
				{
					specs.Add(s);
					continue;
				}
				if (m_Table == null)
					continue;
				foreach (DataColumn dc in m_Table.Columns)
				{
					if (named.Contains(dc.ColumnName))
						continue;
					specs.Add(new ColumnSpec { Caption = dc.ColumnName, DataField = dc.ColumnName, Kind = "Text" });
				}
			}

			// keep the column objects (ValueItems, visibility) of captions that stay
			Dictionary<string, C1DataColumn> old = new Dictionary<string, C1DataColumn>();
			foreach (C1DataColumn c in m_Columns)
				if (!old.ContainsKey(c.Caption))
					old[c.Caption] = c;

			if (IsCurrentCellInEditMode)
				CancelEdit();
			ViewRowCount = 0;
			base.Columns.Clear();
			m_Columns.Clear();
			foreach (ColumnSpec s in specs)
			{
				C1DataColumn col;
				if (!old.TryGetValue(s.Caption, out col) || m_Columns.Contains(col))
					col = new C1DataColumn(this);
				col.Caption = s.Caption;
				col.DataField = s.DataField ?? "";
				col.Kind = s.Kind;
				col.Locked = s.Locked;
				if (m_Table != null && col.DataField.Length > 0 && m_Table.Columns.Contains(col.DataField)
					&& m_Table.Columns[col.DataField].DataType == typeof(bool) && s.Kind == "Text")
					col.Kind = "Check";
				m_Columns.Add(col);
				base.Columns.Add(MakeViewColumn(col, s));
			}
			m_Splits.ColumnsRebuilt(specs);
			ApplySplits();
			m_ColumnsBuilt = true;
		}

		private DataGridViewColumn MakeViewColumn(C1DataColumn col, ColumnSpec s)
		{
			DataGridViewColumn vc;
			switch ((col.Kind ?? "Text").ToLowerInvariant())
			{
				case "button":
					vc = new DataGridViewButtonColumn();
					break;
				case "combo":
					DataGridViewComboBoxColumn cbo = new DataGridViewComboBoxColumn();
					cbo.DisplayStyle = DataGridViewComboBoxDisplayStyle.DropDownButton;
					vc = cbo;
					break;
				case "check":
					vc = new DataGridViewCheckBoxColumn();
					break;
				default:
					vc = new DataGridViewTextBoxColumn();
					break;
			}
			vc.HeaderText = col.Caption;
			vc.Name = col.Caption;
			vc.Width = s.Width > 0 ? s.Width : 100;
			vc.SortMode = DataGridViewColumnSortMode.NotSortable;
			vc.ReadOnly = col.Locked;
			vc.Tag = col;
			col.ViewColumn = vc;
			return vc;
		}

		/// <summary>Shows the columns that a split shows; with two splits the left split's columns come first and stay frozen.</summary>
		internal void ApplySplits()
		{
			for (int i = 0; i < m_Columns.Count; i++)
			{
				DataGridViewColumn vc = m_Columns[i].ViewColumn;
				if (vc == null)
					continue;
				vc.Frozen = false;
			}
			int iDisplay = 0;
			// a column is shown when some split shows it
			for (int i = 0; i < m_Columns.Count; i++)
			{
				C1DataColumn col = m_Columns[i];
				DataGridViewColumn vc = col.ViewColumn;
				if (vc == null || vc.DataGridView != this)
					continue;
				bool bShown = false;
				for (int k = 0; k < m_Splits.Count; k++)
				{
					C1DisplayColumn dc = m_Splits[k].DisplayColumns.Find(col);
					if (dc != null && dc.Visible)
						bShown = true;
				}
				try { vc.Visible = bShown; } catch (InvalidOperationException) { }
			}
			if (m_Splits.Count == 1)
			{
				// in the order of the split's display columns: unless they are, each in turn is moved
				// behind all others (Mono's DataGridView puts columns of equal DisplayIndex in index
				// order, so it gets a position past the end)
				int iLast = -1;
				bool bInOrder = true;
				foreach (C1DisplayColumn dc in m_Splits[0].DisplayColumns)
				{
					DataGridViewColumn vc = dc.DataColumn.ViewColumn;
					if (vc == null || vc.DataGridView != this)
						continue;
					bInOrder = bInOrder && vc.DisplayIndex > iLast;
					iLast = vc.DisplayIndex;
				}
				for (int i = 0; !bInOrder && i < m_Splits[0].DisplayColumns.Count; i++)
				{
					DataGridViewColumn vc = m_Splits[0].DisplayColumns[i].DataColumn.ViewColumn;
					if (vc == null || vc.DataGridView != this)
						continue;
					try { vc.DisplayIndex = base.Columns.Count + i; }
					catch (ArgumentOutOfRangeException) { vc.DisplayIndex = base.Columns.Count - 1; }
					catch (InvalidOperationException) { }
				}
			}
			else
			{
				foreach (C1DisplayColumn dc in m_Splits[0].DisplayColumns)
				{
					DataGridViewColumn vc = dc.DataColumn.ViewColumn;
					if (vc == null || vc.DataGridView != this || !dc.Visible)
						continue;
					try { vc.DisplayIndex = iDisplay++; vc.Frozen = true; } catch (InvalidOperationException) { }
				}
			}
		}
		#endregion

		#region Values
		internal object GetCellValue(int iRow, int iCol)
		{
			if (iCol < 0 || iCol >= m_Columns.Count)
				return null;
			C1DataColumn col = m_Columns[iCol];
			if (col.DataField.Length > 0)
			{
				DataRow dr = GetRow(iRow);
				if (dr == null || m_Table == null || !m_Table.Columns.Contains(col.DataField))
					return null;
				object o = dr[col.DataField];
				return o == DBNull.Value ? null : o;
			}
			object v;
			if (m_UnboundValues.TryGetValue(Key(iRow, iCol), out v))
				return v;
			if (m_Table == null || iRow < 0 || iRow >= m_Table.Rows.Count)
				return null;
			UnboundColumnFetchEventArgs e = new UnboundColumnFetchEventArgs(iRow, iCol);
			if (UnboundColumnFetch != null)
				UnboundColumnFetch(this, e);
			return e.Value;
		}

		internal void SetCellValue(int iRow, int iCol, object value)
		{
			if (iCol < 0 || iCol >= m_Columns.Count)
				return;
			C1DataColumn col = m_Columns[iCol];
			if (col.DataField.Length > 0)
			{
				DataRow dr = GetRow(iRow);
				if (dr == null || !m_Table.Columns.Contains(col.DataField))
					return;
				dr[col.DataField] = ToColumnType(value, m_Table.Columns[col.DataField].DataType);
			}
			else
			{
				m_UnboundValues[Key(iRow, iCol)] = value;
			}
			if (iRow >= 0 && iRow < ViewRowCount && !m_InUpdate)
				InvalidateCell(iCol, iRow);
		}

		private DataRow GetRow(int iRow)
		{
			if (m_Table == null || iRow < 0 || iRow >= m_Table.Rows.Count)
				return null;
			DataRow dr = m_Table.Rows[iRow];
			if (dr.RowState == DataRowState.Deleted || dr.RowState == DataRowState.Detached)
				return null;
			return dr;
		}

		private static long Key(int iRow, int iCol)
		{
			return ((long)iRow << 20) | (uint)iCol;
		}

		private static object ToColumnType(object value, Type type)
		{
			if (value == null || value == DBNull.Value)
				return DBNull.Value;
			if (type.IsInstanceOfType(value))
				return value;
			string s = value as string;
			if (s != null && s.Length == 0 && type != typeof(string))
				return DBNull.Value;
			if (type == typeof(bool) && s != null)
				return bool.Parse(s);
			return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
		}

		/// <summary>The value of the column with this caption in a row of the bound table.</summary>
		public object this[int row, string colName]
		{
			get { return GetCellValue(row, m_Columns.IndexOf(m_Columns[colName])); }
		}

		/// <summary>The current row's value of a column; during BeforeColUpdate, the value being entered.</summary>
		internal object GetColumnValue(C1DataColumn col)
		{
			int iCol = m_Columns.IndexOf(col);
			if ((m_InUpdate || m_HasPending) && iCol == m_EditCol && m_Row == m_EditRow)
				return m_PendingValue;
			return GetCellValue(m_Row, iCol);
		}

		internal void SetColumnValue(C1DataColumn col, object value)
		{
			int iCol = m_Columns.IndexOf(col);
			if (m_InUpdate && iCol == m_EditCol && m_Row == m_EditRow)
			{
				m_PendingValue = value;
				return;
			}
			SetCellValue(m_Row, iCol, value);
		}
		#endregion

		#region Position
		/// <summary>The current row: an index into the bound DataTable's rows.</summary>
		public int Row
		{
			get { return m_Row; }
			set
			{
				m_Row = value;
				MoveCurrentCell();
			}
		}

		/// <summary>The current column's index.</summary>
		public int Col
		{
			get { return m_Col; }
			set
			{
				m_Col = value;
				MoveCurrentCell();
			}
		}

		/// <summary>Moves to a row (a bookmark is a row index).</summary>
		public int Bookmark
		{
			get { return m_Row; }
			set { Row = value; }
		}

		public void MoveFirst()
		{
			Row = 0;
		}

		public void MoveNext()
		{
			Row = m_Row + 1;
		}

		private void MoveCurrentCell()
		{
			if (m_Row < 0 || m_Row >= ViewRowCount)
				return;
			int iCol = m_Col;
			if (iCol < 0 || iCol >= base.Columns.Count || !base.Columns[iCol].Visible)
			{
				iCol = -1;
				for (int i = 0; i < base.Columns.Count; i++)
					if (base.Columns[i].Visible) { iCol = i; break; }
			}
			if (iCol < 0)
				return;
			try
			{
				if (CurrentCell == null || CurrentCell.RowIndex != m_Row || CurrentCell.ColumnIndex != iCol)
					CurrentCell = base[iCol, m_Row];
			}
			catch (InvalidOperationException) { }
			catch (ArgumentException) { }
		}

		/// <summary>The top of a row in client coordinates.</summary>
		public int RowTop(int row)
		{
			if (row >= 0 && row < ViewRowCount)
			{
				Rectangle r = GetRowDisplayRectangle(row, false);
				if (r.Height > 0)
					return r.Top;
			}
			int iFirst = FirstDisplayedScrollingRowIndex < 0 ? 0 : FirstDisplayedScrollingRowIndex;
			return (ColumnHeadersVisible ? ColumnHeadersHeight : 0) + (row - iFirst) * RowTemplate.Height;
		}

		/// <summary>The row at a y position in client coordinates, or -1.</summary>
		public int RowContaining(int y)
		{
			for (int i = 0; i < base.Columns.Count; i++)
			{
				if (!base.Columns[i].Visible)
					continue;
				Rectangle r = GetColumnDisplayRectangle(i, false);
				if (r.Width == 0)
					continue;
				return HitTest(r.Left + 1, y).RowIndex;
			}
			return -1;
		}

		/// <summary>The cell at a point in client coordinates; false when the point is not over a cell.</summary>
		public bool CellContaining(int x, int y, out int rowAt, out int colAt)
		{
			HitTestInfo hit = HitTest(x, y);
			rowAt = hit.RowIndex;
			colAt = hit.ColumnIndex;
			return hit.Type == DataGridViewHitTestType.Cell;
		}

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			if (CurrentCell == null)
				return;
			int iLastRow = m_Row, iLastCol = m_Col;
			m_Row = CurrentCell.RowIndex;
			m_Col = CurrentCell.ColumnIndex;
			if ((iLastRow != m_Row || iLastCol != m_Col) && RowColChange != null)
				RowColChange(this, new RowColChangeEventArgs(iLastRow));
		}

		protected override void OnScroll(ScrollEventArgs e)
		{
			base.OnScroll(e);
			if (Scroll != null)
				Scroll(this, new CancelEventArgs());
		}
		#endregion

		#region Virtual mode: values, styles and editing
		protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
		{
			base.OnCellValueNeeded(e);
			object v = null;
			try
			{
				v = GetCellValue(e.RowIndex, e.ColumnIndex);
			}
			catch (Exception) { }
			C1DataColumn col = e.ColumnIndex < m_Columns.Count ? m_Columns[e.ColumnIndex] : null;
			if (col != null && col.ViewColumn is DataGridViewCheckBoxColumn)
			{
				bool b;
				v = v is bool ? v : (v != null && bool.TryParse(v.ToString(), out b) ? (object)b : false);
			}
			else if (col != null && col.ViewColumn is DataGridViewComboBoxColumn)
			{
				DataGridViewComboBoxColumn cbo = (DataGridViewComboBoxColumn)col.ViewColumn;
				string s = v == null ? "" : v.ToString();
				if (!cbo.Items.Contains(s))
					cbo.Items.Add(s);
				v = s;
			}
			else if (v != null && col != null && col.ViewColumn is DataGridViewButtonColumn)
			{
				v = v.ToString();
			}
			e.Value = v;
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			Style style = FetchStyle(e.RowIndex, e.ColumnIndex);
			if (style == null)
				return;
			if (!style.BackColor.IsEmpty)
				e.CellStyle.BackColor = style.BackColor;
			if (!style.ForeColor.IsEmpty)
				e.CellStyle.ForeColor = style.ForeColor;
		}

		/// <summary>Asks FetchRowStyle (when FetchRowStyles is on) and FetchCellStyle for a cell's style.</summary>
		private Style FetchStyle(int iRow, int iCol)
		{
			if ((FetchRowStyle == null || !FetchRowStyles) && FetchCellStyle == null)
				return null;
			Style style = new Style();
			try
			{
				if (FetchRowStyle != null && FetchRowStyles)
					FetchRowStyle(this, new FetchRowStyleEventArgs(iRow, style));
				if (FetchCellStyle != null)
					FetchCellStyle(this, new FetchCellStyleEventArgs(iRow, iCol, style));
			}
			catch (Exception) { }
			return style;
		}

		protected override void OnCellToolTipTextNeeded(DataGridViewCellToolTipTextNeededEventArgs e)
		{
			base.OnCellToolTipTextNeeded(e);
			if (FetchCellTips != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
				FetchCellTips(this, new FetchCellTipsEventArgs());
		}

		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			base.OnCellBeginEdit(e);
			if (e.Cancel)
				return;
			C1DataColumn col = e.ColumnIndex < m_Columns.Count ? m_Columns[e.ColumnIndex] : null;
			if (col == null || col.Locked || GetRow(e.RowIndex) == null)
			{
				e.Cancel = true;
				return;
			}
			Style style = FetchStyle(e.RowIndex, e.ColumnIndex);
			if (style != null && style.Locked)
			{
				e.Cancel = true;
				return;
			}
			m_Row = e.RowIndex;
			m_Col = e.ColumnIndex;
			if (BeforeColEdit != null)
			{
				BeforeColEditEventArgs be = new BeforeColEditEventArgs(e.ColumnIndex);
				BeforeColEdit(this, be);
				if (be.Cancel)
				{
					e.Cancel = true;
					return;
				}
			}
			m_EditRow = e.RowIndex;
			m_EditCol = e.ColumnIndex;
			m_EditOldValue = GetCellValue(e.RowIndex, e.ColumnIndex);
		}

		/// <summary>
		/// An edited value is being written: BeforeColUpdate sees the old value (OldValue) and the new one
		/// (Columns[ColIndex].Value, which the handler may change); Cancel keeps the old value.
		/// </summary>
		protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
		{
			base.OnCellValuePushed(e);
			if (e.RowIndex != m_EditRow || e.ColumnIndex != m_EditCol)
			{
				SafeSet(e.RowIndex, e.ColumnIndex, e.Value);
				return;
			}
			m_PendingValue = e.Value;
			if (BeforeColUpdate != null)
			{
				int iDisplay = m_Splits[0].DisplayColumns.Items.IndexOf(m_Splits[0].DisplayColumns.Find(m_Columns[e.ColumnIndex]));
				BeforeColUpdateEventArgs bu = new BeforeColUpdateEventArgs(iDisplay < 0 ? e.ColumnIndex : iDisplay, m_EditOldValue);
				m_InUpdate = true;
				try
				{
					BeforeColUpdate(this, bu);
				}
				finally
				{
					m_InUpdate = false;
				}
				if (bu.Cancel)
					return;
			}
			SafeSet(e.RowIndex, e.ColumnIndex, m_PendingValue);
		}

		private void SafeSet(int iRow, int iCol, object value)
		{
			try
			{
				SetCellValue(iRow, iCol, value);
			}
			catch (FormatException) { }
			catch (InvalidCastException) { }
			catch (OverflowException) { }
			catch (ArgumentException) { }
		}

		protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
		{
			base.OnCellEndEdit(e);
			EndPendingEdit();
		}

		private void EndPendingEdit()
		{
			m_EditRow = -1;
			m_EditCol = -1;
			m_HasPending = false;
			m_PendingValue = null;
			m_EditOldValue = null;
			if (m_EditCombo != null)
			{
				m_EditCombo.DropDown -= EditCombo_DropDown;
				m_EditCombo.SelectionChangeCommitted -= EditCombo_SelectionChangeCommitted;
				m_EditCombo = null;
			}
			if (m_PendingRebind)
			{
				m_PendingRebind = false;
				Rebind(true);
			}
			else
			{
				Invalidate();
			}
		}

		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
		{
			// values that don't fit a cell type are shown as they are; no dialog
			e.ThrowException = false;
			e.Cancel = false;
		}

		protected override void OnCellContentClick(DataGridViewCellEventArgs e)
		{
			base.OnCellContentClick(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.ColumnIndex >= m_Columns.Count)
				return;
			if (m_Columns[e.ColumnIndex].ViewColumn is DataGridViewButtonColumn)
			{
				m_Row = e.RowIndex;
				m_Col = e.ColumnIndex;
				if (ButtonClick != null)
					ButtonClick(this, new ColEventArgs(e.ColumnIndex));
			}
		}

		protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
		{
			base.OnEditingControlShowing(e);
			ComboBox cbo = e.Control as ComboBox;
			if (cbo == null || m_EditCol < 0)
				return;
			m_EditCombo = cbo;
			cbo.DropDown += EditCombo_DropDown;
			cbo.SelectionChangeCommitted += EditCombo_SelectionChangeCommitted;
		}

		private void EditCombo_DropDown(object sender, EventArgs e)
		{
			int iCol = m_EditCol;
			if (iCol < 0)
				return;
			if (ButtonClick != null)
				ButtonClick(this, new ColEventArgs(iCol));
			// the list is the column's ValueItems (as the ButtonClick handler left them)
			ComboBox cbo = (ComboBox)sender;
			object current = cbo.SelectedItem ?? cbo.Text;
			cbo.Items.Clear();
			foreach (ValueItem vi in m_Columns[iCol].ValueItems.Values)
				cbo.Items.Add(vi.DisplayText);
			if (current != null && current.ToString().Length > 0 && !cbo.Items.Contains(current.ToString()))
				cbo.Items.Insert(0, current.ToString());
			if (current != null)
				cbo.SelectedItem = current.ToString();
		}

		private void EditCombo_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int iCol = m_EditCol;
			if (iCol < 0)
				return;
			ComboBox cbo = (ComboBox)sender;
			string strDisplay = cbo.SelectedItem == null ? "" : cbo.SelectedItem.ToString();
			DataGridViewComboBoxColumn vc = m_Columns[iCol].ViewColumn as DataGridViewComboBoxColumn;
			if (vc != null && !vc.Items.Contains(strDisplay))
				vc.Items.Add(strDisplay);
			NotifyCurrentCellDirty(true);
			// until the edit ends, the column's Value is the item picked
			m_PendingValue = strDisplay;
			m_HasPending = true;
			if (ComboSelect != null)
				ComboSelect(this, new ColEventArgs(iCol));
		}

		#endregion

		#region Splits
		public void InsertHorizontalSplit(int index)
		{
			m_Splits.AddSplit(index);
			ApplySplits();
		}

		public void RemoveHorizontalSplit(int index)
		{
			if (m_Splits.Count > 1)
				m_Splits.RemoveSplit(index);
			ApplySplits();
		}
		#endregion

		#region Exports
		/// <summary>Writes the shown columns and all rows to an Excel file (.xls or .xlsx by its extension).</summary>
		public void ExportToExcel(string fileName)
		{
			EndPendingEdit();
			C1.C1Excel.C1XLBook book = new C1.C1Excel.C1XLBook();
			C1.C1Excel.XLSheet sheet = book.Sheets[0];
			List<int> cols = ShownColumns();
			for (int c = 0; c < cols.Count; c++)
				sheet[0, c].Value = m_Columns[cols[c]].Caption;
			int iRows = m_Table == null ? 0 : m_Table.Rows.Count;
			for (int r = 0; r < iRows; r++)
				for (int c = 0; c < cols.Count; c++)
					sheet[r + 1, c].Value = GetCellValue(r, cols[c]);
			book.Save(fileName);
		}

		/// <summary>Writes the shown columns and all rows to a PDF file as a table.</summary>
		public void ExportToPDF(string fileName)
		{
			EndPendingEdit();
			List<int> cols = ShownColumns();
			List<string[]> rows = new List<string[]>();
			string[] head = new string[cols.Count];
			float[] widths = new float[cols.Count];
			for (int c = 0; c < cols.Count; c++)
			{
				head[c] = m_Columns[cols[c]].Caption;
				widths[c] = m_Columns[cols[c]].ViewColumn == null ? 100 : m_Columns[cols[c]].ViewColumn.Width;
			}
			int iRows = m_Table == null ? 0 : m_Table.Rows.Count;
			for (int r = 0; r < iRows; r++)
			{
				string[] line = new string[cols.Count];
				for (int c = 0; c < cols.Count; c++)
				{
					object v = GetCellValue(r, cols[c]);
					line[c] = v == null ? "" : Convert.ToString(v, CultureInfo.CurrentCulture);
				}
				rows.Add(line);
			}
			C1.C1Report.PdfTableWriter.Write(fileName, Text, head, widths, rows);
		}

		private List<int> ShownColumns()
		{
			List<int> cols = new List<int>();
			for (int i = 0; i < m_Columns.Count; i++)
			{
				DataGridViewColumn vc = m_Columns[i].ViewColumn;
				if (vc == null || vc.Visible)
					cols.Add(i);
			}
			return cols;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Unhook();
			base.Dispose(disposing);
		}
	}
}
