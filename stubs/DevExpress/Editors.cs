// Stand-in for DevExpress WinForms editors (DevExpress.XtraEditors and its Controls, Repository and Mask namespaces):
// each editor is a Control around a TextBox that keeps EditValue; LookUpEdit adds side buttons and a drop-down list.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
	public enum BorderStyles { NoBorder, Flat }
	public enum ButtonPredefines { Ellipsis, Close, Combo, Delete }
	public enum ShowDropDown { SingleClick, DoubleClick, Never }
	public enum TextEditStyles { Standard, DisableTextEditor }
	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; }
		public ButtonPredefines Kind { get; set; }
	}
	public class EditorButtonCollection : Collection<EditorButton>
	{
		internal Action Changed;
		public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) Add(b); }
		/// <summary>
		/// Only adding a button rebuilds the editor's buttons in this stub, and removing or
		/// replacing one leaves the shown buttons as they were. DevExpress updates the editor on
		/// any change to the collection.
		/// </summary>
		protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Changed?.Invoke(); }
	}
	public class ButtonPressedEventArgs : EventArgs { public ButtonPressedEventArgs(EditorButton button) { Button = button; } public EditorButton Button { get; } }
	public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
	public class LookUpColumnInfo
	{
		public LookUpColumnInfo(string fieldName, int width, string caption) { FieldName = fieldName; Width = width; Caption = caption; }
		/// <summary>
		/// The alignment argument is ignored in this stub, whereas DevExpress aligns the column's
		/// cells with it.
		/// </summary>
		public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment) : this(fieldName, width, caption) { FormatType = formatType; FormatString = formatString; Visible = visible; }
		public string FieldName { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
		public bool Visible { get; set; } = true;
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; } = "";
	}
	public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
	{
		public LookUpColumnInfo this[string fieldName] => Find(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
	}
}

namespace DevExpress.XtraEditors.Mask
{
	public enum MaskType { RegEx, DateTime }
	/// <summary>
	/// Mask settings are only stored: no editor in this stub reads them, so typed text is neither
	/// restricted nor formatted by the mask as it is in DevExpress.
	/// </summary>
	public class MaskProperties { public MaskType MaskType { get; set; } public string EditMask { get; set; } public bool UseMaskAsDisplayFormat { get; set; } }
}

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItem : Component, ISupportInitialize
	{
		internal TextEdit Owner;
		bool readOnly;
		public string Name { get; set; }
		public bool AutoHeight { get; set; } = true;
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; Owner?.UpdateBox(); } }
		public void BeginInit() { }
		public void EndInit() { }
	}
	public class RepositoryItemTextEdit : RepositoryItem
	{
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public FormatInfo EditFormat { get; } = new FormatInfo();
		public MaskProperties Mask { get; } = new MaskProperties();
		/// <summary>
		/// NullText is only stored, so an empty editor here shows an empty box rather than this
		/// text as DevExpress does.
		/// </summary>
		public string NullText { get; set; }
		public bool NullValuePromptShowForEmptyValue { get; set; }
	}
	public class RepositoryItemMemoEdit : RepositoryItemTextEdit { }
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		TextEditStyles style;
		public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
		public TextEditStyles TextEditStyle { get { return style; } set { style = value; Owner?.UpdateBox(); } }
	}
	public class RepositoryItemPopupBase : RepositoryItemButtonEdit
	{
		public ShowDropDown ShowDropDown { get; set; }
		public int PopupWidth { get; set; }
		public KeyShortcut CloseUpKey { get; set; }
	}
	public class RepositoryItemCalcEdit : RepositoryItemPopupBase { }
	public class RepositoryItemDateEdit : RepositoryItemPopupBase { public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit(); }
	public class RepositoryItemComboBox : RepositoryItemPopupBase { public List<object> Items { get; } = new List<object>(); }
	public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
	{
		object source;
		string display = "", value = "";
		public RepositoryItemLookUpEdit() { TextEditStyle = TextEditStyles.DisableTextEditor; }
		public object DataSource { get { return source; } set { source = value; Owner?.UpdateBox(); } }
		public string DisplayMember { get { return display; } set { display = value; Owner?.UpdateBox(); } }
		public string ValueMember { get { return this.value; } set { this.value = value; Owner?.UpdateBox(); } }
		public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
		public bool ShowHeader { get; set; } = true;
	}
}

