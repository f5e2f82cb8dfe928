// Stand-in for the DevExpress XtraGrid (GridControl, GridView, BandedGridView, columns and bands): the MainView shows
// the DataSource's rows through an inner DataGridView in virtual mode; band captions are painted above the headers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
	public class GridControl : Control, ISupportInitialize
	{
		internal readonly InnerGrid grid = new InnerGrid();
		BaseView main;
		object source;
		public GridControl()
		{
			grid.Owner = this;
			grid.Dock = DockStyle.Fill;
			Controls.Add(grid);
			Size = new Size(400, 200);
		}
		public BaseView MainView { get { return main; } set { main = value; value.GridControl = this; View?.SetData(); } }
		public object DataSource { get { return source; } set { source = value; View?.SetData(); } }
		public List<BaseView> ViewCollection { get; } = new List<BaseView>();
		public IDXMenuManager MenuManager { get; set; }
		internal GridView View => main as GridView;
		internal void DoubleClicked(MouseEventArgs e) { OnMouseDoubleClick(new MouseEventArgs(e.Button, e.Clicks, e.X + grid.Left, e.Y + grid.Top, e.Delta)); }
		protected override void OnContextMenuStripChanged(EventArgs e) { grid.ContextMenuStrip = ContextMenuStrip; base.OnContextMenuStripChanged(e); }
		public void BeginInit() { }
		public void EndInit() { View?.Refresh(); }
	}

	internal class InnerGrid : DataGridView
	{
		internal GridControl Owner;
		internal bool filling;
		public InnerGrid()
		{
			VirtualMode = true;
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			RowHeadersWidth = 24;
			BackgroundColor = SystemColors.Window;
			ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		}
		GridView View => Owner.View;
		GridColumn Col(int index) { return (GridColumn)Columns[index].Tag; }
		protected override bool IsInputKey(Keys keyData) { return keyData == Keys.Return || base.IsInputKey(keyData); }
		protected override void OnKeyDown(KeyEventArgs e)
		{
			View?.RaiseKeyDown(e);
			if (!e.Handled && e.KeyCode != Keys.Return)
			{
				base.OnKeyDown(e);
			}
		}
		protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e) { e.Value = View.GetRowCellDisplayText(e.RowIndex, Col(e.ColumnIndex)); }
		protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
		{
			DataRow row = View.GetDataRow(e.RowIndex);
			string field = Col(e.ColumnIndex).FieldName;
			try
			{
				// A value that fails to convert leaves the field as it was and shows nothing,
				// whereas DevExpress reports an invalid value to the user.
				row[field] = Convert.ToString(e.Value) == "" ? DBNull.Value : Convert.ChangeType(e.Value, row.Table.Columns[field].DataType);
			}
			catch (Exception)
			{
			}
		}
		protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
		{
			GridColumn col = Col(e.ColumnIndex);
			e.Cancel = !View.OptionsBehavior.Editable || !col.OptionsColumn.AllowEdit || View.GetDataRow(e.RowIndex)?.Table.Columns.Contains(col.FieldName) != true;
			base.OnCellBeginEdit(e);
		}
		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}
			GridColumn col = Col(e.ColumnIndex);
			// Only the column's cell back and fore colors reach the event, and only those two
			// colors, as handlers set them, are applied. Fonts and other appearance settings are
			// ignored here, unlike DevExpress.
			RowCellStyleEventArgs args = new RowCellStyleEventArgs(e.RowIndex, col, new AppearanceObject { BackColor = col.AppearanceCell.BackColor, ForeColor = col.AppearanceCell.ForeColor });
			View.RaiseRowCellStyle(args);
			if (!args.Appearance.BackColor.IsEmpty)
			{
				e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = args.Appearance.BackColor;
			}
			if (!args.Appearance.ForeColor.IsEmpty)
			{
				e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = args.Appearance.ForeColor;
			}
		}
		protected override void OnCurrentCellChanged(EventArgs e)
		{
			if (!filling && CurrentCell != null && View != null)
			{
				View.focused = CurrentCell.RowIndex;
			}
			base.OnCurrentCellChanged(e);
		}
		protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
		{
			// A right click on an unselected cell makes it current in this stub, so the focused
			// row follows the context menu. A DevExpress GridView leaves the focused row where it
			// was.
			if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0 && !this[e.ColumnIndex, e.RowIndex].Selected)
			{
				CurrentCell = this[e.ColumnIndex, e.RowIndex];
			}
			base.OnCellMouseDown(e);
		}
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			Owner.DoubleClicked(e);
		}
		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			base.OnCellPainting(e);
			if (e.RowIndex == -1 && e.ColumnIndex >= 0 && View is BandedGridView)
			{
				e.PaintBackground(e.CellBounds, false);
				Rectangle r = new Rectangle(e.CellBounds.X, e.CellBounds.Y + 20, e.CellBounds.Width, e.CellBounds.Height - 20);
				TextRenderer.DrawText(e.Graphics, Convert.ToString(e.Value), e.CellStyle.Font, r, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
				e.Graphics.DrawLine(SystemPens.ControlDark, r.Left, r.Top, r.Right, r.Top);
				e.Handled = true;
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			BandedGridView view = View as BandedGridView;
			foreach (GridBand band in view == null ? new GridBand[0] : view.Bands.Where(b => b.Visible).ToArray())
			{
				Rectangle r = Rectangle.Empty;
				for (int i = 0; i < ColumnCount; i++)
				{
					Rectangle cell = GetCellDisplayRectangle(i, -1, false);
					if (band.Columns.Contains(Col(i)) && cell.Width > 0)
					{
						r = r.IsEmpty ? cell : Rectangle.Union(r, cell);
					}
				}
				if (!r.IsEmpty)
				{
					r.Height = 20;
					e.Graphics.FillRectangle(SystemBrushes.Control, r);
					e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					TextRenderer.DrawText(e.Graphics, band.Caption, Font, r, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				}
			}
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn { public bool AllowEdit { get; set; } = true; }
	public class GridColumnSummaryItem { public string DisplayFormat { get; set; } public string FieldName { get; set; } public SummaryItemType SummaryType { get; set; } }
	public class GridColumn
	{
		internal GridView View;
		string caption = "";
		int index = -1;
		public string Name { get; set; }
		public string FieldName { get; set; } = "";
		public int Width { get; set; } = 75;
		public string Caption { get { return caption; } set { caption = value; View?.Refresh(); } }
		public int VisibleIndex { get { return index; } set { index = Math.Max(value, -1); View?.Refresh(); } }
		public bool Visible { get { return index >= 0; } set { if (value != Visible) VisibleIndex = value ? (View == null ? 0 : View.Columns.Max(c => c.VisibleIndex) + 1) : -1; } }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
	}
	public class GridColumnCollection : Collection<GridColumn>
	{
		readonly GridView view;
		internal GridColumnCollection(GridView view) { this.view = view; }
		public GridColumn this[string fieldName] => this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
		public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }
		protected override void InsertItem(int index, GridColumn item) { base.InsertItem(index, item); item.View = view; view.Refresh(); }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class BaseView : ISupportInitialize
	{
		internal int locks;
		public GridControl GridControl { get; set; }
		public string Name { get; set; }
		public event KeyEventHandler KeyDown;
		internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
		public void BeginInit() { locks++; }
		public void EndInit() { locks--; Refresh(); }
		internal virtual void Refresh() { }
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	/// <summary>
	/// Only InRow is filled in this stub, while DevExpress hit info also reports the column, the
	/// row handle and the area.
	/// </summary>
	public class GridHitInfo { public bool InRow { get; internal set; } }
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GridMultiSelectMode { RowSelect, CellSelect }
	public class GridOptionsBehavior { public bool Editable { get; set; } = true; }
	public class GridOptionsSelection { public bool MultiSelect { get; set; } public GridMultiSelectMode MultiSelectMode { get; set; } }
	/// <summary>
	/// Footer, auto filter row, group panel and even-row appearance are only stored and never drawn
	/// in this stub, unlike DevExpress.
	/// </summary>
	public class GridOptionsView { public bool ColumnAutoWidth { get; set; } = true; public bool EnableAppearanceEvenRow { get; set; } public bool ShowAutoFilterRow { get; set; } public bool ShowFooter { get; set; } public bool ShowGroupPanel { get; set; } = true; }
	public class GridOptionsPrint { public bool AutoWidth { get; set; } = true; }
	public class GridViewAppearances { public AppearanceObject EvenRow { get; } = new AppearanceObject(); }
	public class RowCellStyleEventArgs : EventArgs
	{
		public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public AppearanceObject Appearance { get; }
	}
	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

	public class GridView : BaseView
	{
		internal int focused = -1;
		DataView bound;
		public GridView() { Columns = new GridColumnCollection(this); }
		public GridColumnCollection Columns { get; }
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public int ColumnPanelRowHeight { get; set; }
		public event RowCellStyleEventHandler RowCellStyle;
		internal void RaiseRowCellStyle(RowCellStyleEventArgs e) { RowCellStyle?.Invoke(this, e); }

		/// <summary>
		/// Only a DataView or DataTable source gives rows here, and other lists that DevExpress
		/// binds give an empty view.
		/// </summary>
		DataView Data() { object s = GridControl?.DataSource; return s as DataView ?? (s as DataTable)?.DefaultView; }
		InnerGrid Inner => GridControl?.grid;
		public int RowCount => Data()?.Count ?? 0;
		public DataRow GetDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount ? Data()[rowHandle].Row : null; }
		public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
		public int FocusedRowHandle
		{
			get { return Math.Min(focused, RowCount - 1); }
			set
			{
				focused = Math.Max(-1, Math.Min(value, RowCount - 1));
				InnerGrid g = Inner;
				if (g != null && focused >= 0 && focused < g.RowCount && g.ColumnCount > 0)
				{
					g.filling = true;
					g.CurrentCell = g[g.CurrentCell?.ColumnIndex ?? 0, focused];
					g.filling = false;
				}
			}
		}
		public bool IsEditing => Inner?.IsCurrentCellInEditMode == true;
		public List<GridColumn> VisibleColumns => Layout();
		internal virtual List<GridColumn> Layout() { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); }
		public string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			DataRow row = GetDataRow(rowHandle);
			return row == null || !row.Table.Columns.Contains(column.FieldName) ? "" : column.DisplayFormat.GetDisplayText(row[column.FieldName]);
		}
		IEnumerable<DataGridViewCell> Selected() { return Inner == null ? new DataGridViewCell[0] : Inner.SelectedCells.Cast<DataGridViewCell>(); }
		public int[] GetSelectedRows() { return Selected().Select(c => c.RowIndex).Distinct().OrderBy(i => i).ToArray(); }
		public int SelectedRowsCount => GetSelectedRows().Length;
		public GridColumn[] GetSelectedCells(int rowHandle) { return Selected().Where(c => c.RowIndex == rowHandle).OrderBy(c => c.ColumnIndex).Select(c => (GridColumn)c.OwningColumn.Tag).ToArray(); }
		public bool IsCellSelected(int rowHandle, GridColumn column)
		{
			InnerGrid g = Inner;
			int i = g == null ? -1 : g.Columns.Cast<DataGridViewColumn>().ToList().FindIndex(c => c.Tag == column);
			return i >= 0 && rowHandle >= 0 && rowHandle < g.RowCount && g[i, rowHandle].Selected;
		}
		public GridHitInfo CalcHitInfo(Point pt)
		{
			InnerGrid g = Inner;
			DataGridView.HitTestInfo h = g.HitTest(pt.X - g.Left, pt.Y - g.Top);
			bool inRow = h.RowIndex >= 0 && (h.Type == DataGridViewHitTestType.Cell || h.Type == DataGridViewHitTestType.RowHeader);
			return new GridHitInfo { InRow = inRow };
		}

		internal void SetData()
		{
			DataView data = Data();
			if (bound != data)
			{
				if (bound != null) bound.ListChanged -= OnListChanged;
				bound = data;
				if (data != null) data.ListChanged += OnListChanged;
			}
			locks++;
			bool none = Columns.Count == 0;
			foreach (DataColumn c in data == null ? new DataColumn[0] : data.Table.Columns.Cast<DataColumn>().ToArray())
			{
				// A field without a column gets one that is visible only when the view had no
				// columns. DevExpress adds no columns when some are already defined.
				if (Columns[c.ColumnName] == null)
				{
					Columns.Add(new GridColumn { FieldName = c.ColumnName, Caption = c.ColumnName, Visible = none });
				}
			}
			locks--;
			focused = 0;
			Refresh();
		}
		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			InnerGrid g = Inner;
			if (g != null && g.ColumnCount > 0 && g.RowCount != RowCount)
			{
				g.filling = true;
				g.RowCount = RowCount;
				g.filling = false;
				FocusedRowHandle = focused;
			}
			g?.Invalidate();
		}
		internal override void Refresh()
		{
			InnerGrid g = Inner;
			if (locks > 0 || g == null || GridControl.MainView != this)
			{
				return;
			}
			g.filling = true;
			g.Rows.Clear();
			g.Columns.Clear();
			g.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
			g.MultiSelect = OptionsSelection.MultiSelect;
			g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			g.ColumnHeadersHeight = Math.Max(ColumnPanelRowHeight, 22) + (this is BandedGridView ? 20 : 0);
			foreach (GridColumn c in Layout())
			{
				// Columns are not sortable here, so header clicks do nothing, whereas DevExpress
				// sorts on a header click by default.
				g.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = c.Caption == "" ? c.FieldName : c.Caption, Width = c.Width, Tag = c, SortMode = DataGridViewColumnSortMode.NotSortable });
			}
			if (g.ColumnCount > 0)
			{
				g.RowCount = RowCount;
			}
			g.filling = false;
			FocusedRowHandle = focused;
			g.Invalidate();
		}
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	public class BandedGridColumn : GridColumn { }
	public class GridBand
	{
		internal GridView View;
		bool visible = true;
		public string Name { get; set; }
		public string Caption { get; set; } = "";
		public int VisibleIndex { get; set; }
		public int Width { get; set; }
		public bool Visible { get { return visible; } set { visible = value; View?.Refresh(); } }
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public List<BandedGridColumn> Columns { get; } = new List<BandedGridColumn>();
	}
	public class GridBandCollection : Collection<GridBand>
	{
		readonly GridView view;
		internal GridBandCollection(GridView view) { this.view = view; }
		public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) Add(b); }
		protected override void InsertItem(int index, GridBand item) { base.InsertItem(index, item); item.View = view; view.Refresh(); }
	}
	public class BandedGridView : GridView
	{
		public BandedGridView() { Bands = new GridBandCollection(this); }
		public GridBandCollection Bands { get; }
		/// <summary>
		/// Bands give only one caption row above their columns in this stub, and band Width and
		/// AppearanceHeader are ignored, unlike DevExpress.
		/// </summary>
		internal override List<GridColumn> Layout()
		{
			List<GridColumn> list = new List<GridColumn>();
			foreach (GridBand band in Bands.Where(b => b.Visible).OrderBy(b => b.VisibleIndex))
			{
				list.AddRange(band.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex));
			}
			list.AddRange(base.Layout().Where(c => !Bands.Any(b => b.Columns.Contains(c))));
			return list;
		}
	}
}