namespace DevExpress.XtraEditors
{
	public class SimpleButton : Button
	{
		public SimpleButton() { TextImageRelation = TextImageRelation.ImageBeforeText; }
		public BorderStyles ButtonStyle { get; set; }
		public string ToolTip { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}
	public class LabelControl : Label { public LabelControl() { AutoSize = true; } }
	public class PanelControl : Panel, ISupportInitialize
	{
		public new BorderStyles BorderStyle { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class TextEdit : Control
	{
		internal class Box : TextBox
		{
			internal TextEdit Edit;
			protected override bool IsInputKey(Keys keyData) { return Edit.IsInput(keyData) || base.IsInputKey(keyData); }
		}
		internal readonly Box box = new Box();
		object value;
		bool quiet;
		public event EventHandler EditValueChanged;

		public TextEdit() : this(new RepositoryItemTextEdit()) { }
		protected TextEdit(RepositoryItemTextEdit properties)
		{
			Properties = properties;
			properties.Owner = this;
			SetStyle(ControlStyles.Selectable, false);
			box.Edit = this;
			box.Dock = DockStyle.Fill;
			Controls.Add(box);
			Size = new Size(100, 20);
			box.TextChanged += delegate { if (!quiet) OnTextTyped(box.Text); };
			box.KeyDown += (s, e) => { OnBoxKey(e); OnKeyDown(e); };
			box.KeyPress += (s, e) => OnKeyPress(e);
			box.KeyUp += (s, e) => OnKeyUp(e);
			UpdateBox();
		}
		public RepositoryItemTextEdit Properties { get; }
		public IDXMenuManager MenuManager { get; set; }
		public string ToolTip { get; set; }
		public object EditValue { get { return value; } set { SetValue(value, true); } }
		public override string Text { get { return box.Text; } set { box.Text = value; } }
		public new bool TabStop { get { return box.TabStop; } set { box.TabStop = value; } }
		public void SelectAll() { box.SelectAll(); }
		public new void Select() { box.Select(); }
		protected override void OnGotFocus(EventArgs e) { box.Focus(); }

		internal void SetValue(object v, bool show)
		{
			bool changed = !Equals(value, v);
			value = v;
			if (show)
			{
				ShowText(DisplayText);
			}
			if (changed)
			{
				EditValueChanged?.Invoke(this, EventArgs.Empty);
			}
		}
		internal void ShowText(string text) { quiet = true; box.Text = text; quiet = false; }
		internal virtual string DisplayText => Properties.DisplayFormat.GetDisplayText(value);
		internal virtual void OnTextTyped(string text) { SetValue(text, false); }
		internal virtual void OnBoxKey(KeyEventArgs e) { }
		internal virtual bool IsInput(Keys key) { return false; }
		internal void UpdateBox()
		{
			box.ReadOnly = Properties.ReadOnly || (Properties as RepositoryItemButtonEdit)?.TextEditStyle > TextEditStyles.Standard;
			ShowText(DisplayText);
		}
	}

	public class MemoEdit : TextEdit
	{
		public MemoEdit() : base(new RepositoryItemMemoEdit()) { box.Multiline = true; box.AcceptsReturn = true; box.ScrollBars = ScrollBars.Vertical; }
		public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
	}

	public class CalcEdit : TextEdit
	{
		/// <summary>
		/// No calculator drops down in this stub, unlike DevExpress, so the value comes only from
		/// typed text or code.
		/// </summary>
		public CalcEdit() : base(new RepositoryItemCalcEdit()) { box.TextAlign = HorizontalAlignment.Right; }
		public new RepositoryItemCalcEdit Properties => (RepositoryItemCalcEdit)base.Properties;
		public decimal Value
		{
			get { return EditValue == null || EditValue is DBNull || EditValue as string == "" ? 0 : Convert.ToDecimal(EditValue); }
			set { EditValue = value; }
		}
		internal override void OnTextTyped(string text)
		{
			decimal d;
			if (text.Trim() == "")
			{
				SetValue(null, false);
			}
			else if (decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d))
			{
				SetValue(d, false);
			}
		}
	}

	public class DateEdit : TextEdit
	{
		/// <summary>
		/// No calendar drops down in this stub, unlike DevExpress, so a date comes only from typed
		/// text or code.
		/// </summary>
		public DateEdit() : base(new RepositoryItemDateEdit()) { }
		public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
		public DateTime DateTime { get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; } set { EditValue = value; } }
		internal override void OnTextTyped(string text)
		{
			DateTime d;
			if (text.Trim() == "")
			{
				SetValue(null, false);
			}
			else if (DateTime.TryParseExact(text.Trim(), new[] { Properties.EditFormat.FormatString, "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) || DateTime.TryParse(text, out d))
			{
				SetValue(d, false);
			}
		}
	}

	public class LookUpEdit : TextEdit
	{
		DataGridView popup;
		public event ButtonPressedEventHandler ButtonClick;

		public LookUpEdit() : base(new RepositoryItemLookUpEdit())
		{
			// The editor starts with no buttons in this stub, so the drop-down arrow shows only
			// after a Combo button is added, whereas a new DevExpress LookUpEdit already has one.
			Properties.Buttons.Changed = BuildButtons;
			// Here only DoubleClick opens the list with the mouse on the text, and SingleClick
			// opens nothing, unlike DevExpress.
			box.MouseDoubleClick += delegate { if (Properties.ShowDropDown == ShowDropDown.DoubleClick && !Properties.ReadOnly) ShowPopup(); };
		}
		public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
		public bool IsPopupOpen => popup != null;

		/// <summary>
		/// Only a DataView or DataTable source gives rows in this stub, and any other list, which
		/// DevExpress accepts, behaves as an empty source.
		/// </summary>
		DataView Rows() { return Properties.DataSource as DataView ?? (Properties.DataSource as DataTable)?.DefaultView; }
		static string Key(object v) { return Convert.ToString(v, CultureInfo.InvariantCulture); }
		DataRow SelectedRow()
		{
			DataView rows = Rows();
			if (EditValue == null || EditValue is DBNull || rows == null || !rows.Table.Columns.Contains(Properties.ValueMember))
			{
				return null;
			}
			foreach (DataRowView r in rows)
			{
				if (Key(r[Properties.ValueMember]) == Key(EditValue))
				{
					return r.Row;
				}
			}
			return null;
		}
		public object GetColumnValue(string field)
		{
			DataRow row = SelectedRow();
			return row != null && row.Table.Columns.Contains(field) ? row[field] : null;
		}
		protected virtual string GetDisplayText(DataRow row)
		{
			return row.Table.Columns.Contains(Properties.DisplayMember) ? Properties.DisplayFormat.GetDisplayText(row[Properties.DisplayMember]) : "";
		}
		protected virtual bool MatchesTypedText(DataRow row, string text)
		{
			return string.Equals(GetDisplayText(row).Trim(), text, StringComparison.OrdinalIgnoreCase);
		}
		internal override string DisplayText { get { DataRow row = SelectedRow(); return row == null ? "" : GetDisplayText(row); } }
		internal override void OnTextTyped(string text) { }
		internal override bool IsInput(Keys key) { return IsPopupOpen && (key == Keys.Escape || key == Keys.Up || key == Keys.Down || key == Keys.Return); }

		/// <summary>
		/// Typed text picks a row only on Enter or on leaving, and only when it equals a row's
		/// display text, ignoring case and outer spaces. DevExpress also completes and searches
		/// while the user types.
		/// </summary>
		void MatchTyped()
		{
			string text = Text.Trim();
			DataView rows = Rows();
			if (rows == null || text == DisplayText.Trim())
			{
				return;
			}
			foreach (DataRowView r in rows)
			{
				if (MatchesTypedText(r.Row, text))
				{
					EditValue = r[Properties.ValueMember];
					return;
				}
			}
		}
		internal override void OnBoxKey(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F4 || e.KeyData == (Keys.Alt | Keys.Down))
			{
				if (IsPopupOpen) ClosePopup(); else if (!Properties.ReadOnly) ShowPopup();
				e.Handled = true;
			}
			else if (IsPopupOpen && e.KeyCode == Keys.Escape)
			{
				ClosePopup();
				e.Handled = true;
			}
			else if (IsPopupOpen && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
			{
				int i = (popup.CurrentCell?.RowIndex ?? -1) + (e.KeyCode == Keys.Up ? -1 : 1);
				if (i >= 0 && i < popup.RowCount && popup.ColumnCount > 0) popup.CurrentCell = popup[0, i];
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Return)
			{
				if (IsPopupOpen) Pick(popup.CurrentCell?.RowIndex ?? -1); else MatchTyped();
			}
		}
		// Escape closes an open list only, also when its "▼" button holds the focus; else it stays the form's Cancel.
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (IsPopupOpen && keyData == Keys.Escape)
			{
				ClosePopup();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
		protected override void OnLeave(EventArgs e)
		{
			MatchTyped();
			if (IsHandleCreated) BeginInvoke((Action)CloseIfAway);
			base.OnLeave(e);
		}
		void CloseIfAway()
		{
			if (popup != null && !popup.ContainsFocus && !ContainsFocus) ClosePopup();
		}

		void BuildButtons()
		{
			foreach (Button old in Controls.OfType<Button>().ToList())
			{
				Controls.Remove(old);
			}
			foreach (EditorButton b in Properties.Buttons)
			{
				Button button = new Button { Dock = DockStyle.Right, Width = 20, TabStop = false, Padding = Padding.Empty, Font = new Font(FontFamily.GenericSansSerif, 7f), Tag = b };
				button.Text = b.Kind == ButtonPredefines.Combo ? "▼" : b.Kind == ButtonPredefines.Ellipsis ? "..." : "×";
				button.Click += delegate
				{
					if (b.Kind == ButtonPredefines.Combo && !IsPopupOpen && !Properties.ReadOnly) ShowPopup(); else ClosePopup();
					ButtonClick?.Invoke(this, new ButtonPressedEventArgs(b));
				};
				Controls.Add(button);
			}
		}

		/// <summary>
		/// The list is a DataGridView placed inside the form, so the form's client area clips it,
		/// while DevExpress opens it in its own popup window.
		/// </summary>
		public void ShowPopup()
		{
			Form form = FindForm();
			DataView rows = Rows();
			if (form == null || IsPopupOpen)
			{
				return;
			}
			List<LookUpColumnInfo> cols = Properties.Columns.Count > 0 ? Properties.Columns.Where(c => c.Visible).ToList()
				: rows == null ? new List<LookUpColumnInfo>() : rows.Table.Columns.Cast<DataColumn>().Select(c => new LookUpColumnInfo(c.ColumnName, 100, c.ColumnName)).ToList();
			popup = new DataGridView { ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, ColumnHeadersVisible = Properties.ShowHeader, BackgroundColor = SystemColors.Window };
			foreach (LookUpColumnInfo c in cols)
			{
				popup.Columns[popup.Columns.Add(c.FieldName, c.Caption)].Width = c.Width;
			}
			DataRow selected = SelectedRow();
			int current = -1;
			for (int i = 0; rows != null && cols.Count > 0 && i < rows.Count; i++)
			{
				popup.Rows.Add(cols.Select(c => (object)(rows.Table.Columns.Contains(c.FieldName) ? new FormatInfo { FormatType = c.FormatType, FormatString = c.FormatString }.GetDisplayText(rows[i][c.FieldName]) : "")).ToArray());
				if (rows[i].Row == selected) current = i;
			}
			Point p = form.PointToClient(PointToScreen(new Point(0, Height)));
			int height = Math.Min(200, 26 + 22 * popup.RowCount);
			if (p.Y + height > form.ClientSize.Height) p.Y = Math.Max(0, p.Y - Height - height);
			popup.Bounds = new Rectangle(p.X, p.Y, Math.Max(Width, Properties.PopupWidth), height);
			popup.CellClick += (s, e) => { if (e.RowIndex >= 0) Pick(e.RowIndex); };
			popup.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) Pick(popup.CurrentCell?.RowIndex ?? -1); else if (e.KeyCode == Keys.Escape) ClosePopup(); };
			popup.Leave += delegate { BeginInvoke((Action)CloseIfAway); };
			form.Controls.Add(popup);
			popup.BringToFront();
			popup.ClearSelection();
			if (current >= 0)
			{
				popup.CurrentCell = popup[0, current];
			}
		}
		public void ClosePopup()
		{
			DataGridView p = popup;
			if (p == null)
			{
				return;
			}
			popup = null;
			p.Parent.Controls.Remove(p);
			if (IsHandleCreated) BeginInvoke((Action)p.Dispose); else p.Dispose();
		}
		void Pick(int index)
		{
			DataView rows = Rows();
			if (index >= 0 && index < rows.Count)
			{
				EditValue = rows[index][Properties.ValueMember];
			}
			box.Focus();
			ClosePopup();
		}
	}
}
